// Stand-in for REX.Controls.Common of the modules' controls library: the contract of the unit-aware
// edit controls (value, text, range, state, unit display, validation hooks, change events) that the
// data-form manager (REXDFM) drives; the controls themselves implement it.
using System;
using System.Collections.Generic;

namespace REX.Controls.Common
{
    /// <summary>State of a control's value: accepted, accepted with a warning, or wrong.</summary>
    public enum EControlState { Ok, Warning, Error }

    /// <summary>Kind of control: an edit box, a label, a numeric up/down, plain text.</summary>
    public enum EControlType { TextBox, Label, NumericUpDown, TextOnly }

    public delegate bool UserValidation(double value, IUnitObject unitObject);
    public delegate bool UserValidationComplex(List<double> values, IUnitObject unitObject);

    public interface IUnitObject
    {
        string Text { get; set; }
        object Tag { get; set; }
        EControlType DataType { get; set; }
        bool Complex { get; }
        double RangeMin { get; set; }
        double RangeMax { get; set; }
        bool RangeMinCheck { get; set; }
        bool RangeMaxCheck { get; set; }
        double RoundingIncrement { get; set; }
        bool EngineeringFormat { get; set; }
        string UnitSymbol { get; set; }
        string Separator { get; set; }

        string GetUniqueName();
        EControlState GetState();
        double GetValue();
        void SetValue(double value);
        void SetValue(string value);
        List<double> GetComplexDoubleValue();
        void SetComplexValue(List<double> values);
        void Reset();

        void SetUserValidation(UserValidation validFunction);
        void SetUserValidationComplex(UserValidationComplex validFunction);
        void SetExternalUnitBody(REX.Controls.UnitBody body);

        void AddTextChangedHandler(EventHandler handler);
        void AddLostFocusHandler(EventHandler handler);
        void AddEnabledChangedHandler(EventHandler handler);
    }

    /// <summary>A unit object that can check a value against its range and its validation without taking it.</summary>
    public interface IUnitObject2 : IUnitObject
    {
        bool ValidateValue(double value);
    }
}
