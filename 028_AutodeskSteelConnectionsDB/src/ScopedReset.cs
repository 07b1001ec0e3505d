/*
 * Temporarily replaces a value through a setter and restores the earlier value on Dispose, so a
 * using block undoes the change even if an exception escapes.
 */
using System;
namespace Autodesk.SteelConnectionsDB
{
    internal class ScopedReset<T>: IDisposable
    {
        private T _originalValue;
        private Action<T> _setter;

        public ScopedReset(Func<T> getter, Action<T> setter, T newValue)
        {
            // The current value is read before the new one is applied, so Dispose restores the
            // state from before construction.
            _originalValue = getter();
            setter(newValue);
            _setter = setter;
        }

        public ScopedReset(T originalValue, Action<T> setter, T newValue)
        {
            _originalValue = originalValue;
            setter(newValue);
            _setter = setter;
        }

        public void Dispose()
        {
            _setter(_originalValue);
        }

    }
}
