/*
 * A module offered for an element: Options holds ';'-separated count rules read by
 * PrepareSelection, and Type holds the element flags it covers.
 */
using System;

using REX.API;

namespace REX.Selection
{
	public class REXSelectionModule
	{
		public REXSelectionModule(string name, string options, bool multiselection, bool dataExist, ElementType type)
		{
			Name = name;
			Options = options;
			Multiselection = multiselection;
			REXDataExist = dataExist;
			Type = type;
		}

		public string Name { get; set; }
		public string Options { get; set; }
		public bool Multiselection { get; set; }
		public bool REXDataExist { get; set; }
		public ElementType Type { get; set; }
	}
}
