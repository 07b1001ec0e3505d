using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using REX.Controls.Common;

using v = REX.Controls.Common;

namespace REX.Controls.WPF
{
    /// <summary>
    /// Text box that hands all parsing, validation, formatting and state colouring to a
    /// REXEditControlEngine. Dependency properties mirror the engine's properties by name, and
    /// DoubleValue and ComplexDoubleValue keep the engine's values in step in both directions.
    /// </summary>
    public class REXEditBox : TextBox, v.IUnitObject3, v.IUnitObject2, v.IUnitObject, v.IEditControl
    {
        #region --- General ---
        public REXEditBox()
        {
            EditControlEngine = new REXEditControlEngine<System.Windows.Media.Brush>(this);
            // A GUID string is generated once per instance and returned by GetUniqueName, so the
            // unique name does not depend on the control's Name.
            System.Guid guid = System.Guid.NewGuid();
            this.guid = guid.ToString();

            // Dependency property change callbacks fire only on change, so default values would
            // never reach the engine. Every engine property that has a writable, same-typed
            // property on this control is seeded here with the control's current value.
            PropertyInfo[] pii = EditControlEngine.GetType().GetProperties();
            foreach (PropertyInfo pi in pii)
            {
                PropertyInfo ppi = this.GetType().GetProperty(pi.Name);
                if (ppi != null && ppi.PropertyType == pi.PropertyType && ppi.CanWrite)
                {
                    object o = ppi.GetValue(this, null);
                    pi.SetValue(EditControlEngine, o, null);
                }
            }

            // Falls back to white when no style supplied a background, and makes that the engine's
            // neutral colour so an untouched box shows the same brush.
            if (this.Background == null)
            {
                this.Background = Brushes.White;
                EditControlEngine.BackgroundNeutral = this.Background;
            }
            // The engine calls these wrappers, which forward to whatever handlers the client has
            // set later. Setting a handler therefore never needs to touch the engine again.
            EditControlEngine.SetUserTextValidation(UserValidateText);
            EditControlEngine.SetUserValidation(UserValidateValue);
            EditControlEngine.SetUserValidationComplex(UserValidateComplexValue);
            EditControlEngine.EventDoubleValueChanged += EditControlEngine_EventDoubleValueChanged;
            EditControlEngine.EventComplexDoubleValueChanged += EditControlEngine_EventComplexDoubleValueChanged;
            // Assigning the collection runs UpdateEngineValue, so the engine starts with the same,
            // empty, list.
            ComplexDoubleValue = new ObservableCollection<double>();
            ComplexDoubleValue.CollectionChanged -= ComplexDoubleValue_CollectionChanged;
            ComplexDoubleValue.CollectionChanged += ComplexDoubleValue_CollectionChanged;
        }

        internal REXEditControlEngine<System.Windows.Media.Brush> EditControlEngine { get; set; }
        bool freezeTextSet = false;
        string guid;
        bool SettingText = false;
        /// <summary>
        /// Reentrancy guard shared by the DoubleValue and ComplexDoubleValue callbacks, the
        /// collection handler and the engine value events. Each path sets it before pushing a value
        /// the other way, so a change travels one way only and does not echo back.
        /// </summary>
        internal bool ValueSetProcess;

