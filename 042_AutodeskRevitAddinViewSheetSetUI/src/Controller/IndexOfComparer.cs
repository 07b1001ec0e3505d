using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
	/// <summary>
	/// Performs the equivalent IList.IndexOf's comparison functionality, but primarily executed
	/// via the sorting pipeline - that is rather than relying on sorting by obtaining the index
	/// of two objects directly by acting on IList.IndexOf, we do the equivalent index comparison 
	/// but perform that functionality with respect to the returned object type.  This is intended
	/// to be a WPF/Silverlight friendly alternative (that can therefore be bound in XAML).
	/// </summary>
	// Token: 0x02000011 RID: 17
	internal class IndexOfComparer : IComparer<ViewEntity>, IComparer
	{
		// Token: 0x06000051 RID: 81 RVA: 0x00002E5F File Offset: 0x0000105F
		public IndexOfComparer(IList<ViewEntity> container, bool invert = false)
		{
			_container = container;
			_invert = invert;
		}

		// Token: 0x06000052 RID: 82 RVA: 0x00002E7E File Offset: 0x0000107E
		public int Compare(object x, object y)
		{
			return Compare(x as ViewEntity, y as ViewEntity);
		}

		// Token: 0x06000053 RID: 83 RVA: 0x00002E92 File Offset: 0x00001092
		public int Compare(ViewEntity x, ViewEntity y)
		{
			if (!_invert)
			{
				return CompareAscending(x, y);
			}
			return -CompareAscending(x, y);
		}

		// Token: 0x06000054 RID: 84 RVA: 0x00002EA8 File Offset: 0x000010A8
		private int CompareAscending(ViewEntity x, ViewEntity y)
		{
			// Null sorts before any entity.
			if (x == null && y == null)
			{
				return 0;
			}
			if (x == null && y != null)
			{
				return -1;
			}
			if (x != null && y == null)
			{
				return 1;
			}
			// Entities outside the container sort before those inside it and compare equal among
			// themselves.
			if (!_container.Contains(x) && !_container.Contains(y))
			{
				return 0;
			}
			if (_container.Contains(x) && !_container.Contains(y))
			{
				return 1;
			}
			if (!_container.Contains(x) && _container.Contains(y))
			{
				return -1;
			}
			// Ascending order follows list position; for example, indices 4 and 1 give 3, so x
			// sorts after y. Contains and IndexOf scan the list, so each comparison costs linear
			// time.
			return _container.IndexOf(x) - _container.IndexOf(y);
		}

		// Token: 0x0400001E RID: 30
		private readonly IList<ViewEntity> _container;

		// Token: 0x0400001F RID: 31
		private readonly bool _invert;
	}
}
