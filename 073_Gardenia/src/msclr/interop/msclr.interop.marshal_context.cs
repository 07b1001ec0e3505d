/*
 * Collects objects created during marshaling in _clean_up_list and disposes them together when the
 * context is disposed. Entries that do not implement IDisposable are kept in the list but skipped
 * during clean-up.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        private void CleanUp()
        {
            // Walks the list from first to last, so entries are disposed in the order they were
            // added. An empty list does nothing.
            var enumerator = _clean_up_list.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    var disposable = enumerator.Current as IDisposable;
                    disposable?.Dispose();
                }
                while (enumerator.MoveNext());
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Clean-up runs only when disposing is true.
            if (disposing)
                CleanUp();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