        public static readonly DependencyProperty DoubleValueProperty;
        public static readonly DependencyProperty ComplexDoubleValueProperty;
        public static readonly DependencyProperty BackgroundNeutralProperty;
        public static readonly DependencyProperty BackgroundOKProperty;
        public static readonly DependencyProperty BackgroundErrorProperty;
        public static readonly DependencyProperty BackgroundDisabledHiddenProperty;
        public static readonly DependencyProperty BackgroundDisabledStandardProperty;
        public static readonly DependencyProperty DataTypeProperty;
        public static readonly DependencyProperty RoundingIncrementProperty;
        public static readonly DependencyProperty RoundingFractionalProperty;
        public static readonly DependencyProperty SeparatorProperty;
        public static readonly DependencyProperty RangeMinProperty;
        public static readonly DependencyProperty RangeMaxProperty;
        public static readonly DependencyProperty UnitSymbolProperty;
        public static readonly DependencyProperty RangeMinCheckProperty;
        public static readonly DependencyProperty RangeMaxCheckProperty;
        public static readonly DependencyProperty EngineeringFormatProperty;
        public static readonly DependencyProperty OnDisableActionProperty;
        public static readonly DependencyProperty RememberCorrectProperty;
        public static readonly DependencyProperty CorrectValueProperty;
        public static readonly DependencyProperty EpsilonProperty;
        public static readonly DependencyProperty InvalidCharactersProperty;
        public static readonly DependencyProperty ComplexProperty;
        public static readonly DependencyProperty ComplexSpaceSeparatorProperty;
        public static readonly DependencyProperty ComplexUnitOnEndProperty;
        public static readonly DependencyProperty ComplexSeparatorProperty;
        public static readonly DependencyProperty MaxTokensProperty;
        public static readonly DependencyProperty MinTokensProperty;
        public static readonly DependencyProperty TokensRangeMinCheckProperty;
        public static readonly DependencyProperty TokensRangeMaxCheckProperty;
        public static readonly DependencyProperty OriginalTextOnEnterProperty;

        
        static REXEditBox()
        {
            // A detached engine, with no control, exists only to supply defaults, so that each
            // dependency property's default matches the engine's own.
            REXEditControlEngine<System.Windows.Media.Brush> defaultEditControlEngine = new REXEditControlEngine<System.Windows.Media.Brush>(null);

            // Override the metadata of the Text property. Changes to the text value in the edit control (TextBox) 
            // is to be confirmed by data type validation (EditControlEngine), before becoming final. The validation routine is called 
            // by the SET method for the "Text" property, so ALMOST any change to the text can be intercepted here.
            FrameworkPropertyMetadata metaDataText = new FrameworkPropertyMetadata();
            // The coercion hook is what lets ForceText intercept assignments to Text. Changes made
            // by typing arrive through OnTextChanged instead.
            metaDataText.CoerceValueCallback = ForceText;
            TextProperty.OverrideMetadata(typeof(REXEditBox), metaDataText);


            FrameworkPropertyMetadata metaDataIsEnabled = new FrameworkPropertyMetadata();
            // IsEnabled is routed into UpdateEngineProperty so that enabling or disabling repaints
            // the background with the disabled colours.
            metaDataIsEnabled.PropertyChangedCallback = UpdateEngineProperty;
            IsEnabledProperty.OverrideMetadata(typeof(REXEditBox), metaDataIsEnabled);

            // Definition of dependency properties. Important: to ensure that changes to a dependency property in the middle 
            // of the control class (EditControlEngine), gets updated to the dependency property for outside inserts, changes 
            // to dependency properties must do an update to EditControlEngine.
            
            // Colours that are displayed depending on control status.
            BackgroundErrorProperty = RegisterDependencyProperty("BackgroundError", typeof(System.Windows.Media.Brush), UpdateEngineProperty,(System.Windows.Media.Brush) System.Windows.Media.Brushes.LightCoral);
            
            // Default background colour.
            BackgroundNeutralProperty = RegisterDependencyProperty("BackgroundNeutral", typeof(System.Windows.Media.Brush), UpdateEngineProperty, null);
            BackgroundOKProperty = RegisterDependencyProperty("BackgroundOK", typeof(System.Windows.Media.Brush), UpdateEngineProperty, System.Windows.Media.Brushes.LightGreen);

            // Alternative background colour, used for disabled controls.
            BackgroundDisabledHiddenProperty = RegisterDependencyProperty("BackgroundDisabledHidden", typeof(System.Windows.Media.Brush), UpdateEngineProperty, System.Windows.Media.Brushes.LightGray);
            BackgroundDisabledStandardProperty = RegisterDependencyProperty("BackgroundDisabledStandard", typeof(System.Windows.Media.Brush), UpdateEngineProperty, System.Windows.Media.Brushes.LightGray);
            
            // Data type for this control.
            DataTypeProperty = RegisterDependencyProperty("DataType", typeof(EControlType), UpdateEngineProperty, defaultEditControlEngine.DataType);
            
            // Round to a number of decimals and have a description to indicate this.
            RoundingIncrementProperty = RegisterDependencyProperty("RoundingIncrement", typeof(double), UpdateEngineProperty, defaultEditControlEngine.RoundingIncrement);

            // Round to a number of decimals and have a description to indicate this.
            RoundingFractionalProperty = RegisterDependencyProperty("RoundingFractional", typeof(EFractialRound), UpdateEngineProperty, defaultEditControlEngine.RoundingFractional);

            // String to separate pairs of numbers in complex values.
            SeparatorProperty = RegisterDependencyProperty("Separator", typeof(string), UpdateEngineProperty, defaultEditControlEngine.Separator);
            
            // Min value.
            RangeMinProperty = RegisterDependencyProperty("RangeMin", typeof(double), UpdateEngineProperty, defaultEditControlEngine.RangeMin);

            // Max value.
            RangeMaxProperty = RegisterDependencyProperty("RangeMax", typeof(double), UpdateEngineProperty, defaultEditControlEngine.RangeMax);

            // Symbol for the current unit
            UnitSymbolProperty = RegisterDependencyProperty("UnitSymbol", typeof(string), UpdateEngineProperty, defaultEditControlEngine.UnitSymbol);

            // Check on min value.
            RangeMinCheckProperty = RegisterDependencyProperty("RangeMinCheck", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.RangeMinCheck);

            // Check on max value.
            RangeMaxCheckProperty = RegisterDependencyProperty("RangeMaxCheck", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.RangeMaxCheck);

            // Use engineering format. 
            EngineeringFormatProperty = RegisterDependencyProperty("EngineeringFormat", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.EngineeringFormat);

            // Property to control behaviour when the part is disabled.
            OnDisableActionProperty = RegisterDependencyProperty("OnDisableAction", typeof(EOnDisable), UpdateEngineProperty, defaultEditControlEngine.OnDisableAction);

            // Remember value on last enter, and restore value if something wrong happens. ReyId: 63899
            RememberCorrectProperty = RegisterDependencyProperty("RememberCorrect", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.RememberCorrect);

            // The last stored correct value.
            CorrectValueProperty = RegisterDependencyProperty("CorrectValue", typeof(string), UpdateEngineProperty, defaultEditControlEngine.CorrectValue);

            // The epsilon value to use in comparison of double values  ReyId: 65355
            EpsilonProperty = RegisterDependencyProperty("Epsilon", typeof(double), UpdateEngineProperty, defaultEditControlEngine.Epsilon);

            // The characters making the string invalid
            InvalidCharactersProperty = RegisterDependencyProperty("InvalidCharacters", typeof(string), UpdateEngineProperty, defaultEditControlEngine.InvalidCharacters);

            // Complex values a managed or not.
            ComplexProperty = RegisterDependencyProperty("Complex", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.Complex);

            // Separator is space or comma.
            ComplexSpaceSeparatorProperty = RegisterDependencyProperty("ComplexSpaceSeparator", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.ComplexSpaceSeparator);

            // Unit symbol on its proper position at the end.
            ComplexUnitOnEndProperty = RegisterDependencyProperty("ComplexUnitOnEnd", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.ComplexUnitOnEnd);

            // String to use to separate group of values.
            ComplexSeparatorProperty = RegisterDependencyProperty("ComplexSeparator", typeof(string), UpdateEngineProperty, defaultEditControlEngine.ComplexSeparator);

            // The expected number of values
            MaxTokensProperty = RegisterDependencyProperty("MaxTokens", typeof(int), UpdateEngineProperty, defaultEditControlEngine.MaxTokens);
            MinTokensProperty = RegisterDependencyProperty("MinTokens", typeof(int), UpdateEngineProperty, defaultEditControlEngine.MinTokens);
            TokensRangeMinCheckProperty = RegisterDependencyProperty("TokensRangeMinCheck", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.TokensRangeMinCheck);
            TokensRangeMaxCheckProperty = RegisterDependencyProperty("TokensRangeMaxCheck", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.RangeMaxCheck);
            OriginalTextOnEnterProperty = RegisterDependencyProperty("OriginalTextOnEnter", typeof(bool), UpdateEngineProperty, defaultEditControlEngine.OriginalTextOnEnter);

            // The value we work with. The default value is defined in the engine. 
            DoubleValueProperty = RegisterDependencyProperty("DoubleValue", typeof(double), UpdateEngineValue, null);
            ComplexDoubleValueProperty = RegisterDependencyProperty("ComplexDoubleValue", typeof(ObservableCollection<double>), UpdateEngineValue, null);
        }

