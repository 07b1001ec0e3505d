namespace Gardenia.AlignmentCLR.MathUtils
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Defines a set of mathematical utilities to aid in curve building.</para>
    /// </summary>
    public unsafe class MathUtils
    {
        /// <summary>
        /// <para>Fuzzy Equality test between two values.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyEqual(double dValue1, double dValue2, double dTol)
        {
            // Tolerance equality of the two values, delegated to native code.
            return Module1.MathUtils_FuzzyEqual(dValue1, dValue2, dTol);
        }
        
        /// <summary>
        /// <para>Fuzzy less than test between two values.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyLessThan(double dValue1, double dValue2, double dTol)
        {
            // Less-than test that takes dTol into account, delegated to native code.
            return Module1.MathUtils_FuzzyLessThan(dValue1, dValue2, dTol);
        }
        
        /// <summary>
        /// <para>Fuzzy less than or equal to test between two values.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyLessThanEq(double dValue1, double dValue2, double dTol)
        {
            // Less-than-or-equal test within dTol, delegated to native code.
            return Module1.MathUtils_FuzzyLessThanEq(dValue1, dValue2, dTol);
        }
        
        /// <summary>
        /// <para>Fuzzy greater than test between two values.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyGreaterThan(double dValue1, double dValue2, double dTol)
        {
            // Greater-than test that takes dTol into account, delegated to native code.
            return Module1.MathUtils_FuzzyGreaterThan(dValue1, dValue2, dTol);
        }
        
        /// <summary>
        /// <para>Fuzzy greater than or equal to test between two values.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyGreaterThanEq(double dValue1, double dValue2, double dTol)
        {
            // Greater-than-or-equal test within dTol, delegated to native code.
            return Module1.MathUtils_FuzzyGreaterThanEq(dValue1, dValue2, dTol);
        }
        
        /// <summary>
        /// <para>Fuzzy zero test on a value.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool FuzzyZero(double dValue1, double dTol)
        {
            // Tests whether dValue1 is zero within dTol, delegated to native code.
            return Module1.MathUtils_FuzzyZero(dValue1, dTol);
        }
    }
}
