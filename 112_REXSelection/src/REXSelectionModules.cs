/*
 * RemoveModules scans backwards and drops each module the condition accepts; a null condition
 * removes nothing.
 */
using System.Collections.Generic;

namespace REX.Selection
{
	//for removing modules with specific condition
	public class REXSelectionModules : List<REXSelectionModule>
	{
		public void RemoveModules(REXSelectionModuleCondition condition)
		{
			for (int i = this.Count - 1; i >= 0; i--)
			{
				REXSelectionModule mod = this[i];
				if (condition != null)
				{
					if (condition.Invoke(mod))
						this.Remove(mod);
				}
			}
		}
	}

}
