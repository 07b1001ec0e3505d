// Stand-in for REX.Controls.Common of the modules' controls library: the unit-object contract the
// unit-aware edit controls implement and the data-form manager (REXDFM) drives.
namespace REX.Controls.Common
{
    public partial interface IUnitObject { }
    public delegate bool UserValidation(double value, IUnitObject unitObject);
    public delegate bool UserValidationComplex(System.Collections.Generic.List<double> values, IUnitObject unitObject);
}
