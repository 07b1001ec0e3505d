/*
 * One filter category: its name, its modules, ElementType flags built as the OR of the module
 * types, and the geometry type from the settings.
 */
namespace REX.Selection
{
	public class REXSelectionCategory
	{
		private string name;
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		private REXSelectionModules modules = new REXSelectionModules();
		public REXSelectionModules Modules
		{
			get { return this.modules; }
			set { this.modules = value; }
		}

		private ElementType elementType;
		public ElementType ElementType
		{
			get { return this.elementType; }
			set { this.elementType = value; }
		}

		public string GeometryType { get; set; }
	}
}
