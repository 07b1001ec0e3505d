/*
 * One module group: its module, its elements and a free tag.
 */
namespace REX.Selection
{
	public class REXSelectionGroupData
	{
		public REXSelectionElements Elements { get; set; }
		public REXSelectionModule Module { get; set; }
		public object Tag { get; set; }
	}
}
