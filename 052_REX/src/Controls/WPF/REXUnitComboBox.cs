/*
 * Keeps a unit-aware combo box's database-unit value, held in DoubleValueBase or the
 * ComplexDoubleValueBase list, in step with DoubleValue and ComplexDoubleValue through the edit
 * control engine. Setting a base property runs UpdateEngineValueBase, which writes the engine's
 * database value and then refreshes the matching value from it. The OnDoubleValueChanged and
 * OnComplexDoubleValueChanged overrides copy the engine's database value back the other way. The
 * inherited ValueSetProcess flag is shared by that callback and the collection handler, and keeps
 * one direction from re-entering the other.
 */
using Autodesk.REX.Framework;
using REX.Controls.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace REX.Controls.WPF
{
    /// <summary>
    /// Each engine call casts EditControlEngine to REXEditControlEngine&lt;Brush&gt;, so the engine
    /// must be of that type or the call throws InvalidCastException.
    /// </summary>
    public class REXUnitComboBox : REXComboBox
    {
        /// <summary>
        /// Both share UpdateEngineValueBase, which tells a single value from a list by the runtime
        /// type of the new value.
        /// </summary>
        public static readonly DependencyProperty DoubleValueBaseProperty;
        public static readonly DependencyProperty ComplexDoubleValueBaseProperty;

        /// <summary>
        /// These have no change callback; the constructor hands both to
        /// BindDependencyPropertyWithEditBox under their own names.
        /// </summary>
        public static readonly DependencyProperty UnitTypeProperty;
        public static readonly DependencyProperty PowerProperty;

        static REXUnitComboBox()
        {
            UnitTypeProperty = RegisterDependencyProperty(typeof(REXUnitComboBox), "UnitType", typeof(EUnitType));
            PowerProperty = RegisterDependencyProperty(typeof(REXUnitComboBox), "Power", typeof(double));

            DoubleValueBaseProperty = RegisterDependencyProperty("DoubleValueBase", typeof(double), UpdateEngineValueBase, typeof(REXUnitComboBox));
            ComplexDoubleValueBaseProperty = RegisterDependencyProperty("ComplexDoubleValueBase", typeof(ObservableCollection<double>), UpdateEngineValueBase, typeof(REXUnitComboBox));
        }

        public REXUnitComboBox() : base()
        {
            BindDependencyPropertyWithEditBox(UnitTypeProperty, "UnitType");
            BindDependencyPropertyWithEditBox(PowerProperty, "Power");

            // Assigning the collection runs the property callback, which may already attach the
            // handler; removing before adding leaves exactly one subscription, so one edit is not
            // pushed to the engine twice.
            ComplexDoubleValueBase = new ObservableCollection<double>();
            ComplexDoubleValueBase.CollectionChanged -= ComplexDoubleValueBase_CollectionChanged;
            ComplexDoubleValueBase.CollectionChanged += ComplexDoubleValueBase_CollectionChanged;
        }

        /// <summary>
        /// Runs on in-place edits of ComplexDoubleValueBase; the engine is given a fresh list copy
        /// rather than the observable collection, and ComplexDoubleValue is refreshed afterwards.
        /// </summary>
        private void ComplexDoubleValueBase_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!ValueSetProcess)
            {
                ValueSetProcess = true;
                ((REXEditControlEngine<Brush>)EditControlEngine).SetComplexDataBaseValue(new List<double>(ComplexDoubleValueBase));
                UpdateComplexDoubleValue();
                ValueSetProcess = false;
            }
        }

        /// <summary>
        /// Copies the engine's database-unit value into DoubleValueBase; the assignment goes
        /// through UpdateEngineValueBase, which does nothing while ValueSetProcess is set.
        /// </summary>
        internal override void OnDoubleValueChanged()
        {
            DoubleValueBase = GetDataBaseValue();
        }

        /// <summary>
        /// The existing ComplexDoubleValueBase instance is passed to WPFCommon, so its items are
        /// updated and outside code keeps the same collection object.
        /// </summary>
        internal override void OnComplexDoubleValueChanged()
        {
            WPFCommon.UpdateDoubleObserveCollection(GetComplexDataBaseValue(), ComplexDoubleValueBase);
        }

        internal void UpdateComplexDoubleValue()
        {
            WPFCommon.UpdateDoubleObserveCollection(GetComplexDoubleValue(), ComplexDoubleValue);
        }

        /// <summary>
        /// Uses the control's parameterless GetValue(), not the DependencyObject GetValue overload
        /// that the property getters call.
        /// </summary>
        internal void UpdateDoubleValue()
        {
            DoubleValue = GetValue();
        }

        /// <summary>
        /// Called from the callback after ComplexDoubleValueBase already holds the new collection,
        /// so removing and then re-adding the handler leaves one subscription on it; obsColl only
        /// decides whether to re-add, and the handler goes on ComplexDoubleValueBase, not on
        /// obsColl.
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
        /// Example: setting DoubleValueBase to 2.5 boxes a double, so the engine stores 2.5 as its
        /// database value and DoubleValue is then read back from the engine; a new collection
        /// instead has its items copied into the engine.
        /// </summary>
        private static void UpdateEngineValueBase(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as REXUnitComboBox;

            // The flag stays set until the end, so property changes raised by the writes below
            // cannot re-enter this callback or the collection handler.
            if (!control.ValueSetProcess)
            {
                control.ValueSetProcess = true;
                // The old collection is detached before the type checks, so even a null
                // replacement stops its edits from reaching this control.
                ObservableCollection<double> oldObsValue = e.OldValue as ObservableCollection<double>;
                if (oldObsValue != null)
                {
                    oldObsValue.CollectionChanged -= control.ComplexDoubleValueBase_CollectionChanged;
                }
                if (e.NewValue is double)
                {
                    control.SetDataBaseValue(Convert.ToDouble(e.NewValue));
                    control.UpdateDoubleValue();
                }
                else if (e.NewValue is ObservableCollection<double>)
                {
                    // Only non-null collections get here, since the is test fails on null; a null
                    // value therefore leaves the engine unchanged.
                    ObservableCollection<double> obsValue = e.NewValue as ObservableCollection<double>;
                    control.UpdateDoubleBaseObserveCollectionHandlers(obsValue);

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

        public IREXUnits UnitEngine
        {
            get { return ((REXEditControlEngine<Brush>)EditControlEngine).UnitEngine; }
            set { ((REXEditControlEngine<Brush>)EditControlEngine).UnitEngine = value; }
        }

        /// <summary>
        /// Writes to the engine only; unlike setting DoubleValueBase, it does not refresh
        /// DoubleValue or DoubleValueBase.
        /// </summary>
        public void SetDataBaseValue(double value)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetDataBaseValue(value);
        }

        public void SetComplexDataBaseValue(List<double> values)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetComplexDataBaseValue(values);
        }

        public double GetDataBaseValue()
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetDataBaseValue();
        }

        public List<double> GetComplexDataBaseValue()
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetComplexDataBaseValue();
        }

        /// <summary>
        /// Limits go straight to the engine in database units.
        /// </summary>
        public void SetBaseMaxValue(double value)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetBaseMaxValue(value);
        }

        public void SetBaseMinValue(double value)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetBaseMinValue(value);
        }

        public double GetBaseMaxValue()
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetBaseMaxValue();
        }

        public double GetBaseMinValue()
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetBaseMinValue();
        }

        /// <summary>
        /// These are the interface-unit counterparts of the database-unit methods; interfaceType is
        /// passed to the engine unchanged.
        /// </summary>
        public void SetDataInterfaceValue(double value, REXInterfaceType interfaceType)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetDataInterfaceValue(value, interfaceType);
        }

        public void SetComplexDataInterfaceValue(List<double> values, REXInterfaceType interfaceType)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetComplexDataInterfaceValue(values, interfaceType);
        }

        public double GetDataInterfaceValue(REXInterfaceType interfaceType)
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetDataInterfaceValue(interfaceType);
        }

        public List<double> GetComplexDataInterfaceValue(REXInterfaceType interfaceType)
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetComplexDataInterfaceValue(interfaceType);
        }

        public void SetInterfaceMaxValue(double value, REXInterfaceType interfaceType)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetInterfaceMaxValue(value, interfaceType);
        }

        public void SetInterfaceMinValue(double value, REXInterfaceType interfaceType)
        {
            ((REXEditControlEngine<Brush>)EditControlEngine).SetInterfaceMinValue(value, interfaceType);
        }

        public double GetInterfaceMaxValue(REXInterfaceType interfaceType)
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetInterfaceMaxValue(interfaceType);
        }

        public double GetInterfaceMinValue(REXInterfaceType interfaceType)
        {
            return ((REXEditControlEngine<Brush>)EditControlEngine).GetInterfaceMinValue(interfaceType);
        }
    }
}
