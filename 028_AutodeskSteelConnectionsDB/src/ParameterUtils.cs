/*
 * Reads and writes Revit parameter values through two lookup tables keyed by CLR type, covering
 * int, double, string and ElementId. Setting dispatches on the runtime type of the value, and
 * getting dispatches on the generic type argument. Failures in either direction are reported
 * through SCAssert and swallowed, leaving the parameter unchanged or returning default.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.SteelConnectionsDB
{
    delegate void RefAction(object value, ref Parameter parameter);

    static class ParameterUtils
    {
        static void                 SetInt(object value, ref Parameter parameter)
        {
            parameter.Set(Convert.ToInt32(value, CultureInfo.InvariantCulture));
        }

        static void                 SetDouble(object value, ref Parameter parameter)
        {
            double val = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // A NaN value is skipped, leaving the stored parameter value unchanged.
            if (double.IsNaN(val) == false)
                parameter.Set(val);
        }

        static void                 SetString(object value, ref Parameter parameter)
        {
            string val = Convert.ToString(value, CultureInfo.InvariantCulture);
            // A null or empty string is skipped, so this path cannot clear a text parameter.
            if (string.IsNullOrEmpty(val) == false)
                parameter.Set(val);
        }

        static void                 SetElementId(object value, ref Parameter parameter)
        {
            parameter.Set(value as ElementId);
        }

        /// <summary>
        /// Lookup needs an exact type match; a long or float value has no entry, and the resulting
        /// KeyNotFoundException is caught in SetParameterValue.
        /// </summary>
        static Dictionary<Type, RefAction> _ParameterSet = new Dictionary<Type, RefAction>
            {
                {typeof(int), SetInt},
                {typeof(double), SetDouble},
                {typeof(string), SetString},
                {typeof(ElementId), SetElementId}
            };

        static Dictionary<Type, Func<Parameter, object>> _ParameterMapGet = new Dictionary<Type, Func<Parameter, object>>
            {
                {typeof(int), AsInteger},
                {typeof(double), AsDouble},
                {typeof(string), AsString},
                {typeof(ElementId), AsElementId}
            };

        internal static object      AsInteger(Parameter parameter)
        {
            return parameter.AsInteger();
        }

        internal static object      AsDouble(Parameter parameter)
        {
            return parameter.AsDouble();
        }

        internal static object      AsString(Parameter parameter)
        {
            return parameter.AsString();
        }

        internal static object      AsElementId(Parameter parameter)
        {
            return parameter.AsElementId();
        }

        internal static void        SetParameterValue<T>(Parameter parameter, T value) 
        {
            try
            {
                // Nothing is written for a null or read-only parameter, a parameter whose Id is
                // InvalidElementId, or a null value.
                if (parameter != null && parameter.IsReadOnly == false && parameter.Id != ElementId.InvalidElementId &&
                    value != null)
                {
                    // Dispatch uses value.GetType() rather than T, so SetParameterValue<object>(p,
                    // 5) still reaches SetInt.
                    _ParameterSet[value.GetType()](value, ref parameter);
                }
            }
            catch (Exception ex)
            {
                SCAssert.Assert(false, ex);
            }
        }

        internal static T           GetParameterValue<T>(Parameter parameter)
        {
            T newVal = default(T);
            if (parameter != null)
            {
                try
                {
                    // An unsupported T or a null value from Revit, such as an empty string or
                    // ElementId parameter, returns default(T) without reporting anything.
                    if (_ParameterMapGet.ContainsKey(typeof(T)))
                    {
                        object value = _ParameterMapGet[typeof(T)](parameter);
                        if (value != null)
                        {
                            // The cast unboxes, so T must match the table's return type exactly;
                            // int for a double parameter throws and is reported.
                            newVal = (T)(value);
                        }
                    }
                }
                catch(Exception ex)
                {
                    SCAssert.Assert(false, ex);
                }
               
            }
            return newVal;
        }

    }
}
