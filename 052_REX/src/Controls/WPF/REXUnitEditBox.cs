/*
 * Gives a unit-aware edit box a database-unit value, as the double DoubleValueBase or the list
 * ComplexDoubleValueBase, and keeps it in step with DoubleValue and ComplexDoubleValue through
 * EditControlEngine, used here without a cast. Writes to a base property flow through
 * UpdateEngineValueBase into the engine and then back out to the matching value. The two change
 * overrides carry the engine's database value the other way. Item edits of the list reach the
 * engine through ComplexDoubleValueBase_CollectionChanged, and both that handler and the callback
 * check and hold the inherited ValueSetProcess flag so neither direction re-enters the other.
 */
using Autodesk.REX.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace REX.Controls.WPF
{
    /// <summary>
    /// Declares no instance fields; its state is the dependency properties below plus whatever
    /// EditControlEngine holds.
    /// </summary>
    public class REXUnitEditBox : REXEditBox
    {
        /// <summary>
        /// The change callback UpdateEngineValueBase serves both: a boxed double takes the
        /// single-value path and an ObservableCollection&lt;double&gt; takes the list path.
        /// </summary>
        public static readonly DependencyProperty DoubleValueBaseProperty;
        public static readonly DependencyProperty ComplexDoubleValueBaseProperty;

        public static readonly DependencyProperty UnitTypeProperty;
        public static readonly DependencyProperty PowerProperty;

        static REXUnitEditBox()
        {
            // Registered through the overload without an owner type and with no change callback;
            // the constructor binds them to the edit box under the same names.
            UnitTypeProperty = RegisterDependencyProperty("UnitType", typeof(EUnitType));
            PowerProperty = RegisterDependencyProperty("Power", typeof(double));

            DoubleValueBaseProperty = RegisterDependencyProperty("DoubleValueBase", typeof(double), UpdateEngineValueBase, typeof(REXUnitEditBox));
            ComplexDoubleValueBaseProperty = RegisterDependencyProperty("ComplexDoubleValueBase", typeof(ObservableCollection<double>), UpdateEngineValueBase, typeof(REXUnitEditBox));
        }

        public REXUnitEditBox() : base()
        {
            BindDependencyPropertyWithEditBox(UnitTypeProperty, "UnitType");
            BindDependencyPropertyWithEditBox(PowerProperty, "Power");

            // Setting the collection calls UpdateEngineValueBase, which may already subscribe the
            // handler; the remove before the add keeps a single subscription, so each item edit
            // reaches the engine once.
            ComplexDoubleValueBase = new ObservableCollection<double>();
            ComplexDoubleValueBase.CollectionChanged -= ComplexDoubleValueBase_CollectionChanged;
            ComplexDoubleValueBase.CollectionChanged += ComplexDoubleValueBase_CollectionChanged;
        }

        /// <summary>
        /// Handles adds, removes and replacements inside the bound list by giving the engine a new
        /// List copy and then refreshing ComplexDoubleValue from the engine.
        /// </summary>
        private void ComplexDoubleValueBase_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Ignored while ValueSetProcess is set, for example while the callback is rewriting
            // values.
            if (!ValueSetProcess)
            {
                ValueSetProcess = true;
                EditControlEngine.SetComplexDataBaseValue(new List<double>(ComplexDoubleValueBase));
                UpdateComplexDoubleValue();
                ValueSetProcess = false;
            }
        }

        /// <summary>
        /// Pushes the engine's database-unit value out to DoubleValueBase; the resulting callback
        /// returns at once if ValueSetProcess is already set.
        /// </summary>
        internal override void OnDoubleValueChanged()
        {
            DoubleValueBase = GetDataBaseValue();
        }

        /// <summary>
        /// Passes the current ComplexDoubleValueBase instance to WPFCommon, so the list is updated
        /// in place and item changes raise CollectionChanged into the handler above, which the flag
        /// can suppress.
        /// </summary>
        internal override void OnComplexDoubleValueChanged()
        {
            WPFCommon.UpdateDoubleObserveCollection(GetComplexDataBaseValue(), ComplexDoubleValueBase);
        }

        internal void UpdateComplexDoubleValue()
        {
            // Same in-place update, but from the engine's complex value into ComplexDoubleValue.
            WPFCommon.UpdateDoubleObserveCollection(GetComplexDoubleValue(), ComplexDoubleValue);
        }

        internal void UpdateDoubleValue()
        {
            // GetValue() here is the parameterless inherited method, not
            // DependencyObject.GetValue.
            DoubleValue = GetValue();
        }

        /// <summary>
        /// Runs after ComplexDoubleValueBase already holds the new list: the handler is taken off
        /// it and, when obsColl is not null, put back on ComplexDoubleValueBase itself, leaving one
        /// subscription on the current list.
        /// </summary>
        internal void UpdateDoubleBaseObserveCollectionHandlers(ObservableCollection<double> obsColl)
        {
            if (ComplexDoubleValueBase != null)
            {
                ComplexDoubleValueBase.CollectionChanged -= ComplexDoubleValueBase_CollectionChanged;
            }

            if (obsColl != null)
            {
                ComplexDoubleValueBase.CollectionChanged += ComplexDoubleValueBase_CollectionChanged;
            }
        }

        /// <summary>
        /// Example: binding DoubleValueBase to 10 stores 10 in the engine as the database value,
        /// then DoubleValue is reread from the engine; assigning a collection holding 1 and 2
        /// detaches the previous list, attaches this one and copies both items into the engine.
        /// </summary>
        private static void UpdateEngineValueBase(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as REXUnitEditBox;

            if (!control.ValueSetProcess)
            {
                // Held for the whole update so changes raised by the writes below do not loop back
                // into this method or the collection handler.
                control.ValueSetProcess = true;
                if (e.NewValue is double)
                {
                    control.SetDataBaseValue(Convert.ToDouble(e.NewValue));
                    control.UpdateDoubleValue();
                }
                else if (e.NewValue is ObservableCollection<double>)
                {
                    ObservableCollection<double> obsValue = e.NewValue as ObservableCollection<double>;
                    // The old list is detached only inside the collection branch, so a null new
                    // value, which fails both is tests, changes nothing here.
                    ObservableCollection<double> oldValue = e.OldValue as ObservableCollection<double>;
                    if (oldValue != null)
                    {
                        oldValue.CollectionChanged -= control.ComplexDoubleValueBase_CollectionChanged;
                    }
                    control.UpdateDoubleBaseObserveCollectionHandlers(obsValue);

                    // The engine receives a copy, so it never holds the bound ObservableCollection
                    // itself.
                    control.SetComplexDataBaseValue(new List<double>(obsValue));
                    control.UpdateComplexDoubleValue();
                }
                control.ValueSetProcess = false;
            }
        }

        public double DoubleValueBase
        {
            get
            {
                return (double)GetValue(DoubleValueBaseProperty);
            }
            set
            {
                SetValue(DoubleValueBaseProperty, value);
            }
        }

        public ObservableCollection<double> ComplexDoubleValueBase
        {
            get
            {
                return (ObservableCollection<double>)GetValue(ComplexDoubleValueBaseProperty);
            }
            set
            {
                SetValue(ComplexDoubleValueBaseProperty, value);
            }
        }

        public EUnitType UnitType
        {
            get
            {
                return (EUnitType)GetValue(UnitTypeProperty);
            }
            set
            {
                SetValue(UnitTypeProperty, value);
            }
        }

        public double Power
        {
            get
            {
                return (double)GetValue(PowerProperty);
            }
            set
            {
                SetValue(PowerProperty, value);
            }
        }

        /// <summary>
        /// set and get the unit engine for this control
        /// </summary>
        public IREXUnits UnitEngine
        {
            // Reads and writes go straight to EditControlEngine; the control keeps no copy of the
            // unit engine.
            get { return EditControlEngine.UnitEngine; }
            set { EditControlEngine.UnitEngine = value; }
        }

        /// <summary>
        /// set value in database unit
        /// </summary>
        /// <param name="value">value</param>
        public void SetDataBaseValue(double value)
        {
            // Engine only: DoubleValue and DoubleValueBase stay as they were until something
            // refreshes them.
            EditControlEngine.SetDataBaseValue(value);
        }

        /// <summary>
        /// set the value in database unit
        /// </summary>
        /// <param name="values">value</param>
        public void SetComplexDataBaseValue(List<double> values)
        {
            // The list is handed to the engine exactly as passed; unlike the collection handler,
            // no copy is made here.
            EditControlEngine.SetComplexDataBaseValue(values);
        }

        /// <summary>
        /// get value in database unit
        /// </summary>
        public double GetDataBaseValue()
        {
            return EditControlEngine.GetDataBaseValue();
        }

        /// <summary>
        /// get the value in database unit
        /// </summary>
        public List<double> GetComplexDataBaseValue()
        {
            return EditControlEngine.GetComplexDataBaseValue();
        }

        /// <summary>
        /// set the allowable max value in database unit
        /// </summary>
        public void SetBaseMaxValue(double value)
        {
            // Limit setters and getters touch only the engine, not the dependency properties.
            EditControlEngine.SetBaseMaxValue(value);
        }

        /// <summary>
        /// set the allowable min value in database unit
        /// </summary>
        public void SetBaseMinValue(double value)
        {
            EditControlEngine.SetBaseMinValue(value);
        }

        /// <summary>
        /// get the allowable max value in database unit
        /// </summary>
        public double GetBaseMaxValue()
        {
            return EditControlEngine.GetBaseMaxValue();
        }

        /// <summary>
        /// get the allowable min value in database unit
        /// </summary>
        public double GetBaseMinValue()
        {
            return EditControlEngine.GetBaseMinValue();
        }


        /// <summary>
        /// set value in interface unit
        /// </summary>
        /// <param name="value">value</param>
        public void SetDataInterfaceValue(double value, REXInterfaceType interfaceType)
        {
            // interfaceType is passed through unchanged, and like the database-unit setters this
            // leaves DoubleValue and DoubleValueBase untouched.
            EditControlEngine.SetDataInterfaceValue(value, interfaceType);
        }

        /// <summary>
        /// set value in interface unit
        /// </summary>
        /// <param name="values">value</param>
        public void SetComplexDataInterfaceValue(List<double> values, REXInterfaceType interfaceType)
        {
            EditControlEngine.SetComplexDataInterfaceValue(values, interfaceType);
        }
        /// <summary>
        /// get value in interface unit
        /// </summary>
        public double GetDataInterfaceValue(REXInterfaceType interfaceType)
        {
            return EditControlEngine.GetDataInterfaceValue(interfaceType);
        }

        /// <summary>
        /// get value in interface unit
        /// </summary>
        public List<double> GetComplexDataInterfaceValue(REXInterfaceType interfaceType)
        {
            return EditControlEngine.GetComplexDataInterfaceValue(interfaceType);
        }

        /// <summary>
        /// set the allowable max value in interface unit
        /// </summary>
        public void SetInterfaceMaxValue(double value, REXInterfaceType interfaceType)
        {
            EditControlEngine.SetInterfaceMaxValue(value, interfaceType);
        }

        /// <summary>
        /// set the allowable min value in interface unit
        /// </summary>
        public void SetInterfaceMinValue(double value, REXInterfaceType interfaceType)
        {
            EditControlEngine.SetInterfaceMinValue(value, interfaceType);
        }

        /// <summary>
        /// get the allowable max value in interface unit
        /// </summary>
        public double GetInterfaceMaxValue(REXInterfaceType interfaceType)
        {
            return EditControlEngine.GetInterfaceMaxValue(interfaceType);
        }

        /// <summary>
        /// get the allowable min value in interface unit
        /// </summary>
        public double GetInterfaceMinValue(REXInterfaceType interfaceType)
        {
            return EditControlEngine.GetInterfaceMinValue(interfaceType);
        }
    }
}
