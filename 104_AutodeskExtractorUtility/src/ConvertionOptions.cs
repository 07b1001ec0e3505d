/*
 * Holds the options for one extraction run and turns them to and from text by reflecting over
 * every public instance field and every writable public property. ToString("C") writes each
 * non-null member as -name="value". ParseCommandLineArguments turns such arguments back into a
 * name-to-text dictionary, and BuildFrom converts each entry to the member's type on a fresh
 * instance. ToString("N") gives a sorted, one-per-line dump for logging, and it leaves out members
 * marked Sensitive. A member only takes part in this text round trip if it is a string, int, bool
 * or enum and, for properties, has a setter.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Conversion options.
    /// </summary>
    public class ConvertionOptions
    {
        /// <summary>
        /// Initializes a new instance of the ConvertionOptions class.
        /// </summary>
        public ConvertionOptions()
        {
            // bubbleid and taskid start as empty strings, not null, so they are still written by
            // ToCommandLineArgumentsString, which drops only null members.
            dwfx = svf = postPropDb = true;
            gardeniaModelData = false;
            isCloudModel = false;
            RevitExtractorProcessId = 0;
            bubbleid = taskid = "";
            RCEPath = null;
            LogPath = DEFAULT_LOG_PATH;
            CredentialKey = null;
            CredentialSecret = null;
        }

        /// <summary>
        /// Copies through reflection with the same member filter the serializers use, so any public
        /// field or writable property added later is copied as well; the read-only propDb is
        /// skipped and simply follows the copied dwfx and svf.
        /// </summary>
        public ConvertionOptions(ConvertionOptions options)
        {
            // Copy all Fields & Properties
            foreach (FieldInfo fi in typeof(ConvertionOptions).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Field initializers such as rvtLanguageWhenSaved run before this body, and this
                // assignment then overwrites them with the source's values.
                fi.SetValue(this, fi.GetValue(options));
            }
            foreach (PropertyInfo pi in typeof(ConvertionOptions).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (pi.CanWrite)
                {
                    pi.SetValue(this, pi.GetValue(options, null), null);
                }
            }
        }

        public static readonly int DEFAULT_SVF_GEOMETRYPACK_SIZE = 65535;
        public static readonly bool DEFAULT_EXPORTINSTANCEOF = false;
        public static readonly string DEFAULT_RASTERQUALITYTYPE2D = "Presentation";
        public static readonly string DEFAULT_LOG_PATH = @"C:\Log\rvt";

        public static readonly string IPC_PIPE_TEMPLATE = "Main_Process_to_Client_{0}_Pipe";
        /// <summary>
        /// Do not change name of this field since the named pipe use this name.
        /// If change this field, both Exractor and Client need change code.
        /// Check ParseCommandLineArguments, SetValue methods too.
        /// </summary>
        public string outdir;
        public string outdirRoot;
        public string indexJsonFile;
        public string bubbleid;
        public string taskid;
        public bool dwfx;
        public bool isCloudModel;
        public bool svf;
        public bool postPropDb;
        public bool gardeniaModelData;
        public int svfGeometryPackSize;
        public bool exportInstanceofAttribute;
        public string rasterImageType;
        public string TempRoot;

        /// <summary>
        /// Looks up the log4net logger on each access; the only user shown is the warning in
        /// BuildFrom.
        /// </summary>
        private static ILog Log { get { return LogManager.GetLogger(typeof(ConvertionOptions)); } }

        public string OriginalRvtPath { get; set; } // The local file path of the original Rvt
        public string RvtPath { get; set; } // If original Rvt is a Cmp then this is path to the decompressed Rvt; if original Rvt is not a Cmp then both paths are same
        public string rvtLanguageWhenSaved = "English_USA"; // The system language when save the Rvt file.
        public int fileSavedVersion = -1; // The file version when rvt is saved
        public string JournalPath { get; set; }

        public bool propDb
        {
            get
            {
                // Derived and not writable, so it never appears in either text form and cannot be
                // set from the command line.
                return dwfx || svf;
            }
        }

        public int ProcessNum { get; set; }

        public int RevitExtractorProcessId { get; set; }

        public int ClientType { get; set; }

        public string DocGUID { get; set; }

        public string RCEPath { get; set; }
        public string LogPath { get; set; }
        public EnvironmentCode CurrentEnv { get; set; }

        /// <summary>
        /// Sensitive is checked only by ToNameValuePairsString, so these values are still written
        /// into the "C" command-line text.
        /// </summary>
        [Sensitive]
        public string CredentialKey { get; set; }

        [Sensitive]
        public string CredentialSecret { get; set; }

        /// <summary>
        /// Generate text from this instance. This text will be supplied as command line for RevitExtractor.
        /// </summary>
        /// <returns>OOption values represented as command line arguments.</returns>
        public override string ToString()
        {
            return ToString("C"); // C for CommandLineArguments
        }

        /// <summary>
        /// Generate text from this instance. This text will be supplied as command line for RevitExtractor.
        /// </summary>
        /// <param name="format">Format code. "C" for command line arguments, "N" for name value pairs; any other value throws.</param>
        /// <returns>Option values represented as command line arguments.</returns>
        public string ToString(string format)
        {
            if (format == "C")
            {
                return ToCommandLineArgumentsString();
            }
            else if (format == "N")
            {
                return ToNameValuePairsString();
            }
            else
            {
                throw new ArgumentOutOfRangeException("format");
            }
        }

        private object EscapeValue(object value)
        {
            // Doubles a trailing backslash so the closing quote added by the caller is not read as
            // an escaped quote when Windows splits the command line; e.g. C:\out\ is written as
            // -outdir="C:\out\\" and arrives as -outdir=C:\out\.
            if (value is string strVal && strVal.EndsWith("\\", StringComparison.Ordinal))
            {
                value = value + @"\";
            }
            return value;
        }

        private string ToCommandLineArgumentsString()
        {
            List<string> sb = new List<string>();
            foreach (FieldInfo info in typeof(ConvertionOptions).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = info.GetValue(this);
                // Null members are left out entirely, so the receiving BuildFrom keeps that
                // member's constructor default, such as RCEPath staying null.
                if (value != null)
                {
                    sb.Add(string.Format("-{0}=\"{1}\"", info.Name, EscapeValue(value)));
                }
            }

            foreach (PropertyInfo info in typeof(ConvertionOptions).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // This uses the same CanWrite filter as BuildFrom, so every property written here
                // can be set again on the other side.
                if (info.CanWrite)
                {
                    var value = info.GetValue(this, null);
                    if (value != null)
                    {
                        sb.Add(string.Format("-{0}=\"{1}\"", info.Name, EscapeValue(value)));
                    }
                }
            }

            return string.Join(" ", sb);
        }

        private string ToNameValuePairsString()
        {
            Dictionary<string, string> nvpPairs = new Dictionary<string, string>();
            foreach (FieldInfo info in typeof(ConvertionOptions).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Sensitive members are dropped before their value is read, so no text for them
                // ever reaches the log output.
                if (info.IsDefined(typeof(SensitiveAttribute)))
                {
                    continue;
                }
                var value = info.GetValue(this);
                // Empty and null values are given the distinct markers "(empty)" and "(null)" so
                // that neither appears as a blank entry.
                if (value != null && value.ToString() != string.Empty)
                {
                    nvpPairs[info.Name] = value.ToString();
                }
                else if (value != null)
                {
                    nvpPairs[info.Name] = "(empty)";
                }
                else
                {
                    nvpPairs[info.Name] = "(null)";
                }
            }

            foreach (PropertyInfo info in typeof(ConvertionOptions).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.IsDefined(typeof(SensitiveAttribute)))
                {
                    continue;
                }
                if (info.CanWrite)
                {
                    var value = info.GetValue(this, null);
                    if (value != null && value.ToString() != string.Empty)
                    {
                        nvpPairs[info.Name] = value.ToString();
                    }
                    else if (value != null)
                    {
                        nvpPairs[info.Name] = "(empty)";
                    }
                    else
                    {
                        nvpPairs[info.Name] = "(null)";
                    }
                }
            }

            // Sorting by member name keeps the output order stable, whatever order reflection
            // returns the members in.
            return string.Join("\n", nvpPairs.OrderBy(kv => kv.Key).Select(kv => string.Format("{0} = {1}", kv.Key, kv.Value)));
        }

        public static Dictionary<string, string> ParseCommandLineArguments(string[] args)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            // Splits on a leading -, -- or /, and on = or :. A leading match yields an empty first
            // item, so "-svf=false" splits into "", "svf" and "false".
            Regex splitter = new Regex(@"^-{1,2}|^/|=|:",
                                        RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Removes one optional quote at each end; e.g. "\"abc\"" becomes abc and 'abc' becomes
            // abc.
            Regex remover = new Regex(@"^['""]?(.*?)['""]?$",
                                        RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string key = null;
            string[] items;

            foreach (string txt in args)
            {
                // A count of 3 allows at most two splits, so separators inside the value survive;
                // e.g. -outdir=C:\x gives "", "outdir" and "C:\x".
                items = splitter.Split(txt, 3);

                switch (items.Length)
                {
                    // A lone item with no pending key is ignored. If the key was already seen, the
                    // value is dropped, so the first occurrence of a key wins.
                    case 1:
                        // Found a value (for the last key) or a boolean flag
                        if (key == null)
                        {
                            continue;
                        }
                        if (!ret.ContainsKey(key))
                        {
                            items[0] = remover.Replace(items[0], "$1");

                            ret.Add(key, items[0]);
                        }
                        key = null;
                        break;
                    // Before the new key replaces a pending one, the pending key had no value and
                    // is recorded as "true", so "-dwfx -svf" sets both to true.
                    case 2:
                        // found a key (maybe the last one) with no = or :, no value
                        if (key != null && (!ret.ContainsKey(key)))
                        {
                            ret.Add(key, "true"); // true for no value
                        }

                        key = items[1];
                        break;
                    // A value given with = or : is stored at once, and key is cleared so the next
                    // bare item is not taken as this key's value. An argument -bubbleid= yields an
                    // empty string.
                    case 3:
                        // found full = style
                        if (key != null && (!ret.ContainsKey(key)))
                        {
                            ret.Add(key, "true"); // true for no value
                        }

                        key = items[1];
                        if (!ret.ContainsKey(key))
                        {
                            items[2] = remover.Replace(items[2], "$1");

                            ret.Add(key, items[2]);
                        }
                        key = null;

                        break;
                    default:
                        break;
                }
            }

            // Check to see if the last key was pushed into the bool only args
            if (key != null && (!ret.ContainsKey(key)))
            {
                ret.Add(key, "true"); // true for no value
            }

            return ret;
        }

        public static ConvertionOptions BuildFrom(string[] args)
        {
            var dict = ParseCommandLineArguments(args);
            // With no recognized arguments this returns null rather than an instance holding only
            // defaults; callers must handle null.
            if (dict == null || dict.Count == 0)
            {
                return null;
            }

            var optType = typeof(ConvertionOptions);

            var fldDict = optType.GetFields(BindingFlags.Public | BindingFlags.Instance).ToDictionary(fld => fld.Name);
            // propDb has no setter, so it is filtered out here and is never a target.
            var propDict = optType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(prp => prp.CanWrite).ToDictionary(prp => prp.Name);

            var opt = new ConvertionOptions();

            foreach (var pair in dict)
            {
                // Each pair fails on its own: unknown names are skipped silently, and a conversion
                // error is logged while the member keeps its constructor default.
                try
                {
                    if (fldDict.ContainsKey(pair.Key))
                    {
                        SetValue(opt, fldDict[pair.Key], pair.Value);
                    }
                    if (propDict.ContainsKey(pair.Key))
                    {
                        SetValue(opt, propDict[pair.Key], pair.Value);
                    }
                }
                catch (Exception ex)
                {
                    Log.Warn("Cannot set ConvertionOptions field or property value (" + pair.Key + " = " + pair.Value + ")", ex);
                }
            }

            return opt;
        }

        private static void SetValue(ConvertionOptions options, PropertyInfo propertyInfo, string value)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo");
            }
            if (!propertyInfo.CanWrite)
            {
                throw new InvalidOperationException();
            }

            // Names and values are matched case-sensitively by name, but bool.Parse takes "true"
            // or "True". int.Parse uses the current culture, and Enum.Parse takes a member name
            // with matching case or a number.
            Type vType = propertyInfo.PropertyType;
            if (vType == typeof(string))
            {
                propertyInfo.SetValue(options, value, null);
            }
            else if (vType == typeof(int))
            {
                propertyInfo.SetValue(options, int.Parse(value), null);
            }
            else if (vType == typeof(bool))
            {
                propertyInfo.SetValue(options, bool.Parse(value), null);
            }
            else if (vType.IsEnum)
            {
                propertyInfo.SetValue(options, Enum.Parse(vType, value), null);
            }
            else
            {
                throw new NotSupportedException(string.Format("Not supported property type {0} for ConvertionOptions", vType.Name));
            }
        }

        private static void SetValue(ConvertionOptions options, FieldInfo fieldInfo, string value)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (fieldInfo == null)
            {
                throw new ArgumentNullException("fieldInfo");
            }

            // Uses the same type dispatch as the property overload, so a field and a property of
            // the same type accept the same text.
            Type vType = fieldInfo.FieldType;
            if (vType == typeof(string))
            {
                fieldInfo.SetValue(options, value);
            }
            else if (vType == typeof(int))
            {
                fieldInfo.SetValue(options, int.Parse(value));
            }
            else if (vType == typeof(bool))
            {
                fieldInfo.SetValue(options, bool.Parse(value));
            }
            else if (vType.IsEnum)
            {
                fieldInfo.SetValue(options, Enum.Parse(vType, value));
            }
            else
            {
                throw new NotSupportedException(string.Format("Not supported field type {0} for ConvertionOptions", vType.Name));
            }
        }
    }
}
