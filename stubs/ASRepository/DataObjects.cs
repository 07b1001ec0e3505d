// Stands in for the repository library's data objects (namespace ASDataObjects): the object structure
// record that part 116 copies into its native record.
namespace ASDataObjects
{
  public class AstorBase
  {
    public class ObjectStructure
    {
      public int Key { get; set; }
      public int? ObjectType { get; set; }
      public int? ObjectSubType { get; set; }
    }
  }
}
