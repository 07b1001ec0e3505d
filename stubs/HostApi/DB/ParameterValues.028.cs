// Stands in for the host API's parameter value classes (global parameters and steel element
// parameters): a value holder of one kind each.
namespace Autodesk.Revit.DB
{
    public abstract partial class ParameterValue
    {
    }

    public partial class DoubleParameterValue : ParameterValue
    {
        public DoubleParameterValue() { }
        public DoubleParameterValue(double value) { Value = value; }
        public double Value { get; set; }
    }

    public partial class IntegerParameterValue : ParameterValue
    {
        public IntegerParameterValue() { }
        public IntegerParameterValue(int value) { Value = value; }
        public int Value { get; set; }
    }

    public partial class StringParameterValue : ParameterValue
    {
        public StringParameterValue() { }
        public StringParameterValue(string value) { Value = value; }
        public string Value { get; set; }
    }

    public partial class ElementIdParameterValue : ParameterValue
    {
        public ElementIdParameterValue() { }
        public ElementIdParameterValue(ElementId value) { Value = value; }
        public ElementId Value { get; set; }
    }
}
