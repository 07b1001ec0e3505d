/*
 * View model for one named partition, pairing its rebar, fabric and coupler number sequences with
 * an editable name and a close-gaps choice. IsDirty is recomputed whenever a child sequence raises
 * IsDirtyChanged or one of this object's dependency properties changes. It draws on the child
 * flags, the gap choice and the name. NewName edits also update IsNewNameDifferent and are
 * validated through the IDataErrorInfo indexer. Toggling IsClosingGaps raises IsClosingGapsChanged
 * for listeners.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.WPFFramework;
using System;
using System.ComponentModel;
using System.Windows;

namespace BIM.Numbering.UI.Partitioning
{
    public class ReinforcementPartition : ViewModel, IDataErrorInfo
    {
        public static readonly DependencyProperty NewNameProperty =
            DependencyProperty.Register("NewName", typeof(string), typeof(ReinforcementPartition));

        public static readonly DependencyProperty IsNewNameDifferentProperty =
            DependencyProperty.Register("IsNewNameDifferent", typeof(bool), typeof(ReinforcementPartition));

        public static readonly DependencyProperty IsClosingGapsProperty =
            DependencyProperty.Register("IsClosingGaps", typeof(bool), typeof(ReinforcementPartition));

        /// <summary>
        /// The original partition name. The serializer uses it as the old name when applying
        /// renames, shifts and gap removal.
        /// </summary>
        public string Name { get; set; }

        public string NewName
        {
            get { return (string)GetValue(NewNameProperty); }
            set { SetValue(NewNameProperty, value); }
        }

        public bool IsNewNameDifferent
        {
            get { return (bool)GetValue(IsNewNameDifferentProperty); }
            private set { SetValue(IsNewNameDifferentProperty, value); }
        }

        public bool HasGaps
        {
            // Computed on every read from the three sequences, so it raises no change notification
            // of its own.
            get { return Rebar.HasGaps || Fabric.HasGaps || Coupler.HasGaps; }
        }

        public bool IsClosingGaps
        {
            get { return (bool)GetValue(IsClosingGapsProperty); }
            set { SetValue(IsClosingGapsProperty, value); }
        }

        public event EventHandler IsClosingGapsChanged;

        public NumberSequence Rebar { get; private set; }
        public NumberSequence Fabric { get; private set; }
        public NumberSequence Coupler { get; private set; }

        public ReinforcementPartition(string name)
        {
            Name = name;
            // Setting NewName here already runs OnPropertyChanged while the three sequences are
            // still null.
            NewName = name;
            Rebar = new NumberSequence();
            Rebar.IsDirtyChanged += (s, e) => UpdateDirtyFlag();
            Fabric = new NumberSequence();
            Fabric.IsDirtyChanged += (s, e) => UpdateDirtyFlag();
            Coupler = new NumberSequence();
            Coupler.IsDirtyChanged += (s, e) => UpdateDirtyFlag();
        }

        private void UpdateDirtyFlag()
        {
            if(Rebar != null && Fabric != null && Coupler != null)
            {
                // The null checks cover the constructor, where NewName is set before the sequences
                // exist. Any dirty child, a pending gap closure, or a NewName that is not exactly
                // equal to Name marks the partition dirty.
                IsDirty = Rebar.IsDirty || Fabric.IsDirty || Coupler.IsDirty || IsClosingGaps || !Name.Equals(NewName);
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // IsClosingGapsChanged is raised with null event args.
            if (e.Property == IsClosingGapsProperty && e.OldValue != e.NewValue && IsClosingGapsChanged != null)
                IsClosingGapsChanged(this, null);

            if (e.Property == NewNameProperty)
            {
                var name = Name == null ? string.Empty : Name;
                // Leading and trailing spaces are ignored here. With Name "A", a NewName of " A "
                // leaves IsNewNameDifferent false.
                var newName = e.NewValue == null ? string.Empty : e.NewValue.ToString().Trim();
                IsNewNameDifferent = !name.Equals(newName);
            }
            // Runs for every dependency property change, before the base class handles the change.
            UpdateDirtyFlag();
            base.OnPropertyChanged(e);
        }

        #region IDataErrorInfo Members

        public string Error { get { throw new NotImplementedException(); } }
        
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (columnName == NewNameProperty.Name)
                {
                    string resultMessage = null;
                    // The name is trimmed before validation, and the schema's own message is
                    // returned as the error.
                    if (!NumberingSchema.IsValidPartitionName(NewName.Trim(), out resultMessage))
                    {
                        result = resultMessage;
                    }
                }
                return result;
            }
        }
        #endregion
    }
}
