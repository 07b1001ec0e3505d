// Stands in for the host's native macro objects behind part 083 (RevitAPIMacros): the proxies of the
// macro manager, its modules, their macros and the iterators over them, and Module1.dq, which creates
// the settings of a new module. They work over the macro module lists that the host API stand-in
// holds (stubs/HostApi/DB/Macros.cs): the application's and each document's.
using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.DB.Macros;
using Autodesk.Revit.Proxy.DB.Macros;

internal static class Module1
{
	internal static ModuleSettingsProxy dq(string name, MacroLanguageType macroLanguageType)
	{
		return new ModuleSettingsProxy(name, macroLanguageType);
	}
}

namespace Autodesk.Revit.Proxy.DB.Macros
{
	internal class NativeObjectProxy : IDisposable
	{
		private bool m_valid = true;

		internal bool IsValidObject
		{
			get { return m_valid; }
		}

		public void Dispose()
		{
			m_valid = false;
		}
	}

	internal class ModuleSettingsProxy : NativeObjectProxy
	{
		internal ModuleSettingsProxy(string name, MacroLanguageType macroLanguageType)
		{
			Name = name;
			LanguageType = macroLanguageType;
		}

		internal string Name { get; private set; }

		internal MacroLanguageType LanguageType { get; private set; }
	}

	internal class MacroManagerProxy : NativeObjectProxy
	{
		private readonly List<HostMacroModule> m_modules;

		internal MacroManagerProxy(List<HostMacroModule> modules)
		{
			m_modules = modules;
		}

		internal MacroManagerIteratorProxy GetMacroManagerIterator()
		{
			return new MacroManagerIteratorProxy(m_modules);
		}
	}

	/// <summary>
	/// Walks a list by position: before the first MoveNext and after the last item there is no
	/// current item.
	/// </summary>
	internal class ListIteratorProxy<T> : NativeObjectProxy
	{
		private readonly IList<T> m_items;
		private int m_index = -1;

		internal ListIteratorProxy(IList<T> items)
		{
			m_items = items;
		}

		internal bool MoveNext()
		{
			if (m_index < m_items.Count)
			{
				m_index++;
			}
			return m_index < m_items.Count;
		}

		internal void Reset()
		{
			m_index = -1;
		}

		internal bool HasCurrent
		{
			get { return m_index >= 0 && m_index < m_items.Count; }
		}

		internal T CurrentItem
		{
			get { return m_items[m_index]; }
		}
	}

	internal class MacroManagerIteratorProxy : ListIteratorProxy<HostMacroModule>
	{
		internal MacroManagerIteratorProxy(List<HostMacroModule> modules) : base(modules)
		{
		}

		internal MacroModuleProxy GetCurrent()
		{
			return HasCurrent ? new MacroModuleProxy(CurrentItem) : null;
		}
	}

	internal class MacroModuleProxy : NativeObjectProxy
	{
		private readonly HostMacroModule m_module;

		internal MacroModuleProxy(HostMacroModule module)
		{
			m_module = module;
		}

		internal string Name
		{
			get { return m_module.Name; }
		}

		internal MacroModuleIteratorProxy GetMacroModuleIterator()
		{
			return new MacroModuleIteratorProxy(m_module);
		}
	}

	internal class MacroModuleIteratorProxy : ListIteratorProxy<string>
	{
		internal MacroModuleIteratorProxy(HostMacroModule module) : base(module.Macros)
		{
		}

		internal MacroProxy GetCurrent()
		{
			return HasCurrent ? new MacroProxy(CurrentItem) : null;
		}
	}

	internal class MacroProxy : NativeObjectProxy
	{
		internal MacroProxy(string name)
		{
			Name = name;
		}

		internal string Name { get; private set; }
	}
}
