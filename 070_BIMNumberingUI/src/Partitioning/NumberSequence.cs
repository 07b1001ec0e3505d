/*
 * Holds the used numbers of one reinforcement category within a partition, plus the start number
 * the user types to renumber it. SetNumbers fills the summary values from integer ranges and
 * resets the typed start to the lowest used number. Every dependency property change then
 * re-derives IsDirty from the typed value. The IDataErrorInfo indexer checks that value against
 * the schema's allowed range. ReinforcementPartition listens to IsDirtyChanged, and the serializer
 * reads GetNewStartNumberValue to decide whether to shift numbers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.WPFFramework;
using BIM.Numbering.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;

namespace BIM.Numbering.UI.Partitioning
{
    public class NumberSequence : ViewModel, IDataErrorInfo
    {
        public int LowestNumber { get; private set; }
        public int HighestNumber { get; private set; }

        public bool HasNumbers { get; private set; }
        public bool HasGaps { get; private set; }

        public string UsedNumberDetails
        {
            get; private set;
        }

        public static readonly DependencyProperty NewStartNumberProperty =
            DependencyProperty.Register("NewStartNumber", typeof(string), typeof(NumberSequence));

        public string NewStartNumber
        {
            get { return (string)GetValue(NewStartNumberProperty); }
            set { SetValue(NewStartNumberProperty, value); }
        }

        /// <summary>
        /// Null text also fails TryParse and yields -1.
        /// </summary>
        public int GetNewStartNumberValue()
        {
            int number = 0;
            var parsed = int.TryParse(NewStartNumber, out number);
            if (parsed == false)
            {
                //next time validation occurs - validation rule will fail;
                //I don't want to actually throw an exception since this is a
                //valid scenario - i.e. the user just typed something invalid;
                return -1;
            }
            return number;
        }

        /// <summary>
        /// Pass null to mean "no numbers". A non-null but empty collection makes Min throw
        /// InvalidOperationException before HasNumbers is set. The collection is enumerated several
        /// times: for Min, Max, each Count and the loop.
        /// </summary>
        public void SetNumbers(IEnumerable<IntegerRange> usedNumberRanges)
        {
            if (usedNumberRanges != null)
            {
                LowestNumber = usedNumberRanges.Min((x) => { return x.Low; });
                HighestNumber = usedNumberRanges.Max((x) => { return x.High; });
                // This is assigned before HasNumbers. The assignment raises OnPropertyChanged, and
                // because the typed value then equals LowestNumber, the dirty flag comes out false
                // whatever HasNumbers holds.
                NewStartNumber = LowestNumber.ToString();
                HasGaps = usedNumberRanges.Count() > 1;
                HasNumbers = usedNumberRanges.Count() > 0;

                UsedNumberDetails = string.Empty;
                var converter = new NumberPaddingConverter();
                foreach(var range in usedNumberRanges)
                {
                    if (!string.IsNullOrEmpty(UsedNumberDetails))
                        UsedNumberDetails = UsedNumberDetails + ", ";
                    // Ranges appear in enumeration order. With two digits, the ranges 1-5 and 8-10
                    // read "01-05, 08-10".
                    UsedNumberDetails = UsedNumberDetails + string.Format("{0}-{1}", converter.Convert(range.Low, typeof(string), null, null), converter.Convert(range.High, typeof(string), null, null));
                }
            }
            else
            {
                HasNumbers = false;
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateDirtyFlag();
            base.OnPropertyChanged(e);
        }

        private void UpdateDirtyFlag()
        {
            // The sequence is dirty only when it has numbers and the typed start differs from the
            // lowest used number. Unparsable text compares as -1.
            IsDirty = HasNumbers && GetNewStartNumberValue() != LowestNumber;
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { throw new System.NotImplementedException(); }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Only NewStartNumber is checked, and only while the sequence has numbers.
                // Otherwise the field never reports an error.
                if (columnName == NewStartNumberProperty.Name && HasNumbers)
                {
                    var number = GetNewStartNumberValue();
                    if (number < 1 || number > NumberingSchema.MaximumStartingNumber)
                    {
                        result = string.Format(Resources.String_EnterANumberInRange, 1, NumberingSchema.MaximumStartingNumber);
                    }
                }

                return result;
            }
        }

        #endregion
    }
}
