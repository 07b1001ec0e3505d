/*
 * Keeps named int, double and string parameters in memory behind the IFiler interface and tracks
 * which ones were overwritten with a different value. WriteItem is the single write path: it
 * updates _data and, when a key already held a different value, also records the new value in
 * _changedData. GetChanges serializes that change set to a length-prefixed string, and SetChanges
 * parses such a string back through WriteItem. Applying changes to a filer that already holds the
 * keys therefore records them as changes again. UpdateFrom copies or merges another filer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    internal class MemoryFiler : Autodesk.AdvanceSteel.ConstructionTypes.IFiler, IDisposable
    {
        /// <summary>
        /// Holds only overwrites of existing keys; the first write of a key never lands here.
        /// </summary>
        private Dictionary<String, Object> _changedData = new Dictionary<String, Object>();

        //! \brief      Saved parameters with values for debugging/logging/testing. 
        //!             This simulates a version read from .dwg files
        private Dictionary<String, Object> _data = new Dictionary<String, Object>();

        //! \brief      Version number for debugging/logging/testing. This simulates a version read from .dwg files
        private int _nVersion = 0;


        #region IFiler Members

        /// <summary>
        /// An empty filer takes copies of the other's dictionaries, including its change set when
        /// the other is a MemoryFiler. A populated filer merges item by item through WriteItem, so
        /// differing values become changes. The version is copied in both cases.
        /// </summary>
        public void UpdateFrom(Autodesk.AdvanceSteel.ConstructionTypes.IFiler other)
        {
            if (other == null)
            {
                //NOTHING todo
                return;
            }

            if (_data.Count < 1)
            {
                _data = new Dictionary<String, Object>(other.GetItems());
                if (other is MemoryFiler)
                {
                    _changedData = new Dictionary<String, Object>((other as MemoryFiler).GetChangesData());
                }
                else
                {
                    _changedData = new Dictionary<string, object>();
                }
            }
            else
            {
                Dictionary<String, Object> items = other.GetItems();

                foreach (var item in items)
                {
                    WriteItem(item.Value, item.Key);
                }
            }

            _nVersion = other.ReadVersion();
        }

        /// <summary>
        /// Each entry becomes length;type;name=value; with type n, d or s. Example: int 5 under
        /// name W gives length 1+1+1+4 = 7 and the text 7;n;W=5;. The length counts from the first
        /// semicolon through the last and excludes the number itself.
        /// </summary>
        public String GetChanges()
        {
            String res = "";

            foreach (var item in _changedData)
            {
                String n = item.Key;
                Object o = item.Value;
                String type = "";
                String val = "";
                if (o is int)
                {
                    type = "n";
                    val = ((int)o).ToString();
                }
                else if (o is double)
                {
                    type = "d";
                    // At most six decimals are kept, so a round trip through SetChanges drops
                    // finer precision.
                    val = String.Format("{0:0.######}", o);
                }
                else if (o is String)
                {
                    type = "s";
                    val = o as String;
                }
                else
                {
                    SCAssert.Assert(false, "Unknown joint data type");
                }

                int length = n.Length + 1 + val.Length + 4;//semicolons
                res += String.Format("{0};{1};{2}={3};", length, type, n, val);
            }
            return res;
        }

        /// <summary>
        /// Reverses GetChanges. Tracing 7;n;W=5;: delim is 1, type is n, equalPos is 5, the name is
        /// W, the value span runs up to 1+7-1 and gives 5, and i lands on 8, the end. Returns false
        /// for an empty string or on a bad type or span; entries decoded before a failure stay
        /// written. A length prefix that does not parse stops the loop without changing the result.
        /// </summary>
        public bool SetChanges(String strChanges)
        {
            bool res = false;
            int nTotal = strChanges.Length;
            int i = 0;
            while (i < nTotal)
            {
                int delim = strChanges.IndexOf(';', i);
                if (delim > 0)
                {
                    String lenStr = strChanges.Substring(i, delim - i);
                    int len = 0;
                    if (Int32.TryParse(lenStr, out len))
                    {
                        i = delim + 1;
                        int lenBegin = delim;
                        String type = strChanges.Substring(i, 1);
                        i += 2;
                        int equalPos = strChanges.IndexOf('=', i);
                        // The equals sign must fall inside the declared span, measured from the
                        // first semicolon.
                        if (equalPos - lenBegin < len)
                        {
                            res = true;
                            String n = strChanges.Substring(i, equalPos - i);
                            i = equalPos + 1;
                            String val = strChanges.Substring(i, lenBegin + len - i - 1);
                            i = lenBegin + len;

                            if (type.CompareTo("n") == 0)
                            {
                                int value = Int32.Parse(val);
                                WriteItem(value, n);
                            }
                            else if (type.CompareTo("d") == 0)
                            {
                                double value = Double.Parse(val);
                                WriteItem(value, n);
                            }
                            else if (type.CompareTo("s") == 0)
                            {
                                WriteItem(val, n);
                            }
                            else
                            {
                                res = false;
                                SCAssert.Assert(false, "Unknown joint data type");
                                break;
                            }
                        }
                        else
                        {
                            res = false;
                            SCAssert.Assert(false, "Failed to decode joint changes");
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            return res;
        }

        public void ClearChanges()
        {
            _changedData.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; changes made through it bypass change tracking.
        /// </summary>
        public Dictionary<String, Object> GetItems()
        {
            return _data;
        }

        public Dictionary<String, Object> GetChangesData()
        {
            return _changedData;
        }

        public int Length()
        {
            return _data.Count;
        }

        /// <summary>
        /// Returns null for a missing key.
        /// </summary>
        public Object ReadItem(String itemName)
        {
            Object o = null;

            _data.TryGetValue(itemName, out o);

            return o;
        }

        public int ReadVersion()
        {
            return _nVersion;
        }

        /// <summary>
        /// Doubles count as changed when the squared difference exceeds 1e-6, that is, when they
        /// differ by more than 0.001. Going from 2.0 to 2.0005 is not recorded; going from 2.0 to
        /// 2.002 is. Other types compare with Equals. A key that was absent or held null is never
        /// recorded as a change.
        /// </summary>
        public void WriteItem(Object value, String itemName)
        {
            //See if a value with the key already exists
            Object o = ReadItem(itemName);
            if (o != null)
            {
                if (o is double && value is double)
                {
                    double val = (double)o - (double)value;
                    val *= val;
                    if (val > 0.000001)
                    {
                        _changedData[itemName] = value;
                    }
                }
                else if (!(o.Equals(value)))
                {
                    _changedData[itemName] = value;
                }
            }
            //not the most efficient
            _data[itemName] = value;
        }

        public void WriteVersion(int nVersion)
        {
            _nVersion = nVersion;
        }

        #endregion

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Drops both dictionaries, so any later call that touches them throws a
        /// NullReferenceException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                _changedData = null;
                _data = null;
                disposedValue = true;
            }
        }

        ~MemoryFiler()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
