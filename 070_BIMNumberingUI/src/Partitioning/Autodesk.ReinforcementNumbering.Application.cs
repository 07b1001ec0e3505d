/*
 * Converts between comma-separated text and a DataGridLengthList, handing each single item to a
 * shared DataGridLengthConverter so both directions parse and print lengths the same way. It also
 * declares the view-model contract for editing reinforcement partitions and the contract for
 * storing and loading them.
 */
namespace BIM.Numbering.UI.Partitioning
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Controls;
    using Autodesk.Revit.WPFFramework;


    public class DataGridLengthListConverter : TypeConverter
    {
        /// <summary>
        /// One converter instance is reused for every element, in both ConvertFrom and ConvertTo.
        /// </summary>
        private readonly DataGridLengthConverter _dataConverter = new DataGridLengthConverter();

        #region Public methods.
        public override bool CanConvertFrom(ITypeDescriptorContext typeDescriptorContext, Type sourceType)
        {
            // Only the string type has TypeCode.String, so any other source type is left to the
            // base class.
            return Type.GetTypeCode(sourceType) == TypeCode.String || base.CanConvertFrom(typeDescriptorContext, sourceType);
        }
        
        public override bool CanConvertTo(ITypeDescriptorContext typeDescriptorContext, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(typeDescriptorContext, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object value)
        {
            var lengthCollectionString = value as string;
            if (lengthCollectionString == null)
                return base.ConvertFrom(typeDescriptorContext, cultureInfo, value);

            var result = new DataGridLengthList();
            // Split keeps empty pieces, so "Auto,,2*" passes an empty middle piece to the element
            // converter unchanged. A string such as "Auto,2*,100" yields three items in that
            // order.
            foreach (var lengthString in lengthCollectionString.Split(new[] { ',' }))
                result.Add((DataGridLength)this._dataConverter.ConvertFromString(typeDescriptorContext, cultureInfo, lengthString));
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object value, Type destinationType)
        {
            var lengthList = value as DataGridLengthList;
            // Inputs that are not lists, and targets other than string, fall through to the base
            // conversion.
            if (lengthList == null || destinationType != typeof(string))
                return base.ConvertTo(typeDescriptorContext, cultureInfo, value, destinationType);
            // This mirrors ConvertFrom: a list holding Auto and 2* becomes "Auto,2*".
            return String.Join(",", lengthList.Select(data => _dataConverter.ConvertToString(typeDescriptorContext, cultureInfo, data)).ToArray());
        }
        #endregion
    }

    public interface IReinfPartitionsViewModel : IViewModel
    {
        ObservableCollection<ReinforcementPartition> Partitions { get; }
        int NewMinimumNumberOfDigits { get; set; }

        void Load();
        bool Save();

        System.Windows.Input.ICommand ClearSearchStringCommand { get; }
        string SearchFilter { get; set; }
        bool HasGaps { get; }
        bool? IsClosingAllGaps { get; set; }
    }

    public interface IReinforcementPartitionSerializer
    {
        void SerializePartitions(IEnumerable<ReinforcementPartition> partitions);
        IEnumerable<ReinforcementPartition> DeserializePartitions();
    }
}
