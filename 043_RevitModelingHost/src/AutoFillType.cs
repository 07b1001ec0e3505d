/*
 * Kinds of auto-fill match; Invalid is 0, others use separate bits 1, 2, 4.
 */
using System.Windows;


namespace RevitModelingHost
{
    public enum AutoFillType
    {
        Invalid = 0,
        ExactMatch = 1,
        TotallyContainMatch = 2,
        PartiallyContainMatch = 4
    }
}
