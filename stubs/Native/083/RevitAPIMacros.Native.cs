// Stands in for the native half of part 083's public macro classes: the macro manager of the
// application or of a document, the names of modules and macros, and the iterators' GetCurrent,
// MoveNext and Reset over the module lists that the host API stand-in holds.
using System;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Proxy.DB.Macros;

namespace Autodesk.Revit.DB.Macros
{
	public partial class MacroManager
	{
		/// <summary>
		/// The macro manager of the application: its modules are the host's application modules.
		/// </summary>
		public static MacroManager GetMacroManager(Application application)
		{
			return new MacroManager(new MacroManagerProxy(application.Context.MacroModules));
		}

		/// <summary>
		/// The macro manager of a document: its modules are those held in the document.
		/// </summary>
		public static MacroManager GetMacroManager(Document document)
		{
			return new MacroManager(new MacroManagerProxy(document.MacroModules));
		}

		public MacroManagerIterator GetMacroManagerIterator()
		{
			MacroManagerIterator iterator = new MacroManagerIterator(this.m_proxy.GetMacroManagerIterator());
			iterator.SetReference(this);
			return iterator;
		}
	}

	public partial class MacroManagerIterator
	{
		public MacroModule GetCurrent()
		{
			MacroModuleProxy current = this.m_proxy.GetCurrent();
			return current == null ? null : new MacroModule(current);
		}

		public bool MoveNext()
		{
			return this.m_proxy.MoveNext();
		}

		public void Reset()
		{
			this.m_proxy.Reset();
		}
	}

	public partial class MacroModule
	{
		public string Name
		{
			get { return this.m_proxy.Name; }
		}

		public MacroModuleIterator GetMacroModuleIterator()
		{
			MacroModuleIterator iterator = new MacroModuleIterator(this.m_proxy.GetMacroModuleIterator());
			iterator.SetReference(this);
			return iterator;
		}
	}

	public partial class MacroModuleIterator
	{
		public Macro GetCurrent()
		{
			MacroProxy current = this.m_proxy.GetCurrent();
			return current == null ? null : new Macro(current);
		}

		public bool MoveNext()
		{
			return this.m_proxy.MoveNext();
		}

		public void Reset()
		{
			this.m_proxy.Reset();
		}
	}

	public partial class Macro
	{
		public string Name
		{
			get { return this.m_proxy.Name; }
		}
	}
}
