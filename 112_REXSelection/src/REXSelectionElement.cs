/*
 * Describes one selected element for the IElement interface: IDs, underlying objects, levels,
 * modules and data flags. Each list field starts empty and is never set to null; assigning null
 * clears the current list, while assigning a list replaces it. ElementID, Elements and Levels are
 * read-only views over those lists.
 */
using System.Collections.Generic;

using REX.Common;
using REX.API;


namespace REX.Selection
{
	public class REXSelectionElement : IElement
	{
		#region Properties
		/// <summary>
		/// Replacing the list leaves a read-only view taken earlier showing the old list.
		/// </summary>
		private List<object> listElementID = new List<object>();
		public List<object> ListElementID
		{
			get
			{
				return this.listElementID;
			}
			set
			{
				if (value != null)
					this.listElementID = value;
				else
					listElementID.Clear();
			}
		}



		private List<long> listRevitElementID = new List<long>();
		public List<long> ListRevitElementID
		{
			get
			{
				return this.listRevitElementID;
			}
			set
			{
				if (value != null)
					this.listRevitElementID = value;
				else
					listRevitElementID.Clear();
			}
		}

		private List<object> listElements = new List<object>();
		internal List<object> ListElements
		{
			get { return this.listElements; }
			set
			{
				if (value != null)
					this.listElements = value;
				else
					listElements.Clear();
			}
		}

		/// <summary>
		/// Filled by SetModules and pruned by PrepareSelection and ForceOneElementType, which also
		/// adjust ElementType to match.
		/// </summary>
		private REXSelectionModules listModules = new REXSelectionModules();
		public REXSelectionModules Modules
		{
			get { return this.listModules; }
			set
			{
				if (value != null)
					this.listModules = value;
				else
					listModules.Clear();
			}
		}

		public object Tag { get; set; }




		private List<object> listLevels = new List<object>();
		public System.Collections.ObjectModel.ReadOnlyCollection<object> Levels
		{
			get { return this.listLevels.AsReadOnly(); }
		}

		public List<object> ListLevels
		{
			get { return this.listLevels; }
			set
			{
				if (value != null)
					this.listLevels = value;
				else
					listLevels.Clear();
			}
		}

		
		#endregion







		#region IElement interface

		public System.Collections.ObjectModel.ReadOnlyCollection<object> ElementID
		{
			get { return this.listElementID.AsReadOnly(); }
		}

		/// <summary>
		/// Flags value; PrepareSelection treats two elements as alike when these flags share any
		/// bit.
		/// </summary>
		public ElementType ElementType
		{
			get; set;
		}

		public System.Collections.ObjectModel.ReadOnlyCollection<object> Elements
		{
			get { return this.listElements.AsReadOnly(); }
		}

		public object GeometricalData { get; set; }

		public string Mark { get; set; }

		public object Material { get; set; }

		public string Name { get; set; }

		public object REXData { get; set; }

		public bool REXDataExist { get; set; }

		public object ReinfMappingData { get; set; }

		public bool ReinforcementExist { get; set; }

		public double ReinforcementVolume { get; set; }

		#endregion
	}
}
