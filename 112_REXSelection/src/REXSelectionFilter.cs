/*
 * Categories a selection is limited to; REXSelection starts no selection when a context yields no
 * categories.
 */
using System.Collections.Generic;

namespace REX.Selection
{
	//define REXSelectionCategory with specific requirements
	public class REXSelectionFilter
	{
		private List<REXSelectionCategory> categories = new List<REXSelectionCategory>();
		public List<REXSelectionCategory> Categories
		{
			get { return this.categories; }
			set { this.categories = value; }
		}
	}
}
