/*
 * A WPF combo box that parses, validates and formats its entries, single numbers or lists of
 * numbers ("complex" values), by handing almost every operation to the
 * REXComboEditControlEngine<Brush> kept in EditControlEngine. Settings are dependency properties
 * registered in the static constructor, with defaults read from a throwaway engine.
 * UpdateEngineProperty copies each change by reflection onto the engine property of the same name.
 * DoubleValue and ComplexDoubleValue push values into the engine, the engine's change events write
 * results back, and ValueSetProcess stops each write from echoing. Text assigned outside edit mode
 * is rewritten through the engine in ForceText, keyboard focus starts and ends engine edit mode,
 * and OnRender reapplies the TextBoxMode layout and the background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using REX.Controls.Common;

namespace REX.Controls.WPF
{
    /// <summary>
    /// Most interface members below are one-line forwards to the engine; IUnitObject.Tag and
    /// IUnitObject.Text are implemented explicitly and map onto the control's own Tag and Text.
    /// </summary>
    public class REXComboBox : System.Windows.Controls.ComboBox, IUnitObject3, IUnitObject2, IUnitObject, IComboEditControl, IEditControl
    {
        /// <summary>
        /// Runs once for the type, before any instance exists, so no instance state is touched
        /// here.
        /// </summary>
        static REXComboBox()
        {
            // Text gets a coerce callback, ForceText, which can replace the incoming string with
            // the engine's version, and a changed callback, TextChanged. Both apply only to
            // REXComboBox and its subclasses.
            FrameworkPropertyMetadata fmd = new FrameworkPropertyMetadata();
            fmd.CoerceValueCallback = ForceText;
            fmd.PropertyChangedCallback = TextChanged;
            System.Windows.Controls.ComboBox.TextProperty.OverrideMetadata(typeof(REXComboBox), fmd);
            // IsEnabled is routed to UpdateEngineProperty, so enabling or disabling is copied to
            // an engine property of that name if one exists, and the child backgrounds are
            // repainted.
            fmd = new FrameworkPropertyMetadata();
            fmd.PropertyChangedCallback = UpdateEngineProperty;
            System.Windows.Controls.Control.IsEnabledProperty.OverrideMetadata(typeof(REXComboBox), fmd);
            // This engine has a null owner and serves only as a source of default settings, so
            // each dependency property starts from the same value the engine would use on its own.
            REXComboEditControlEngine<Brush> tmpControl = new REXComboEditControlEngine<Brush>(null);
            // When no default is passed, or the default passed is null, the property keeps its
            // type's default. BackgroundNeutral therefore starts as null.
            BackgroundErrorProperty = RegisterDependencyProperty("BackgroundError", typeof(Brush), UpdateEngineProperty, Brushes.LightCoral);
            TextBoxModeProperty = RegisterDependencyProperty("TextBoxMode", typeof(bool), TextBoxModeChanged, false);
            BackgroundNeutralProperty = RegisterDependencyProperty("BackgroundNeutral", typeof(Brush), UpdateEngineProperty);
            BackgroundOKProperty = RegisterDependencyProperty("BackgroundOK", typeof(Brush), UpdateEngineProperty, Brushes.LightGreen);
            BackgroundDisabledHiddenProperty = RegisterDependencyProperty("BackgroundDisabledHidden", typeof(Brush), UpdateEngineProperty, Brushes.LightGray);
            BackgroundDisabledStandardProperty = RegisterDependencyProperty("BackgroundDisabledStandard", typeof(Brush), UpdateEngineProperty, Brushes.LightGray);
            DataTypeProperty = RegisterDependencyProperty("DataType", typeof(EControlType), UpdateEngineProperty, tmpControl.DataType);
            RoundingIncrementProperty = RegisterDependencyProperty("RoundingIncrement", typeof(double), UpdateEngineProperty, tmpControl.RoundingIncrement);
            RoundingFractionalProperty = RegisterDependencyProperty("RoundingFractional", typeof(EFractialRound), UpdateEngineProperty, tmpControl.RoundingFractional);
            SeparatorProperty = RegisterDependencyProperty("Separator", typeof(string), UpdateEngineProperty, tmpControl.Separator);
            RangeMinProperty = RegisterDependencyProperty("RangeMin", typeof(double), UpdateEngineProperty, tmpControl.RangeMin);
            RangeMaxProperty = RegisterDependencyProperty("RangeMax", typeof(double), UpdateEngineProperty, tmpControl.RangeMax);
            UnitSymbolProperty = RegisterDependencyProperty("UnitSymbol", typeof(string), UpdateEngineProperty, tmpControl.UnitSymbol);
            RangeMinCheckProperty = RegisterDependencyProperty("RangeMinCheck", typeof(bool), UpdateEngineProperty, tmpControl.RangeMinCheck);
            RangeMaxCheckProperty = RegisterDependencyProperty("RangeMaxCheck", typeof(bool), UpdateEngineProperty, tmpControl.RangeMaxCheck);
            EngineeringFormatProperty = RegisterDependencyProperty("EngineeringFormat", typeof(bool), UpdateEngineProperty, tmpControl.EngineeringFormat);
            OnDisableActionProperty = RegisterDependencyProperty("OnDisableAction", typeof(EOnDisable), UpdateEngineProperty, tmpControl.OnDisableAction);
            RememberCorrectProperty = RegisterDependencyProperty("RememberCorrect", typeof(bool), UpdateEngineProperty, tmpControl.RememberCorrect);
            CorrectValueProperty = RegisterDependencyProperty("CorrectValue", typeof(string), UpdateEngineProperty, tmpControl.CorrectValue);
            EpsilonProperty = RegisterDependencyProperty("Epsilon", typeof(double), UpdateEngineProperty, tmpControl.Epsilon);
            InvalidCharactersProperty = RegisterDependencyProperty("InvalidCharacters", typeof(string), UpdateEngineProperty, tmpControl.InvalidCharacters);
            ComplexProperty = RegisterDependencyProperty("Complex", typeof(bool), UpdateEngineProperty, tmpControl.Complex);
            ComplexSpaceSeparatorProperty = RegisterDependencyProperty("ComplexSpaceSeparator", typeof(bool), UpdateEngineProperty, tmpControl.ComplexSpaceSeparator);
            ComplexUnitOnEndProperty = RegisterDependencyProperty("ComplexUnitOnEnd", typeof(bool), UpdateEngineProperty, tmpControl.ComplexUnitOnEnd);
            ComplexSeparatorProperty = RegisterDependencyProperty("ComplexSeparator", typeof(string), UpdateEngineProperty, tmpControl.ComplexSeparator);
            MaxTokensProperty = RegisterDependencyProperty("MaxTokens", typeof(int), UpdateEngineProperty, tmpControl.MaxTokens);
            MinTokensProperty = RegisterDependencyProperty("MinTokens", typeof(int), UpdateEngineProperty, tmpControl.MinTokens);
            TokensRangeMinCheckProperty = RegisterDependencyProperty("TokensRangeMinCheck", typeof(bool), UpdateEngineProperty, tmpControl.TokensRangeMinCheck);
            TokensRangeMaxCheckProperty = RegisterDependencyProperty("TokensRangeMaxCheck", typeof(bool), UpdateEngineProperty, tmpControl.RangeMaxCheck);
            OriginalTextOnEnterProperty = RegisterDependencyProperty("OriginalTextOnEnter", typeof(bool), UpdateEngineProperty, tmpControl.OriginalTextOnEnter);
            ListValidationProperty = RegisterDependencyProperty("ListValidation", typeof(bool), UpdateEngineProperty, tmpControl.ListValidation);
            // These two properties carry values rather than settings, so they use
            // UpdateEngineValue with its reentrancy guard. DoubleValue has no explicit default and
            // starts at 0.
            DoubleValueProperty = RegisterDependencyProperty("DoubleValue", typeof(double), UpdateEngineValue);
            ComplexDoubleValueProperty = RegisterDependencyProperty("ComplexDoubleValue", typeof(ObservableCollection<double>), UpdateEngineValue);
        }

        /// <summary>
        /// The engine has to exist before any property is written here, because the callbacks such
        /// as UpdateEngineValue dereference EditControlEngine without a null check.
        /// </summary>
        public REXComboBox()
        {
            EditControlEngine = new REXComboEditControlEngine<Brush>(this);
            // Each instance gets its own GUID string, which GetUniqueName returns.
            var guid = Guid.NewGuid();
            this._guid = guid.ToString();
            this.IsDropDownOpen = false;
            // -1 means TextBoxModeChanged has not yet captured the width of the template's text
            // element.
            _toggleWidth = -1;
            // Copy set Properties to EditControlEngine
            foreach (PropertyInfo prop in EditControlEngine.GetType().GetProperties())
            {
                // A value is copied only when the control has a property with the same name and
                // type and a setter. At this point the values are mostly the registered defaults.
                // Read-only members such as ControlState fail the CanWrite test and are skipped.
                PropertyInfo myProp = this.GetType().GetProperty(prop.Name);
                if ((myProp != null) && (myProp.PropertyType == prop.PropertyType) && myProp.CanWrite)
                {
                    var val = myProp.GetValue(this, null);
                    prop.SetValue(EditControlEngine, val, null);
                }
            }
            // With no background supplied, White is used and also becomes the engine's neutral
            // brush. The BackgroundNeutral dependency property itself keeps its own value.
            if (this.Background == null)
            {
                this.Background = Brushes.White;
                EditControlEngine.BackgroundNeutral = this.Background;
            }
            // The engine receives the private wrappers, not the user's delegates. Validators set
            // later through SetUserValidation and its siblings therefore take effect without
            // registering again with the engine.
            EditControlEngine.SetUserTextValidation(UserValidateText);
            EditControlEngine.SetUserValidation(UserValidateValue);
            EditControlEngine.SetUserValidationComplex(UserValidateComplexValue);
            // The engine reports value changes through these events, which copy its results back
            // into DoubleValue and ComplexDoubleValue.
            EditControlEngine.EventDoubleValueChanged += new DoubleValueChanged(EditControlEngine_EventDoubleValueChanged);
            EditControlEngine.EventComplexDoubleValueChanged += new ComplexDoubleValueChanged(EditControlEngine_EventComplexDoubleValueChanged);
            ComplexDoubleValue = new ObservableCollection<double>();
            // Assigning the collection above already runs UpdateEngineValue, which subscribes this
            // handler. Removing before adding leaves exactly one subscription, so each edit of the
            // collection reaches the engine once.
            ComplexDoubleValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(ComplexDoubleValue_CollectionChanged);
            ComplexDoubleValue.CollectionChanged += new NotifyCollectionChangedEventHandler(ComplexDoubleValue_CollectionChanged);
        }

        #region Dependency properties

        /// <summary>
        /// Setting this pushes the number into the engine through UpdateEngineValue. Values the
        /// engine produces come back through EditControlEngine_EventDoubleValueChanged.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                return (double)GetValue(DoubleValueProperty);
            }
            set
            {
                SetValue(DoubleValueProperty, value);
            }
        }
        public static readonly DependencyProperty DoubleValueProperty;

        /// <summary>
        /// Both replacing the collection and editing it in place reach the engine: a replacement
        /// goes through UpdateEngineValue, an in-place edit through
        /// ComplexDoubleValue_CollectionChanged.
        /// </summary>
        public ObservableCollection<double> ComplexDoubleValue
        {
            get
            {
                return (ObservableCollection<double>)GetValue(ComplexDoubleValueProperty);
            }
            set
            {
                SetValue(ComplexDoubleValueProperty, value);
            }
        }
        public static readonly DependencyProperty ComplexDoubleValueProperty;

        /// <summary>
        /// Read live from the engine and hidden from the property grid. It is not a dependency
        /// property, so bindings get no change notifications for it.
        /// </summary>
        [Browsable(false)]
        public EControlState ControlState
        {
            get
            {
                return EditControlEngine.ControlState;
            }
        }

        public bool TextBoxMode
        {
            get
            {
                return (bool)GetValue(TextBoxModeProperty);
            }
            set
            {
                SetValue(TextBoxModeProperty, value);
            }
        }
        /// <summary>
        /// A single tooltip is reused. TextChanged sets its content to the current text, and
        /// OnMouseLeave hides it while the control is disabled.
        /// </summary>
        private ToolTip _toolTip = new ToolTip();
        public static readonly DependencyProperty TextBoxModeProperty;

        /// <summary>
        /// The DefaultValue attributes on these properties only inform designers and serializers.
        /// The runtime defaults are the ones registered in the static constructor.
        /// </summary>
        [Browsable(true), Category("Appearance"), DefaultValue(typeof(SystemColors), "Window")]
        public Brush BackgroundNeutral
        {
            get
            {
                return (Brush)GetValue(BackgroundNeutralProperty);
            }
            set
            {
                SetValue(BackgroundNeutralProperty, value);
            }
        }
        public static readonly DependencyProperty BackgroundNeutralProperty;

        [Browsable(true), Category("Appearance"), DefaultValue(typeof(Color), "LightGreen")]
        public Brush BackgroundOK
        {
            get
            {
                return (Brush)GetValue(BackgroundOKProperty);
            }
            set
            {
                SetValue(BackgroundOKProperty, value);
            }
        }
        public static readonly DependencyProperty BackgroundOKProperty;

        [Browsable(true), Category("Appearance"), DefaultValue(typeof(Color), "LightCoral")]
        public Brush BackgroundError
        {
            get
            {
                return (Brush)GetValue(BackgroundErrorProperty);
            }
            set
            {
                SetValue(BackgroundErrorProperty, value);
            }
        }
        public static readonly DependencyProperty BackgroundErrorProperty;

        [Browsable(true), Category("Appearance")]
        public Brush BackgroundDisabledHidden
        {
            get
            {
                return (Brush)GetValue(BackgroundDisabledHiddenProperty);
            }
            set
            {
                SetValue(BackgroundDisabledHiddenProperty, value);
            }
        }
        public static readonly DependencyProperty BackgroundDisabledHiddenProperty;

        [Browsable(true), Category("Appearance"), DefaultValue(typeof(Color), "LightBlue")]
        public Brush BackgroundDisabledStandard
        {
            get
            {
                return (Brush)GetValue(BackgroundDisabledStandardProperty);
            }
            set
            {
                SetValue(BackgroundDisabledStandardProperty, value);
            }
        }
        public static readonly DependencyProperty BackgroundDisabledStandardProperty;

        [Browsable(true), Category("Data")]
        public EControlType DataType
        {
            get
            {
                return (EControlType)GetValue(DataTypeProperty);
            }
            set
            {
                SetValue(DataTypeProperty, value);
            }
        }
        public static readonly DependencyProperty DataTypeProperty;

        [Browsable(true), Category("Data")]
        public double RoundingIncrement
        {
            get
            {
                return (double)GetValue(RoundingIncrementProperty);
            }
            set
            {
                SetValue(RoundingIncrementProperty, value);
            }
        }
        public static readonly DependencyProperty RoundingIncrementProperty;

        [Browsable(true), Category("Data")]
        public EFractialRound RoundingFractional
        {
            get
            {
                return (EFractialRound)GetValue(RoundingFractionalProperty);
            }
            set
            {
                SetValue(RoundingFractionalProperty, value);
            }
        }
        public static readonly DependencyProperty RoundingFractionalProperty;

        [Browsable(true), Category("Data")]
        public string Separator
        {
            get
            {
                return (string)GetValue(SeparatorProperty);
            }
            set
            {
                SetValue(SeparatorProperty, value);
            }
        }
        public static readonly DependencyProperty SeparatorProperty;

        /// <summary>
        /// RangeMin, RangeMax and their check flags are only copied to the engine. How a range test
        /// is applied is decided there.
        /// </summary>
        [Browsable(true), Category("Data"), DefaultValue(double.NegativeInfinity)]
        public double RangeMin
        {
            get
            {
                return (double)GetValue(RangeMinProperty);
            }
            set
            {
                SetValue(RangeMinProperty, value);
            }
        }
        public static readonly DependencyProperty RangeMinProperty;

        [Browsable(true), Category("Data"), DefaultValue(double.PositiveInfinity)]
        public double RangeMax
        {
            get
            {
                return (double)GetValue(RangeMaxProperty);
            }
            set
            {
                SetValue(RangeMaxProperty, value);
            }
        }
        public static readonly DependencyProperty RangeMaxProperty;

        [Browsable(true), Category("Data"), DefaultValue("")]
        public string UnitSymbol
        {
            get
            {
                return (string)GetValue(UnitSymbolProperty);
            }
            set
            {
                SetValue(UnitSymbolProperty, value);
            }
        }
        public static readonly DependencyProperty UnitSymbolProperty;

        [Browsable(true), Category("Data"), DefaultValue(false)]
        public bool RangeMinCheck
        {
            get
            {
                return (bool)GetValue(RangeMinCheckProperty);
            }
            set
            {
                SetValue(RangeMinCheckProperty, value);
            }
        }
        public static readonly DependencyProperty RangeMinCheckProperty;

        [Browsable(true), Category("Data"), DefaultValue(false)]
        public bool RangeMaxCheck
        {
            get
            {
                return (bool)GetValue(RangeMaxCheckProperty);
            }
            set
            {
                SetValue(RangeMaxCheckProperty, value);
            }
        }
        public static readonly DependencyProperty RangeMaxCheckProperty;

        [Browsable(true), Category("Data"), DefaultValue(false)]
        public bool EngineeringFormat
        {
            get
            {
                return (bool)GetValue(EngineeringFormatProperty);
            }
            set
            {
                SetValue(EngineeringFormatProperty, value);
            }
        }
        public static readonly DependencyProperty EngineeringFormatProperty;

        [Browsable(true), Category("Data")]
        public EOnDisable OnDisableAction
        {
            get
            {
                return (EOnDisable)GetValue(OnDisableActionProperty);
            }
            set
            {
                SetValue(OnDisableActionProperty, value);
            }
        }
        public static readonly DependencyProperty OnDisableActionProperty;

        [Browsable(true), Category("Data")]
        public bool RememberCorrect
        {
            get
            {
                return (bool)GetValue(RememberCorrectProperty);
            }
            set
            {
                SetValue(RememberCorrectProperty, value);
            }
        }
        public static readonly DependencyProperty RememberCorrectProperty;

        public string CorrectValue
        {
            get
            {
                return (string)GetValue(CorrectValueProperty);
            }
            set
            {
                SetValue(CorrectValueProperty, value);
            }
        }
        public static readonly DependencyProperty CorrectValueProperty;

        [Browsable(true)]
        public double Epsilon
        {
            get
            {
                return (double)GetValue(EpsilonProperty);
            }
            set
            {
                SetValue(EpsilonProperty, value);
            }
        }
        public static readonly DependencyProperty EpsilonProperty;

        [Browsable(true)]
        public string InvalidCharacters
        {
            get
            {
                return (string)GetValue(InvalidCharactersProperty);
            }
            set
            {
                SetValue(InvalidCharactersProperty, value);
            }
        }
        public static readonly DependencyProperty InvalidCharactersProperty;

        /// <summary>
        /// The settings in the Complex category are likewise only forwarded. Splitting an entry
        /// into tokens and counting them against MinTokens and MaxTokens happens in the engine.
        /// </summary>
        [Category("Complex"), Browsable(true)]
        public bool Complex
        {
            get
            {
                return (bool)GetValue(ComplexProperty);
            }
            set
            {
                SetValue(ComplexProperty, value);
            }
        }
        public static readonly DependencyProperty ComplexProperty;

        [Category("Complex"), Browsable(true)]
        public bool ComplexSpaceSeparator
        {
            get
            {
                return (bool)GetValue(ComplexSpaceSeparatorProperty);
            }
            set
            {
                SetValue(ComplexSpaceSeparatorProperty, value);
            }
        }
        public static readonly DependencyProperty ComplexSpaceSeparatorProperty;

        [Category("Complex"), Browsable(true)]
        public bool ComplexUnitOnEnd
        {
            get
            {
                return (bool)GetValue(ComplexUnitOnEndProperty);
            }
            set
            {
                SetValue(ComplexUnitOnEndProperty, value);
            }
        }
        public static readonly DependencyProperty ComplexUnitOnEndProperty;

        [Category("Complex"), Browsable(true), DefaultValue(";")]
        public string ComplexSeparator
        {
            get
            {
                return (string)GetValue(ComplexSeparatorProperty);
            }
            set
            {
                SetValue(ComplexSeparatorProperty, value);
            }
        }
        public static readonly DependencyProperty ComplexSeparatorProperty;

        [Category("Complex"), Browsable(true)]
        public int MaxTokens
        {
            get
            {
                return (int)GetValue(MaxTokensProperty);
            }
            set
            {
                SetValue(MaxTokensProperty, value);
            }
        }
        public static readonly DependencyProperty MaxTokensProperty;

        [Category("Complex"), Browsable(true)]
        public int MinTokens
        {
            get
            {
                return (int)GetValue(MinTokensProperty);
            }
            set
            {
                SetValue(MinTokensProperty, value);
            }
        }
        public static readonly DependencyProperty MinTokensProperty;

        [Category("Complex"), Browsable(true), DefaultValue(false)]
        public bool TokensRangeMinCheck
        {
            get
            {
                return (bool)GetValue(TokensRangeMinCheckProperty);
            }
            set
            {
                SetValue(TokensRangeMinCheckProperty, value);
            }
        }
        public static readonly DependencyProperty TokensRangeMinCheckProperty;

        [Category("Complex"), Browsable(true), DefaultValue(false)]
        public bool TokensRangeMaxCheck
        {
            get
            {
                return (bool)GetValue(TokensRangeMaxCheckProperty);
            }
            set
            {
                SetValue(TokensRangeMaxCheckProperty, value);
            }
        }
        public static readonly DependencyProperty TokensRangeMaxCheckProperty;

        [Browsable(true), Category("Behavior")]
        public bool OriginalTextOnEnter
        {
            get
            {
                return (bool)GetValue(OriginalTextOnEnterProperty);
            }
            set
            {
                SetValue(OriginalTextOnEnterProperty, value);
            }
        }
        public static readonly DependencyProperty OriginalTextOnEnterProperty;

        [Category("Data"), Browsable(true), DefaultValue(false)]
        public bool ListValidation
        {
            get
            {
                return (bool)GetValue(ListValidationProperty);
            }
            set
            {
                SetValue(ListValidationProperty, value);
            }
        }
        public static readonly DependencyProperty ListValidationProperty;

        #endregion

        /// <summary>
        /// Every public value, validation and formatting call forwards to this engine. It is
        /// created in the constructor with this control passed to it, and SetEditControl can
        /// replace it.
        /// </summary>
        internal REXComboEditControlEngine<Brush> EditControlEngine { get; set; }

        public void SetExternalUnitBody(IUnitBody unitBody)
        {
            EditControlEngine.SetExternalUnitBody(unitBody);
        }

        #region Validation functions and events

        /// <summary>
        /// These private events act as single delegate slots. The Set methods below assign rather
        /// than add, so each call replaces the previous validator, and passing null removes it.
        /// </summary>
        private event UserValidation EventUserValidate;
        private event UserValidationComplex EventUserValidateComplex;
        private event UserTextValidation EventUserTextValidate;

        public void SetUserValidation(UserValidation ValidFunction)
        {
            EventUserValidate = ValidFunction;
        }

        public void SetUserValidationComplex(UserValidationComplex ValidFunction)
        {
            EventUserValidateComplex = ValidFunction;
        }

        public void SetUserTextValidation(UserTextValidation ValidFunction)
        {
            EventUserTextValidate = ValidFunction;
        }

        /// <summary>
        /// Called by the engine. The unitObject argument is ignored and this control is passed to
        /// the user's validator instead. With no validator set, every text is accepted.
        /// </summary>
        private bool UserValidateText(string value, IUnitObject unitObject)
        {
            if (EventUserTextValidate != null)
                return EventUserTextValidate(value, this);

            return true;
        }

        /// <summary>
        /// Same pattern for a single number: this control is passed as the unit object, and the
        /// value is accepted when no validator is set.
        /// </summary>
        private bool UserValidateValue(double value, IUnitObject unitObject)
        {
            if (EventUserValidate != null)
                return EventUserValidate(value, this);

            return true;
        }

        /// <summary>
        /// Same pattern for a list of numbers; it returns true when no complex validator is set.
        /// </summary>
        private bool UserValidateComplexValue(List<double> values, IUnitObject unitObject)
        {
            if (EventUserValidateComplex != null)
                return EventUserValidateComplex(values, this);

            return true;
        }

        /// <summary>
        /// Protected wrappers let derived controls validate through the engine. The bool overload's
        /// currentText flag is passed through unchanged.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Runs when items in ComplexDoubleValue are added, removed or replaced. The engine gets a
        /// new List copied from the collection, not the live collection. A change made by the
        /// engine itself arrives with ValueSetProcess already set and is not sent back.
        /// </summary>
        private void ComplexDoubleValue_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ValueSetProcess == true)
                return;
            ValueSetProcess = true;
            EditControlEngine.SetComplexValue(new List<double>(ComplexDoubleValue));
            OnComplexDoubleValueChanged();
            ValueSetProcess = false;
        }
        /// <summary>
        /// Reentrancy guard shared by UpdateEngineValue, ComplexDoubleValue_CollectionChanged and
        /// both engine value handlers. Example: setting DoubleValue to 5 sets the flag; if the
        /// engine raises EventDoubleValueChanged in response, the handler returns at once instead
        /// of writing DoubleValue again.
        /// </summary>
        internal bool ValueSetProcess = false;

        /// <summary>
        /// Every registered property has AffectsRender, so most setting changes lead here. The
        /// TextBoxMode layout is reapplied without restoring text, and Background is pushed to the
        /// child elements so the inner template parts show the same brush.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            TextBoxModeChanged(false);
            RefreshBackground();
        }

        /// <summary>
        /// Copies a changed setting onto the engine property with the same name, found by
        /// reflection. For example, setting RangeMax to 100 assigns 100 to the engine's RangeMax. A
        /// name the engine does not have is skipped.
        /// </summary>
        private static void UpdateEngineProperty(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            REXComboBox control = sender as REXComboBox;
            PropertyInfo info = control.EditControlEngine.GetType().GetProperty(e.Property.Name);
            if (info != null)
            {
                info.SetValue(control.EditControlEngine, e.NewValue, null);
            }
            // Only changes that affect the disabled look repaint the child backgrounds at once.
            // Other changes wait for the next OnRender.
            if ((e.Property == BackgroundDisabledHiddenProperty) || (e.Property == BackgroundDisabledStandardProperty) || (e.Property == System.Windows.Controls.Control.IsEnabledProperty))
            {
                control.RefreshBackground();
            }
        }

        /// <summary>
        /// Pushes DoubleValue or ComplexDoubleValue into the engine. The flag makes the engine's
        /// change events, raised during the push, return without writing back.
        /// </summary>
        private static void UpdateEngineValue(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            REXComboBox control = sender as REXComboBox;
            if (control.ValueSetProcess == true)
                return;
            control.ValueSetProcess = true;
            if (e.NewValue is double)
            {
                // This is the class's own SetValue(double), which forwards to the engine, not
                // DependencyObject.SetValue.
                control.SetValue(Convert.ToDouble(e.NewValue));
                control.OnDoubleValueChanged();
            }
            else if (e.NewValue is ObservableCollection<double>)
            {
                // For a replaced collection, the handler is taken off the old one and attached
                // once to ComplexDoubleValue, which already returns the new collection inside this
                // callback. The new contents are then sent to the engine as a copy. A null
                // collection matches neither branch, so the engine keeps its previous values.
                ObservableCollection<double> obsColl = e.NewValue as ObservableCollection<double>;
                ObservableCollection<double> oldColl = e.OldValue as ObservableCollection<double>;
                if (oldColl != null)
                {
                    oldColl.CollectionChanged -= control.ComplexDoubleValue_CollectionChanged;
                }
                control.UpdateDoubleObserveCollectionHandlers(obsColl);
                control.SetComplexValue(new List<double>(obsColl));
                control.OnComplexDoubleValueChanged();
            }
            control.ValueSetProcess = false;
        }

        /// <summary>
        /// TextBoxMode is forwarded to the engine like any other setting. On a real change, the
        /// layout is rebuilt and the engine is asked to restore its original text.
        /// </summary>
        private static void TextBoxModeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs value)
        {
            UpdateEngineProperty(sender, value);
            REXComboBox control = sender as REXComboBox;
            if (value.NewValue == null)
            {
                return;
            }
            if (value.OldValue != value.NewValue)
            {
                control.TextBoxModeChanged(true);
            }
        }

        /// <summary>
        /// Holds the text element's width from before text box mode set it to 0, so it can be put
        /// back; -1 until first captured.
        /// </summary>
        double _toggleWidth;

        /// <summary>
        /// Works on the applied template's visual tree, so it does nothing until a ToggleButton
        /// exists there. That is one reason OnRender calls it again.
        /// </summary>
        private void TextBoxModeChanged(bool restoreValue)
        {
            // The first ToggleButton found is taken as the drop-down button. Its parent is cast to
            // Grid, and that Grid's third child is taken as the DockPanel holding the text part.
            ToggleButton toggleButton = WPFCommon.FindChild<ToggleButton>(this, "");
            if (toggleButton != null)
            {
                FrameworkElement parent = toggleButton.Parent as FrameworkElement;
                if (parent != null)
                {
                    DockPanel dp = WPFCommon.FindChild<DockPanel>(parent, "");
                    FrameworkElement textElement = null;
                    Grid grid = (Grid)parent;
                    dp = grid.Children[2] as DockPanel;
                    if (dp != null)
                    {
                        // The first FrameworkElement in the DockPanel other than the toggle button
                        // is treated as the text element. Its Width is captured only while
                        // _toggleWidth is at most 0, so a width later set to 0 is never captured.
                        // An automatic Width reads as NaN; NaN fails the <= 0 test afterwards, and
                        // writing it back restores automatic sizing.
                        int cnt = VisualTreeHelper.GetChildrenCount(dp);
                        for (int i = 0; i < cnt; i++)
                        {
                            object o = VisualTreeHelper.GetChild(dp, i);
                            if (o != toggleButton)
                            {
                                textElement = o as FrameworkElement;
                                if (textElement != null)
                                {
                                    if (_toggleWidth <= 0)
                                        _toggleWidth = textElement.Width;
                                    break;
                                }
                            }
                        }
                    }
                    // Text box mode hides the drop-down button and sets the neighbouring element's
                    // width to 0. Normal mode shows the button and restores the captured width.
                    if (TextBoxMode == true)
                    {
                        toggleButton.Visibility = Visibility.Collapsed;
                        if (textElement != null)
                            textElement.Width = 0;
                    }
                    else
                    {
                        toggleButton.Visibility = Visibility.Visible;
                        if (textElement != null)
                            textElement.Width = _toggleWidth;
                    }
                }
            }
            // Only the property-changed path passes true. OnRender passes false, so repainting
            // never resets the text.
            if (restoreValue == true)
            {
                EditControlEngine.RestoreOriginalText();
            }
        }

        private static void TextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as REXComboBox).TextChanged();
        }

        /// <summary>
        /// Coerces every new Text value. Outside edit mode and outside SetText, the string is
        /// handed to the engine and the engine's resulting text is stored instead. Example: bound
        /// or programmatic text appears in the engine's format. While the user edits, or while
        /// SetText writes text, the value passes unchanged, so this never reruns the engine on its
        /// own output.
        /// </summary>
        private static object ForceText(DependencyObject sender, object value)
        {
            REXComboBox control = sender as REXComboBox;
            if ((control.EditControlEngine.IsInEditMode() == false) && (control.SettingText == false))
            {
                // Any SetText call made during the round trip is ignored because freezeTextSet is
                // set. The control is also detached from the engine with SetControl(null) and
                // reattached afterwards.
                control.freezeTextSet = true;
                control.EditControlEngine.RefreshItems();
                control.EditControlEngine.SetControl(null);
                control.SetValue(value.ToString());
                control.freezeTextSet = false;
                // The text and brush are read from the engine before the control is reattached.
                // The selection index read at the same point is written back after reattaching,
                // but only when the properties type is Value.
                string txt = control.EditControlEngine.Text;
                Brush brush = control.EditControlEngine.Background;
                int idx = control.SelectedIndex;
                control.EditControlEngine.SetControl(control);
                if (control.GetPropertiesType() == EComboPropertiesType.Value)
                {
                    control.SelectedIndex = idx;
                }
                // The brush the engine chose becomes the control's background and is pushed to the
                // child elements straight away.
                control.Background = brush;
                control.RefreshBackground();
                // The engine's text, not the incoming value, becomes the stored Text.
                return txt;
            }
            return value;
        }

        /// <summary>
        /// In normal mode the tooltip shows the full text, which may be clipped in the box. While
        /// editing, every text change is passed on to the engine.
        /// </summary>
        internal void TextChanged()
        {
            if (TextBoxMode == false)
            {
                this.ToolTip = _toolTip;
                _toolTip.Content = Text;
            }
            if (EditControlEngine.IsInEditMode() == true)
            {
                EditControlEngine.TextChanged(Text);
                return;
            }
        }

        /// <summary>
        /// The engine is told only after the base class has processed the selection and raised
        /// SelectionChanged.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            EditControlEngine.SelectionChanged();
        }

        /// <summary>
        /// Same notification as OnSelectionChanged, in the shape of a plain event handler.
        /// </summary>
        private void REXComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            EditControlEngine.SelectionChanged();
        }

        /// <summary>
        /// A disabled control hides its tooltip when the mouse leaves.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (!this.IsEnabled)
            {
                _toolTip.Visibility = Visibility.Hidden;
            }
            base.OnMouseLeave(e);
        }

        #region IEditControl implementation

        /// <summary>
        /// The handler is wrapped as a TextCompositionEventHandler, so it runs on TextInput, that
        /// is, on typed characters. A programmatic change of Text does not raise it.
        /// </summary>
        public void AddTextChangedHandler(EventHandler eh)
        {
            this.TextInput += new System.Windows.Input.TextCompositionEventHandler(eh);
        }

        /// <summary>
        /// LostFocus is a routed event, so the handler also runs when focus leaves an inner element
        /// of the template.
        /// </summary>
        public void AddLostFocusHandler(EventHandler eh)
        {
            this.LostFocus += new RoutedEventHandler(eh);
        }

        public void AddEnabledChangedHandler(EventHandler eh)
        {
        }
        #endregion

        /// <summary>
        /// The engine's complex values are copied into the existing ComplexDoubleValue collection
        /// while the flag is set. The CollectionChanged events this raises therefore return early
        /// and are not sent back to the engine.
        /// </summary>
        private void EditControlEngine_EventComplexDoubleValueChanged(List<double> values, object sender)
        {
            if (ValueSetProcess == true)
                return;
            ValueSetProcess = true;
            WPFCommon.UpdateDoubleObserveCollection(EditControlEngine.GetComplexDoubleValue(), ComplexDoubleValue);
            OnComplexDoubleValueChanged();
            ValueSetProcess = false;
        }

        /// <summary>
        /// Removing before adding makes the subscription idempotent, leaving exactly one handler.
        /// When this is called from UpdateEngineValue, ComplexDoubleValue already refers to
        /// obsColl.
        /// </summary>
        internal void UpdateDoubleObserveCollectionHandlers(ObservableCollection<double> obsColl)
        {
            if (ComplexDoubleValue != null)
            {
                ComplexDoubleValue.CollectionChanged -= ComplexDoubleValue_CollectionChanged;
            }
            if (obsColl != null)
            {
                ComplexDoubleValue.CollectionChanged += ComplexDoubleValue_CollectionChanged;
            }
        }

        /// <summary>
        /// The value is read back from the engine with GetValue rather than taken from the event
        /// argument. The flag stops UpdateEngineValue from pushing it into the engine again.
        /// </summary>
        private void EditControlEngine_EventDoubleValueChanged(double value, object sender)
        {
            if (ValueSetProcess == true)
                return;
            ValueSetProcess = true;
            DoubleValue = EditControlEngine.GetValue();
            OnDoubleValueChanged();
            ValueSetProcess = false;
        }

        /// <summary>
        /// Hooks for derived classes, called once DoubleValue or ComplexDoubleValue and the engine
        /// agree, whichever side made the change.
        /// </summary>
        internal virtual void OnDoubleValueChanged()
        {
        }

        internal virtual void OnComplexDoubleValueChanged()
        {
        }

        /// <summary>
        /// Same Enter handling as OnKeyDown, shaped as a KeyDown event handler. It also passes the
        /// key on to base.OnKeyDown.
        /// </summary>
        private void DisplayUnitsControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (this.Text.Length > 0)
                {
                    EditControlEngine.Refresh();
                }
            }
            base.OnKeyDown(e);
        }

        // pri stlaceni klavesy Enter
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter makes the engine refresh only when there is text. With an empty box Enter does
            // nothing extra, and the base class always receives the key.
            if (e.Key == Key.Enter)
            {
                if (this.Text.Length > 0)
                {
                    EditControlEngine.Refresh();
                }
            }
            base.OnKeyDown(e);

        }

        /// <summary>
        /// GotKeyboardFocus and LostKeyboardFocus are routed events, so these overrides also run
        /// when focus enters or leaves the inner editable text box. Edit mode decides whether
        /// ForceText rewrites text and whether TextChanged forwards it.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            EditControlEngine.EndEdit();
            base.OnLostKeyboardFocus(e);
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            EditControlEngine.StartEdit();
            base.OnGotKeyboardFocus(e);
        }

        /// <summary>
        /// These public value, validation and formatting members forward straight to the engine.
        /// GetValue() and SetValue(double) or SetValue(string) are overloads separate from
        /// DependencyObject.GetValue and SetValue, and they do not touch dependency properties
        /// directly.
        /// </summary>
        public double GetValue()
        {
            return EditControlEngine.GetValue();
        }

        public List<double>  GetComplexDoubleValue()
        {
            return EditControlEngine.GetComplexDoubleValue();
        }

        public List<string> GetComplexStringValue()
        {
            return EditControlEngine.GetComplexStringValue();
        }

        public EControlState GetState()
        {
            return EditControlEngine.GetState();
        }

        public String GetFullName()
        {
            return GetFullName(this);
        }

        /// <summary>
        /// The GUID string fixed in the constructor, unique for each instance.
        /// </summary>
        public string GetUniqueName()
        {
            return _guid;
        }

        public string GetLastCorrectValueStr()
        {
            return EditControlEngine.GetLastCorrectValueStr();
        }

        /// <summary>
        /// DoubleValue changes only if the engine raises EventDoubleValueChanged as a result.
        /// </summary>
        public void SetValue(double value)
        {
            EditControlEngine.SetValue(value);
        }

        public void SetValue(string value)
        {
            EditControlEngine.SetValue(value);
        }

        public bool SetComplexValue(string value)
        {
            return EditControlEngine.SetComplexValue(value);
        }

        public void SetComplexValue(List<string> values)
        {
            EditControlEngine.SetComplexValue(values);
        }

        public void SetComplexValue(List<double> values)
        {
            EditControlEngine.SetComplexValue(values);
        }

        public bool ValidateValue(double value)
        {
            return EditControlEngine.ValidateValue(value);
        }

        public bool ValidateValue(string value)
        {
            return EditControlEngine.ValidateValue(value);
        }

        public bool ValidateComplexValue(string value)
        {
            return EditControlEngine.ValidateComplexValue(value);
        }

        public bool ValidateComplexValue(List<string> values)
        {
            return EditControlEngine.ValidateComplexValue(values);
        }

        public bool ValidateComplexValue(List<double> values)
        {
            return EditControlEngine.ValidateComplexValue(values);
        }

        public void RefreshValidationStatus()
        {
            EditControlEngine.RefreshValidationStatus();
        }

        public string ValueFormat(double value)
        {
            return EditControlEngine.ValueFormat(value);
        }

        public string ValueFormat(string value)
        {
            return EditControlEngine.ValueFormat(value);
        }

        public double ValueParse(string value)
        {
            return EditControlEngine.ValueParse(value);
        }

        /// <summary>
        /// ForceText checks GetPropertiesType for Value when deciding whether to keep the selected
        /// index.
        /// </summary>
        public void SetPropertiesType(EComboPropertiesType propertiesType)
        {
            EditControlEngine.SetPropertiesType(propertiesType);
        }

        public EComboPropertiesType GetPropertiesType()
        {
            return EditControlEngine.GetPropertiesType();
        }

        public void RestorePropertiesType()
        {
            EditControlEngine.RestorePropertiesType();
        }

        /// <summary>
        /// Replaces the engine used by every forwarding member. The event handlers and validators
        /// hooked up in the constructor stay on the previous engine.
        /// </summary>
        internal void SetEditControl(REXComboEditControlEngine<Brush> control)
        {
            this.EditControlEngine = control;
        }

        /// <summary>
        /// Two-way binding between a dependency property of this control and the engine property
        /// named propertyName. The empty array means the path has no parameters.
        /// </summary>
        internal void BindDependencyPropertyWithEditBox(DependencyProperty property, string propertyName)
        {
            Binding binding = new Binding();
            binding.Source = this.EditControlEngine;
            binding.Mode = BindingMode.TwoWay;
            binding.Path = new PropertyPath(propertyName, new object[0]);
            this.SetBinding(property, binding);
        }

        #region Register dependency properties

        /// <summary>
        /// The shorter overloads fill in a null callback or default and this control's type as
        /// owner.
        /// </summary>
        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType)
        {
            return RegisterDependencyProperty(propertyName, propertyType, null, null);
        }

        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType, PropertyChangedCallback callBack)
        {
            return RegisterDependencyProperty(propertyName, propertyType, callBack, null);
        }

        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType, PropertyChangedCallback callBack, object defaultValue)
        {
            return RegisterDependencyProperty(propertyName, propertyType, callBack, typeof(REXComboBox), defaultValue);
        }

        internal static DependencyProperty RegisterDependencyProperty(string propertyName, Type propertyType, PropertyChangedCallback callBack, Type objectType, object defaultValue)
        {
            FrameworkPropertyMetadata fmd = new FrameworkPropertyMetadata();
            // AffectsRender on every property registered here is what brings setting changes to
            // OnRender. A null default leaves WPF's type default: 0, false or null.
            fmd.AffectsRender = true;
            if (defaultValue != null)
            {
                fmd.DefaultValue = defaultValue;
            }
            if (callBack != null)
            {
                fmd.PropertyChangedCallback = callBack;
            }
            return DependencyProperty.Register(propertyName, propertyType, objectType, fmd);
        }

        /// <summary>
        /// Variant for an arbitrary owner type, with no default value.
        /// </summary>
        internal static DependencyProperty RegisterDependencyProperty(Type myType, string propertyName, Type propertyType, PropertyChangedCallback callBack)
        {
            FrameworkPropertyMetadata fmd = new FrameworkPropertyMetadata();
            fmd.AffectsRender = true;
            if (callBack != null)
            {
                fmd.PropertyChangedCallback = callBack;
            }
            return DependencyProperty.Register(propertyName, propertyType, myType, fmd);
        }
        #endregion


        #region IUnitObject implementation

        public void Reset()
        {
            EditControlEngine.Reset();
        }

        public void Refresh()
        {
            EditControlEngine.Refresh();
        }

        /// <summary>
        /// Explicit implementations map the interface's Tag and Text onto the control's own
        /// properties; Text is read-only through the interface.
        /// </summary>
        object IUnitObject.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        string IUnitObject.Text
        {
            get
            {
                return this.Text;
            }
        }
        #endregion

        #region Internal members
        /// <summary>
        /// WPFCommon.SetPropertyToAllElements receives BackgroundProperty and this control's
        /// Background, so the child elements take the control's current brush.
        /// </summary>
        private void RefreshBackground()
        {
            WPFCommon.SetPropertyToAllElements(this, System.Windows.Controls.Control.BackgroundProperty, this.Background);
        }

        /// <summary>
        /// Builds a dotted name from this control's Name and then its parent Controls. Example:
        /// "rb" whose Parent is Control "panel" with no parent gives "rb.panel". If the parent is
        /// not a Control, such as a Grid, the walk stops and the result keeps a trailing dot,
        /// "rb.".
        /// </summary>
        private String GetFullName(System.Windows.Controls.Control c)
        {
            string fullname = c.Name;
            if (c.Parent != null)
            {
                fullname += ".";
                System.Windows.Controls.Control parent = c.Parent as System.Windows.Controls.Control;
                if (parent != null)
                {
                    fullname += GetFullName(parent);
                }
            }

            return fullname;
        }

        #endregion

        #region PGDialog supported methods

        /// <summary>
        /// Setting IsEnabled also reaches UpdateEngineProperty through the overridden metadata,
        /// which repaints the child backgrounds.
        /// </summary>
        public void SetEnable(bool enable)
        {
            this.IsEnabled = enable;
        }

        public bool GetEnable()
        {
            return this.IsEnabled;
        }

        /// <summary>
        /// SettingText makes ForceText accept txt unchanged rather than rerun it through the
        /// engine. When ForceText has set freezeTextSet, the call is dropped.
        /// </summary>
        public void SetText(string txt)
        {
            SettingText = true;
            if (freezeTextSet == false)
                Text = txt;
            SettingText = false;
        }

        /// <summary>
        /// True only during SetText; read by ForceText.
        /// </summary>
        bool SettingText = false;

        public string GetText()
        {
            return Text;
        }

        /// <summary>
        /// True only while ForceText hands text to the engine; it makes SetText skip assigning
        /// Text.
        /// </summary>
        bool freezeTextSet = false;

        public void SetBackground(object brush)
        {
            this.Background = (Brush)brush;
        }

        public object GetBackground()
        {
            return Background;
        }

        public int GetSelectedIndex()
        {
            return this.SelectedIndex;
        }

        public void SetSelectedIndex(int index)
        {
            this.SelectedIndex = index;
        }

        /// <summary>
        /// For items that are ContentControls, such as ComboBoxItem, the item's Content is
        /// converted to text; any other item is converted with ToString.
        /// </summary>
        public List<string> GetItems()
        {
            List<string> retList = new List<string>();

            foreach (var item in this.Items)
            {
                if (item is ContentControl cCtrl)
                {
                    retList.Add(cCtrl.Content.ToString());
                }
                else
                {
                    retList.Add(item.ToString());
                }
            }

            return retList;
        }

        /// <summary>
        /// Reports the combo box's IsEditable setting.
        /// </summary>
        public bool Editable()
        {
            return this.IsEditable;
        }
        #endregion
        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        string _guid;
    }
}