        public void SetExternalUnitBody(IUnitBody unitBody)
        {
            EditControlEngine.SetExternalUnitBody(unitBody);
        }


        #endregion
        
        #region --- Standard dependency properties ---

        /// <summary>
        /// Bound value in the engine's current unit. Assigning it runs UpdateEngineValue, and the
        /// engine's own changes come back through EditControlEngine_EventDoubleValueChanged.
        /// </summary>
        public double DoubleValue
        {
            get { return (double)GetValue(DoubleValueProperty); }
            set { SetValue(DoubleValueProperty, value); }
        }
        
        /// <summary>
        /// Replacing the collection moves the CollectionChanged handler to the new one. Editing the
        /// existing collection pushes a copy to the engine.
        /// </summary>
        public ObservableCollection<double> ComplexDoubleValue
        {
            get { return (ObservableCollection<double>)GetValue(ComplexDoubleValueProperty); }
            set { SetValue(ComplexDoubleValueProperty, value); }
        }
        /// <summary>
        /// Get representing control state.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EControlState ControlState
        {
            get { return EditControlEngine.ControlState; }
        }

        /// <summary>
        /// Get/set background colour for states neutral, OK and error.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(typeof(SystemColors), "Window")]
        public System.Windows.Media.Brush BackgroundNeutral
        {
            get { return (System.Windows.Media.Brush)GetValue(BackgroundNeutralProperty); }
            set { SetValue(BackgroundNeutralProperty, value); }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(typeof(System.Windows.Media.Color), "LightGreen")]
        public System.Windows.Media.Brush BackgroundOK
        {
            get { return (System.Windows.Media.Brush)GetValue(BackgroundOKProperty); }
            set { SetValue(BackgroundOKProperty, value); }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(typeof(System.Windows.Media.Color), "LightCoral")]
        public System.Windows.Media.Brush BackgroundError
        {
            get { return (System.Windows.Media.Brush)GetValue(BackgroundErrorProperty); }
            set { SetValue(BackgroundErrorProperty, value); }
        }

        /// <summary>
        /// Get/set background colour for disabled controls with the option Hidden.
        /// The colour is chosen as the standard background colour for the part, with more transparency.
        /// Example: The standard background is LightGreen, the Hidden colour is LightGreen with opacity. 
        /// Different colours for OK, Error
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public System.Windows.Media.Brush BackgroundDisabledHidden
        {
            get { return (System.Windows.Media.Brush)GetValue(BackgroundDisabledHiddenProperty); }
            set { SetValue(BackgroundDisabledHiddenProperty, value); }
        }

        /// <summary>
        /// Get/set background colour for disabled controls with the option Standard.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(typeof(System.Windows.Media.Color), "LightBlue")]
        public System.Windows.Media.Brush BackgroundDisabledStandard
        {
            get { return (System.Windows.Media.Brush)GetValue(BackgroundDisabledStandardProperty); }
            set { SetValue(BackgroundDisabledStandardProperty, value); }
        }
        /// <summary>
        /// Get/set data type for this control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Data")]
        public v.EControlType DataType
        {
            get { return (EControlType)GetValue(DataTypeProperty); }
            set { SetValue(DataTypeProperty, value); }
        }

