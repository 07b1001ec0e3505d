// Stands in for WPF's WindowsBase (System.Windows.DependencyObject, DependencyProperty, PropertyMetadata,
// DependencyPropertyChangedEventArgs, Threading.DispatcherObject) under Mono, for tests only. Mono's own
// WindowsBase keeps dependency property values but gives null (not the type's default) for a value never
// set and never calls OnPropertyChanged, so view models built on dependency properties can't run there.
// This one does what WPF does for them: a value never set is the metadata's default (else the type's
// default), and setting a different value calls OnPropertyChanged, which calls the metadata's callback.
// Mono prefers a WindowsBase.dll in the application folder to its own, so a test copies this one there.
using System;
using System.Collections.Generic;

namespace System.Windows.Threading
{
    public partial class DispatcherObject
    {
    }
}

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        public PropertyMetadata() { }
        public PropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) { PropertyChangedCallback = propertyChangedCallback; }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        public object DefaultValue { get; set; }
        public PropertyChangedCallback PropertyChangedCallback { get; set; }
    }

    public sealed class DependencyProperty
    {
        public static readonly object UnsetValue = new object();
        private static readonly HashSet<string> s_registered = new HashSet<string>();

        private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
        {
            Name = name;
            PropertyType = propertyType;
            OwnerType = ownerType;
            DefaultMetadata = metadata;
        }

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }
        public PropertyMetadata DefaultMetadata { get; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType) => Register(name, propertyType, ownerType, null);

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            lock (s_registered)
            {
                if (!s_registered.Add(ownerType.FullName + "." + name))
                    throw new ArgumentException("'" + name + "' property was already registered by '" + ownerType.Name + "'.");
            }
            PropertyMetadata metadata = typeMetadata ?? new PropertyMetadata();
            if (metadata.DefaultValue == null && propertyType.IsValueType && Nullable.GetUnderlyingType(propertyType) == null)
                metadata.DefaultValue = Activator.CreateInstance(propertyType);
            return new DependencyProperty(name, propertyType, ownerType, metadata);
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
            => Register(name, propertyType, ownerType, defaultMetadata);

        public override string ToString() => Name;
    }

    public struct DependencyPropertyChangedEventArgs
    {
        public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DependencyProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class DependencyObject : Threading.DispatcherObject
    {
        private readonly Dictionary<DependencyProperty, object> m_values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
            => m_values.TryGetValue(dp, out object value) ? value : dp.DefaultMetadata.DefaultValue;

        public void SetValue(DependencyProperty dp, object value)
        {
            if (value != null && !dp.PropertyType.IsInstanceOfType(value))
                throw new ArgumentException("'" + value + "' is not a valid value for property '" + dp.Name + "'.");
            object old = GetValue(dp);
            m_values[dp] = value;
            if (!Equals(old, value)) OnPropertyChanged(new DependencyPropertyChangedEventArgs(dp, old, value));
        }

        public void ClearValue(DependencyProperty dp)
        {
            object old = GetValue(dp);
            m_values.Remove(dp);
            object now = GetValue(dp);
            if (!Equals(old, now)) OnPropertyChanged(new DependencyPropertyChangedEventArgs(dp, old, now));
        }

        protected virtual void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            e.Property.DefaultMetadata.PropertyChangedCallback?.Invoke(this, e);
        }
    }
}
