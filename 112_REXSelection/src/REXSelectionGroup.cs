/*
 * Maps module names to the elements using each module, as GetGroupByModule builds it, with
 * case-insensitive lookup by name and lookup by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REX.Selection
{
	//Create Dictionary: Module internal name - REXSelectionElements which belongs to the module
	public class REXSelectionGroup : Dictionary<string, REXSelectionGroupData>
	{
		/// <summary>
		/// Linear case-insensitive scan that returns null for an unknown name instead of throwing.
		/// </summary>
		public REXSelectionGroupData this[string Name]
		{
			get
			{
				foreach (string key in this.Keys)
				{
					if (string.Compare(key, Name, true) == 0)
						return base[key];
				}
				return null;
			}
		}

		/// <summary>
		/// Cached key order, rebuilt only when empty or when its count differs from the key count;
		/// positions out of range give null or "".
		/// </summary>
		private List<string> index = new List<string>();
		public REXSelectionGroupData this[int i]
		{
			get
			{
				if (index.Count == 0 || index.Count != this.Keys.Count)
				{
					index.Clear();
					foreach (string q in this.Keys)
						index.Add(q);
				}
				if (i < index.Count)
					return this[index[i]];
				else return null;
			}
		}

		public string GetKey(int i)
		{
			if (index.Count == 0 || index.Count != this.Keys.Count)
			{
				index.Clear();
				foreach (string q in this.Keys)
					index.Add(q);
			}
			if (i < index.Count)
				return index[i];
			else return "";
		}
	}

}