        /// <summary>
        /// Get/set roundig value in same unit as the current unit.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        public double RoundingIncrement
        {
            get { return (double)GetValue(RoundingIncrementProperty); }
            set { SetValue(RoundingIncrementProperty, value); }
        }

        /// <summary>
        /// Get/set roundig value in same unit as the current unit.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        public EFractialRound RoundingFractional
        {
            get { return (EFractialRound)GetValue(RoundingFractionalProperty); }
            set { SetValue(RoundingFractionalProperty, value); }
        }

        /// <summary>
        /// Get/set separator that separates value pairs in complex values. 
        /// "," is at ZZZ.XX the default value.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        public string Separator
        {
            get { return (string)GetValue(SeparatorProperty); }
            set { SetValue(SeparatorProperty, value); }
        }
        /// <summary>
        /// Get/set minimum value. Use the defined unit as default.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(Double.NegativeInfinity)]
        public double RangeMin
        {
            get { return (double)GetValue(RangeMinProperty); }
            set { SetValue(RangeMinProperty, value); }
        }

        /// <summary>
        /// Get/set maximum value. Use the defined unit as default.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(Double.PositiveInfinity)]
        public double RangeMax
        {
            get { return (double)GetValue(RangeMaxProperty); }
            set { SetValue(RangeMaxProperty, value); }
        }

        /// <summary>
        /// Get/set symbol for the current unit. Use the defined unit as default.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue("")]
        public string UnitSymbol
        {
            get { return (string)GetValue(UnitSymbolProperty); }
            set { SetValue(UnitSymbolProperty, value); }
        }
        
        /// <summary>
        /// Get/set minimum range check. 
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(false)]
        public bool RangeMinCheck
        {
            get { return (bool)GetValue(RangeMinCheckProperty); }
            set { SetValue(RangeMinCheckProperty, value); }
        }

        /// <summary>
        /// Get/set maximum range check. 
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(false)]
        public bool RangeMaxCheck
        {
            get { return (bool)GetValue(RangeMaxCheckProperty); }
            set { SetValue(RangeMaxCheckProperty, value); }
        }

        /// <summary>
        /// Get/set engineering format. 
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [DefaultValue(false)]
        public bool EngineeringFormat
        {
            get { return (bool)GetValue(EngineeringFormatProperty); }
            set { SetValue(EngineeringFormatProperty, value); }
        }

        /// <summary>
        /// Property to control behaviour when the part is disabled.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        public EOnDisable OnDisableAction
        {
            get { return (EOnDisable)GetValue(OnDisableActionProperty); }
            set { SetValue(OnDisableActionProperty, value); }
        }

        /// <summary>
        /// Property to control behaviour when the part has been left with an incorrect value. If this property is true,
        /// the part remembers the last value entered successfully and give it back next time a value is asked for.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        public bool RememberCorrect
        {
            get { return (bool)GetValue(RememberCorrectProperty); }
            set { SetValue(RememberCorrectProperty, value); }
        }

        /// <summary>
        /// Get/set the last correct value. Public just to be able to see it.
        /// Read/Write. There is no reason to write!! BUT must be available for reading to store current input state
        /// </summary>
        public string CorrectValue
        {
            get { return (string)GetValue(CorrectValueProperty); }
            set { SetValue(CorrectValueProperty, value); }
        }
        /// <summary>
        /// The epsilon value to use in comparison of double values. ReyId: 65355
        /// </summary>
        [Browsable(true)]
        public double Epsilon
        {
            get { return (double)GetValue(EpsilonProperty); }
            set { SetValue(EpsilonProperty, value); }
        }
        /// <summary>
        /// The characters making the string invalid.
        /// </summary>
        
        [Browsable(true)]
        public string InvalidCharacters
        {
            get { return (string)GetValue(InvalidCharactersProperty); }
            set { SetValue(InvalidCharactersProperty, value); }
        }
        #endregion
        #region --- Complex properties ---

        /// <summary>
        /// Get/set the complex property. When this property is true, the object is in "Complex mode" and can receive multiple numbers.
        /// </summary>
        [Category("Complex")]
        [Browsable(true)]
        public bool Complex
        {
            get { return (bool)GetValue(ComplexProperty); }
            set { SetValue(ComplexProperty, value); }
        }

        /// <summary>
        /// Get/set how the values are separated. false means a comma is needed.
        /// </summary>
        [Category("Complex")]
        [Browsable(true)]
        public bool ComplexSpaceSeparator
        {
            get { return (bool)GetValue(ComplexSpaceSeparatorProperty); }
            set { SetValue(ComplexSpaceSeparatorProperty, value); }
        }

        /// <summary>
        /// Get/set when displaying complex values where to look for the symbol. 
        /// Can only be used when the setting for this control is caulcated cartesian.
        /// </summary>
        [Category("Complex")]
        [Browsable(true)]
        public bool ComplexUnitOnEnd
        {
            get { return (bool)GetValue(ComplexUnitOnEndProperty); }
            set { SetValue(ComplexUnitOnEndProperty, value); }
        }

       

        /// <summary>
        /// Get/set string to use when representing grouped values. 
        /// The default melds format of REXComplex is used (";") if ComplexUnitOnEnd is false.
        /// </summary>
        [Category("Complex")]
        [Browsable(true)]
        [DefaultValue(";")]
        public string ComplexSeparator
        {
            get { return (string)GetValue(ComplexSeparatorProperty); }
            set { SetValue(ComplexSeparatorProperty, value); }
        }

        /// <summary>
        /// The expected number of values when this control is in ComplexMode. If the user inputs 
        /// another number of values, a ValueException is thrown.
        /// </summary>
        [Category("Complex")]
        [Browsable(true)]
        public int MaxTokens
        {
            get { return (int)GetValue(MaxTokensProperty); }
            set { SetValue(MaxTokensProperty, value); }
        }
        /// <summary>
        /// The expected number of values when this control is in ComplexMode. If the user inputs 
        /// another number of values, a ValueException is thrown.
        /// </summary>
        [Category("Complex")]
        [Browsable(true)]
        public int MinTokens
        {
            get { return (int)GetValue(MinTokensProperty); }
            set { SetValue(MinTokensProperty, value); }
        }

        /// <summary>
        /// Get/set minimum range check. 
        /// </summary>
        [Browsable(true)]
        [Category("Complex")]
        [DefaultValue(false)]
        public bool TokensRangeMinCheck
        {
            get { return (bool)GetValue(TokensRangeMinCheckProperty); }
            set { SetValue(TokensRangeMinCheckProperty, value); }
        }

        /// <summary>
        /// Get/set maximum range check. 
        /// </summary>
        [Browsable(true)]
        [Category("Complex")]
        [DefaultValue(false)]
        public bool TokensRangeMaxCheck
        {
            get { return (bool)GetValue(TokensRangeMaxCheckProperty); }
            set { SetValue(TokensRangeMaxCheckProperty, value); }
        }
        #endregion
        #region --- Behavioral properties ---
        /// <summary>
        /// Get/set if the original text should appear on starting to edit or the calculated text should be shown.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        public bool OriginalTextOnEnter
        {
            get { return (bool)GetValue(OriginalTextOnEnterProperty); }
            set { SetValue(OriginalTextOnEnterProperty, value); }
        }

        #endregion
        #region --- Public methods ---

        #region --- Validation settings ---
        // link to the method to call when a value has to be validated.

        private event UserValidation EventUserValidate;
        /// <summary>
        /// Assignment replaces any earlier handler, so only one validator is active at a time.
        /// </summary>
        public void SetUserValidation(UserValidation ValidFunction)
        {
            EventUserValidate = ValidFunction;
        }

        private event UserValidationComplex EventUserValidateComplex;
        public void SetUserValidationComplex(UserValidationComplex ValidFunction)
        {
            EventUserValidateComplex = ValidFunction;
        }

        private event UserTextValidation EventUserTextValidate;
        public void SetUserTextValidation(UserTextValidation ValidFunction)
        {
            EventUserTextValidate = ValidFunction;
        }

        /// <summary>
        /// The control itself, not the engine's argument, is passed to the client handler. With no
        /// handler set, the text counts as valid.
        /// </summary>
        bool UserValidateText(string value, IUnitObject unitObject)
        {
            if (EventUserTextValidate != null)
                return EventUserTextValidate(value, this);
            else
                return true;
        }

        /// <summary>
        /// With no handler set, any value counts as valid. Otherwise the handler's result decides.
        /// </summary>
        bool UserValidateValue(double value, v.IUnitObject unitObject)
        {
            if (EventUserValidate != null)
                return EventUserValidate(value, this);
            else
                return true;
        }

        /// <summary>
        /// With no handler set, the list counts as valid, including an empty one.
        /// </summary>
        bool UserValidateComplexValue(List<double> values, v.IUnitObject unitObject)
        {
            if (EventUserValidateComplex != null)
                return EventUserValidateComplex(values, this);
            else
                return true;
        }
        #endregion --- Validation settings ---


        /// <summary>
        /// Only for internal use: performs a manual validation, with or without new text.
        /// </summary>
        /// <param name="currentText"></param>
        protected void ValidateControl(bool currentText)
        {
            EditControlEngine.ValidateControl(currentText);
        }
        protected bool ValidateControl(string text)
        {
            return EditControlEngine.ValidateControl(text);
        }
        protected bool ValidateControl(double val)
        {
            return EditControlEngine.ValidateControl(val);
        }
        protected bool ValidateControl(List<double> values)
        {
            return EditControlEngine.ValidateControl(values);
        }
        
        /// <summary>
        /// Add handler for when the text is changing.
        /// To implement Rex Address bus
        /// </summary>
        /// <param name="eh"></param>
        public void AddTextChangedHandler(EventHandler eh)
        {
            this.TextChanged += new TextChangedEventHandler(eh);
        }

        /// <summary>
        /// Add handler for when the box loses focus.
        /// To implement Rex Address bus
        /// </summary>
        /// <param name="eh"></param>
        public void AddLostFocusHandler(EventHandler eh)
        {
            this.LostFocus += new RoutedEventHandler(eh);
        }

        public void AddEnabledChangedHandler(EventHandler eh)
        {
        }

        /// <summary>
        /// Return with an empty box skips the refresh, so empty input is not re-evaluated on Enter.
        /// The key still reaches the base TextBox either way.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if(this.Text.Length>0)
                    EditControlEngine.Refresh();
            }
            base.OnKeyDown(e);
        }
        void DisplayUnitsControl_Leave(object sender, EventArgs e)
        {
            EditControlEngine.EndEdit();
        }

        void EditBox_Enter(object sender, EventArgs e)
        {
            EditControlEngine.StartEdit();
        }


        /// <summary>
        /// Edit mode ends before the base handler runs, so the engine validates and formats the
        /// text before any LostFocus listeners see it.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            EditControlEngine.EndEdit();
            base.OnLostKeyboardFocus(e);
        }

        /// <summary>
        /// Edit mode starts before the base handler runs, so text changes from focus handling are
        /// treated as user edits and are not coerced by ForceText.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            EditControlEngine.StartEdit();
            base.OnGotKeyboardFocus(e);
        }

        /// <summary>
        /// Coerce callback for Text. Outside edit mode, any Text assignment not made through
        /// SetText is treated as a value and run through the engine, and the engine's formatted
        /// text is what gets stored. While the user is editing, or while SetText is writing, the
        /// raw text passes through unchanged so keystrokes are not reformatted.
        /// </summary>
        static object ForceText(DependencyObject sender,object value)
        {
            REXEditBox ebox = sender as REXEditBox;
            if (ebox.EditControlEngine.IsInEditMode() == false && ebox.SettingText == false)
            {
                // Postpone events during this method. Otherwise changes in the edit control engine 
                // will not yield the expected result in the edit control.
                ebox.freezeTextSet = true;
                ebox.EditControlEngine.SetControl(null);
                ebox.SetValue(value.ToString());
                ebox.freezeTextSet = false;
                // The text and background are read from the engine only after SetValue has
                // finished, so they reflect the validated, formatted result.
                string newtext = ebox.EditControlEngine.Text;

                System.Windows.Media.Brush back = ebox.EditControlEngine.Background;
                // While the engine was detached it could not push its state colour, so the colour
                // is copied across here after reattaching it.
                ebox.EditControlEngine.SetControl(ebox);

                ebox.Background = back;
                ebox.RefreshBackground();
                
                // Returning the engine's text replaces the assigned text. For example, an
                // assignment the engine reformats is shown in the engine's format, not as typed.
                return newtext;
            }
            // set new value
            return value;
        }

        /// <summary>
        /// While editing, each change is handed to the engine for live validation. Outside edit
        /// mode the text has already been through ForceText.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            if (EditControlEngine.IsInEditMode())
            {
                EditControlEngine.TextChanged(Text);
            }
            // Continue in normal TextChanged method.
            base.OnTextChanged(e);
        }
        /// <summary>
        /// Edits made inside the bound collection are copied into a new list before they reach the
        /// engine, so the engine never holds the observable collection itself. The guard skips this
        /// while the collection is being refilled from the engine.
        /// </summary>
        private void ComplexDoubleValue_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ValueSetProcess == false)
            {
                ValueSetProcess = true;

                EditControlEngine.SetComplexValue(new List<double>(ComplexDoubleValue));
                OnComplexDoubleValueChanged();

                ValueSetProcess = false;
            }
        }

        /// <summary>
        /// The engine's values are written into the existing collection instead of a new one being
        /// assigned, so bindings and handlers on that collection stay attached.
        /// </summary>
        private void EditControlEngine_EventComplexDoubleValueChanged(List<double> values, object sender)
        {
            if (ValueSetProcess == false)
            {
                ValueSetProcess = true;
                // Change to dependency property.
                WPFCommon.UpdateDoubleObserveCollection(EditControlEngine.GetComplexDoubleValue(), ComplexDoubleValue);
                
                OnComplexDoubleValueChanged();
                ValueSetProcess = false;
            }
        }

        /// <summary>
        /// This runs from the ComplexDoubleValue change callback, where the property already
        /// returns the new collection. Removing before adding leaves exactly one CollectionChanged
        /// handler on it, even if it was attached already.
        /// </summary>
        internal void UpdateDoubleObserveCollectionHandlers(ObservableCollection<double> obsColl)
        {
            // Guard against self trigger.
            if (this.ComplexDoubleValue != null)
                ComplexDoubleValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(ComplexDoubleValue_CollectionChanged);

            // Point to new collection and add Collection changed handler
            if (obsColl != null)
                ComplexDoubleValue.CollectionChanged += new NotifyCollectionChangedEventHandler(ComplexDoubleValue_CollectionChanged);

        }
        
        /// <summary>
        /// Update dependency property DoubleValue.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="sender"></param>
        void EditControlEngine_EventDoubleValueChanged(double value, object sender)
        {
            // Engine to dependency property direction. The guard stops the DoubleValue assignment
            // from going back into the engine through UpdateEngineValue.
            if (ValueSetProcess == false)
            {
                ValueSetProcess = true;
                // The value is read back from the engine instead of using the argument, so
                // DoubleValue holds what the engine actually stored.
                DoubleValue = EditControlEngine.GetValue();
                OnDoubleValueChanged();
                ValueSetProcess = false;
            }
        }

        // Virtual methods to allow client's to control the events that are called when the value is changed.
        internal virtual void OnDoubleValueChanged() 
        {
        }
        internal virtual void OnComplexDoubleValueChanged() 
        {
            
        }


        #region --- Utility methods ---

        /// <summary>
        /// Update engine properties when custom properties change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void UpdateEngineProperty(DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            REXEditBox c = sender as REXEditBox;
            PropertyInfo pi = c.EditControlEngine.GetType().GetProperty(e.Property.Name);
            if (pi != null)
            {
                pi.SetValue(c.EditControlEngine, e.NewValue, null);
                // Could set DefaultMetadata here too, but this is not nessecary for this version.
            }
            // The disabled colours and IsEnabled change which brush the inner parts should show,
            // so the background is pushed down at once instead of waiting for a render.
            if (e.Property.Equals(BackgroundDisabledHiddenProperty) ||
                e.Property.Equals(BackgroundDisabledStandardProperty) ||
                e.Property.Equals(System.Windows.Controls.Control.IsEnabledProperty))
            {
                c.RefreshBackground();
            }
        }

        /// <summary>
        /// Update engine value when DoubleValue or ComplexDoubleValue change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void UpdateEngineValue(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            REXEditBox c = sender as REXEditBox;
            try
            {
                if (c.ValueSetProcess == false)
                {
                    c.ValueSetProcess = true;
                    if (e.NewValue is double)
                    {
                        c.SetValue(Convert.ToDouble(e.NewValue));
                        c.OnDoubleValueChanged();
                    }
                    else if (e.NewValue is ObservableCollection<double>)
                    {
                        ObservableCollection<double> obsColl = e.NewValue as ObservableCollection<double>;
                        ObservableCollection<double> oldColl = e.OldValue as ObservableCollection<double>;
                        if (oldColl != null)
                            oldColl.CollectionChanged -= new NotifyCollectionChangedEventHandler(c.ComplexDoubleValue_CollectionChanged);
                        c.UpdateDoubleObserveCollectionHandlers(obsColl);
                        // ReyId 62945: change to double buffer.
                        c.SetComplexValue(new List<double>(obsColl));
                        c.OnComplexDoubleValueChanged();
                    }
                    c.ValueSetProcess = false;
                }
            }
            catch
            {
                c.ValueSetProcess = false;
            }
        }

        /// <summary>
        /// Get current value.
        /// </summary>
        /// <returns></returns>
        public double GetValue()
        {
            return EditControlEngine.GetValue();
        }

        /// <summary>
        /// Get complex value.
        /// </summary>
        /// <returns></returns>
        public List<double> GetComplexDoubleValue()
        {
            return EditControlEngine.GetComplexDoubleValue();
        }

        /// <summary>
        /// Get a list of complex value strings - that is, the original input strings, or the result of 
        /// the input, if something went wrong.
        /// </summary>
        /// <returns></returns>
        public List<string> GetComplexStringValue()
        {
            return EditControlEngine.GetComplexStringValue();
        }

        /// <summary>
        /// Get value from edit control as string.
        /// </summary>
        /// <returns></returns>
        public string GetStringValue()
        {
            return EditControlEngine.GetStringValue();
        }

        /// <summary>
        /// Get state of the part
        /// </summary>
        /// <returns></returns>
        public EControlState GetState()
        {
            return EditControlEngine.GetState();
        }

        /// <summary>
        /// Get the full name of the control taking into account all enclosing classes in the hierarchy
        /// </summary>
        /// <returns></returns>
        public string GetFullName()
        {
            return GetFullName(this);
        }

        /// <summary>
        /// Get a unique name for the control.
        /// </summary>
        /// <returns></returns>
        public string GetUniqueName()
        {
            return guid;
        }

        /// <summary>
        /// Get last value where the value entered was valid.
        /// </summary>
        /// <returns></returns>
        public string GetLastCorrectValueStr()
        {
            return EditControlEngine.GetLastCorrectValueStr();
        }

        /// <summary>
        /// Set the current value. The value must be valid in the currently defined range. If the value is not valid, 
        /// the value is unchanged. 
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(double value)
        {
            EditControlEngine.SetValue(value);
        }

        /// <summary>
        /// Set the value where the input is given as a string (e.g. 2.132 mm).
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(string value)
        {
            EditControlEngine.SetValue(value);
        }

        /// <summary>
        /// Set the complex value where the input is given as a string(e.g. 2.132 mm, 3.142 GigaTokens).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetComplexValue(string value)
        {
            return EditControlEngine.SetComplexValue(value);
        }

        /// <summary>
        /// Set the complex value where the input is given as a string
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public void SetComplexValue(List<string> values)
        {
            EditControlEngine.SetComplexValue(values);
        }

        /// <summary>
        /// Set the complex value where the input is given as a list of double values.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public void SetComplexValue(List<double> values)
        {
            EditControlEngine.SetComplexValue(values);
        }

        /// <summary>
        /// Check the validity of the input double. 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ValidateValue(double value)
        {
            return EditControlEngine.ValidateValue(value);
        }

        /// <summary>
        /// Check the validity of the input string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ValidateValue(string value)
        {
            return EditControlEngine.ValidateValue(value);
        }

        /// <summary>
        /// Check the validity of the complex input string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ValidateComplexValue(string value)
        {
            return EditControlEngine.ValidateComplexValue(value);
        }
        /// <summary>
        /// Chekc the validity of the complex input string.
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public bool ValidateComplexValue(List<string> values)
        {
            return EditControlEngine.ValidateComplexValue(values);
        }
        /// <summary>
        /// Chekc the validity of the complex input string.
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public bool ValidateComplexValue(List<double> values)
        {
            return EditControlEngine.ValidateComplexValue(values);
        }

        /// <summary>
        /// Force re-evaluation of the currently displayed control state and background colors.
        /// </summary>
        public void RefreshValidationStatus()
        {
            EditControlEngine.RefreshValidationStatus();
        }

        /// <summary>
        /// Returns a string - the double value passed as an argument formatted according to the format of this control.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ValueFormat(double value)
        {
            return EditControlEngine.ValueFormat(value);
        }

        /// <summary>
        /// Returns a string - the string value passed as an argument formatted according to the format of this control.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ValueFormat(string value)
        {
            return EditControlEngine.ValueFormat(value);
        }

        /// <summary>
        /// Parse the given value according to the normal parse rules of this control.
        /// Return a double value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ValueParse(string value)
        {
            return EditControlEngine.ValueParse(value);
        }

        /// <summary>
        /// Copies this control's current Background onto all inner elements. The engine sets only
        /// the outer Background, so this must follow each change to it.
        /// </summary>
        void RefreshBackground()
        {
            // The engine cannot control the colour of all the internal controls, forced solution here. 
            WPFCommon.SetPropertyToAllElements(this, BackgroundProperty, this.Background);
        }

        /// <summary>
        /// The background is pushed to every inner element on each render, because the template's
        /// parts would otherwise keep their own brushes.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            RefreshBackground();
        }

        #endregion

        #region --- Binding helpers to extract REXEditBox properties from EditControlEngine ---

        /// <summary>
        /// OneWayToSource binding: the control's property writes into the named engine property,
        /// and the engine's changes are not read back.
        /// </summary>
        internal void BindDependencyPropertyWithEditBox(DependencyProperty property, string propertyName)
        {
            Binding binding = new Binding();
            binding.Source = this.EditControlEngine;
            binding.Mode = BindingMode.OneWayToSource;
            binding.Path = new PropertyPath(propertyName);
            this.SetBinding(property, binding);
        }

        // Some funny reason for overloaded a protected method. Just to shorten code.
        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType)
        {
            return RegisterDependencyProperty(propertyName, propertyType, null, null);
        }

        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType, 
            PropertyChangedCallback callBack)
        {
            return RegisterDependencyProperty(propertyName, propertyType, callBack, null);
        }

        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType, PropertyChangedCallback callBack,
            object defaultValue)
        {
            return RegisterDependencyProperty(propertyName, propertyType, callBack, typeof(REXEditBox), defaultValue);
        }

        /// <summary>
        /// Every property is registered with AffectsRender, so any change triggers OnRender and,
        /// through it, RefreshBackground. A null default means the property type's own default
        /// applies, not that the default is null for value types.
        /// </summary>
        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType, PropertyChangedCallback callBack,
            Type objectType, object defaultValue)
        {
            // Metadata is created per property, so callbacks and defaults are never shared between
            // properties.
            FrameworkPropertyMetadata metaData = new FrameworkPropertyMetadata();
            metaData.AffectsRender = true;
            if (defaultValue != null)
            {
                metaData.DefaultValue = defaultValue;
            }
            if (callBack != null)
            {
                metaData.PropertyChangedCallback = callBack;
            }
            
            DependencyProperty dp = DependencyProperty.Register(propertyName, propertyType, objectType, metaData);
            return dp;
        }

        #endregion

        #endregion
        #region --- Unused methods in 0.4 on ---
        public void Reset()
        {
            EditControlEngine.Reset();
        }
        public void Refresh()
        {
            EditControlEngine.Refresh();
        }

        /// <summary>
        /// Get the full name of the control taking into account all enclosing classes in the hierarchy
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        string GetFullName(Control c)
        {
            string res = c.Name;

            if (c.Parent != null)
            {
                res += ".";
                Control parent = c.Parent as Control;
                if (parent != null)
                    res += GetFullName(parent);

            }
            return res;
        }

        #endregion

        #region --- Client's interface to controls ---

        /// <summary>
        /// Changing IsEnabled runs UpdateEngineProperty, which also refreshes the disabled
        /// background.
        /// </summary>
        public void SetEnable(bool enable)
        {
            IsEnabled = enable;
        }

        /// <summary>
        /// SettingText tells ForceText to let this text through unchanged, since it already comes
        /// from the engine. While freezeTextSet is raised by ForceText, the write is dropped
        /// because ForceText's return value becomes the text.
        /// </summary>
        public void SetText(string txt)
        {
            SettingText = true;
            if (!freezeTextSet)
            {
                Text = txt;
            }
            SettingText = false;
        }

        /// <summary>
        /// The argument must be a Brush, otherwise the cast throws. The inner elements are updated
        /// right away instead of on the next render.
        /// </summary>
        public void SetBackground(object brush)
        {
            Background = (System.Windows.Media.Brush)brush;
            RefreshBackground();
        }

        public bool GetEnable()
        {
            return IsEnabled;
        }

        public string GetText()
        {
            return Text;
        }

        public object GetBackground()
        {
            return Background;
        }

        /// <summary>
        /// Explicit interface member that forwards to FrameworkElement.Tag, so both views share one
        /// value.
        /// </summary>
        object v.IUnitObject.Tag
        {
            get
            {
                return Tag;
            }
            set
            {
                Tag = value;
            }
        }

        /// <summary>
        /// Read-only through the interface. Writes must go through SetText, so that ForceText
        /// leaves the text unchanged.
        /// </summary>
        string v.IUnitObject.Text
        {
            get
            {
                return Text;
            }
        }
        
        #endregion
    }
}
