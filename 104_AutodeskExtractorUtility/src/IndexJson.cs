using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Read-only view over a job description in JSON; every query resolves a path under the root
    /// and falls back to a fixed default when that path is absent.
    /// </summary>
    public class IndexJson
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly Dictionary<EnvironmentCode, string[]> LineageUrnPrefixMap = new Dictionary<EnvironmentCode, string[]>();

        static IndexJson()
        {
            // Each environment accepts two lineage prefixes; GetModelId returns null for any
            // lineage whose prefix is not listed here.
            LineageUrnPrefixMap[EnvironmentCode.Stg] = new string[] { "urn:jalranix.wipstg:dm.lineage", "urn:jalranix.wipbimemeastg:dm.lineage" };
            LineageUrnPrefixMap[EnvironmentCode.Prod] = new string[] { "urn:jalranix.wipprod:dm.lineage", "urn:jalranix.wipemea:dm.lineage" };
        }

        public static IndexJson LoadFrom(string path)
        {
            // A missing or empty path yields an empty index, so every property answers with its
            // default instead of throwing.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return new IndexJson();

            using (var file = new StreamReader(path))
            using (var reader = new JsonTextReader(file))
            {
                // A root that is not an object becomes null here and the constructor replaces it
                // with an empty object.
                return new IndexJson(JToken.Load(reader) as JObject) { FilePath = path };
            }
        }

        public static IndexJson Parse(string json)
        {
            if (string.IsNullOrEmpty(json))
                return new IndexJson();

            return new IndexJson(JToken.Parse(json) as JObject);
        }

        private JToken Index { get; }

        public string FilePath { get; private set; }

        public IndexJson()
        {
            Index = new JObject();
            // The xref map is built once, on first access, from whichever Index is set by then;
            // the chaining constructor overwrites Index before any access.
            m_xrefMap = new Lazy<Dictionary<string, string>>(() => TransformXrefMap());
        }

        public IndexJson(JObject index)
            : this()
        {
            Index = index ?? new JObject();
        }

        public bool IsExportFormatEnabled(string exportFormat)
        {
            var ret = false;
            var tokenExport = Index.SelectToken("metadata.parameters.derivative_type.export.to") as JArray;
            if (tokenExport != null)
            {
                // NOTE: with SF, it can either ["fbx", "svf"] or [{ "type": "fbx" }, { "type": "svf" }]
                ret = tokenExport.Any(token => token.SelectToken("type") != null &&
                    string.Equals(token.SelectToken("type").Value<string>(), exportFormat, StringComparison.OrdinalIgnoreCase));
                // Object entries are checked first; plain string entries only count when no object
                // entry carries a matching type.
                if (!ret)
                {
                    ret = tokenExport.Any(token => token.Type == JTokenType.String &&
                        string.Equals(token.Value<string>(), exportFormat, StringComparison.OrdinalIgnoreCase));
                }
            }

            return ret;
        }

        public string ExportOption(string exportOptionKey)
        {
            string value = null;
            var tokenExport = Index.SelectToken("metadata.parameters.derivative_type.export.to");
            var arrayExport = tokenExport as JArray;
            if (arrayExport?.Count > 0)
            {
                for (int i = 0; i < arrayExport.Count; i++)
                {
                    var tokenOption = arrayExport[i];
                    // The first array entry holding the option wins; string entries have no
                    // "advanced" child and are passed over.
                    var tokenHasExportOption = tokenOption?.SelectToken("advanced." + exportOptionKey);
                    if (tokenHasExportOption != null)
                    {
                        value = tokenHasExportOption.Value<string>();
                        break;
                    }
                }
            }

            if (value == null)
            {
                // Falls back to direct_params only when no export entry carries the option, and
                // only for string values.
                var tokenDefault = Index.SelectToken("metadata.parameters.direct_params." + exportOptionKey);
                if (tokenDefault != null && tokenDefault.Type == JTokenType.String)
                    value = tokenDefault.Value<string>();
            }

            return value;
        }

        private readonly Lazy<Dictionary<string, string>> m_xrefMap;
        public Dictionary<string, string> XrefMap { get { return m_xrefMap.Value; } }

        public bool DefinedXref => this.Index.SelectToken("metadata.parameters.derivative_type.xref") != null;
        public bool SuppressedXref
        {
            get
            {
                var tokenViewing3DSuppressed = Index.SelectToken("metadata.parameters.derivative_type.xref.suppressed");
                return tokenViewing3DSuppressed != null ? tokenViewing3DSuppressed.Value<bool>() : false;
            }
        }
        /// <summary>
        /// An explicit xref section decides on its own; without one, xrefs follow whether any
        /// viewing is requested.
        /// </summary>
        public bool GenerateXref => DefinedXref ? !SuppressedXref : (Has2DViewing || Has3DViewing);
        public bool GenerateMaster3DViews
        {
            get
            {
                var tokenViewing3DGenerateViews = Index.SelectToken("metadata.parameters.derivative_type.3dviewing.generate_master_views");
                return tokenViewing3DGenerateViews != null ? tokenViewing3DGenerateViews.Value<bool>() : false;
            }
        }
        public bool Has2DViewing => HasAllViewing || Index.SelectToken("metadata.parameters.derivative_type.2dviewing") != null;
        public bool Has3DViewing => HasAllViewing || Index.SelectToken("metadata.parameters.derivative_type.3dviewing") != null;
        public bool HasAllViewing
        {
            get
            {
                var tokenViewing = Index.SelectToken("metadata.parameters.derivative_type");
                // No derivative_type, or an empty object, means every kind of viewing is
                // requested.
                return tokenViewing == null || JToken.DeepEquals(tokenViewing, new JObject());
            }
        }

        public bool GenerateGARDENIAModelData
        {
            get
            {
                var tokenViewing3DAECModelData = Index.SelectToken("metadata.parameters.derivative_type.3dviewing.gardenia_model_data");
                //if not defined return true
                return (tokenViewing3DAECModelData != null ? tokenViewing3DAECModelData.Value<bool>() : true);
            }
        }

        public bool GenerateDesignDescription
        {
            get
            {
                var tokenViewing3DDesignDescription = Index.SelectToken("metadata.parameters.derivative_type.3dviewing.design_description");
                //if not defined return true
                return (tokenViewing3DDesignDescription != null ? tokenViewing3DDesignDescription.Value<bool>() : true);
            }
        }

        public bool GeneratePropertyDB => false;

        public bool ForceFullPropertyDbExport => false;

        public string HubId
        {
            get
            {
                var tokenHubId = Index.SelectToken("metadata.parameters.derivative_type.hubid");
                return tokenHubId?.Value<string>();
            }
        }

        public string ProjectId
        {
            get
            {
                var tokenProjectId = Index.SelectToken("metadata.parameters.derivative_type.projectid");
                return tokenProjectId?.Value<string>();
            }
        }

        public string LineageUrn
        {
            get
            {
                // Only the first design object of the first design graph is consulted.
                var tokenViewing3DLineageUrn = Index.SelectToken("metadata.parameters.from.designDescription.designGraphs[0].designObjects[0].lineage");
                return tokenViewing3DLineageUrn?.Value<string>();
            }
        }

        public string VersionUrn
        {
            get
            {
                var token = Index.SelectToken("metadata.parameters.from.designDescription.designGraphs[0].designObjects[0].about");
                return token?.Value<string>();
            }
        }

        public int? Version
        {
            get
            {
                var token = Index.SelectToken("metadata.parameters.from.designDescription.designGraphs[0].designObjects[0].version");
                // Null when the token is absent; a present but non-numeric value throws.
                return token?.Value<int>();
            }
        }

        public string GetModelId(EnvironmentCode env)
        {
            if (string.IsNullOrEmpty(LineageUrn) || !LineageUrnPrefixMap.ContainsKey(env))
                return null;

            var lineageUrn = LineageUrn;
            // The id is the text after the last colon, e.g. "a:b:c:XYZ" gives prefix "a:b:c" and
            // id "XYZ"; a lineage with no colon makes idx -1 and Substring throws.
            var idx = lineageUrn.LastIndexOf(':');
            var prefix = lineageUrn.Substring(0, idx);
            if (!LineageUrnPrefixMap[env].Contains(prefix, StringComparer.InvariantCultureIgnoreCase))
                return null;

            return lineageUrn.Substring(idx + 1);
        }

        public PropertyDbStorageType PropertyDbStorageType
        {
            get
            {
                // pdb defaults to true and aim to false, so an absent section gives Sqlite; aim
                // takes precedence whenever it is true.
                var databasesToGenerate = Index.SelectToken("metadata.parameters.derivative_type.properties_data.pdb")?.Value<bool>() ?? true;
                var generateAimDDB = Index.SelectToken("metadata.parameters.derivative_type.properties_data.aim")?.Value<bool>() ?? false;

                if (!databasesToGenerate && !generateAimDDB)
                    return PropertyDbStorageType.None;
                else if (generateAimDDB)
                    return PropertyDbStorageType.AIM;
                
                return PropertyDbStorageType.Sqlite;
            }
        }

        public string Seed
        {
            get
            {
                var tokenSeed = Index.SelectToken("metadata.parameters.seed");
                return tokenSeed?.Value<string>();
            }
        }

        public bool GenerateExtendedPropertyDB => false;

        public bool GenerateTopologyMetadata
        {
            get
            {
                var tokenTopologyMetadata = Index.SelectToken("metadata.parameters.derivative_type.3dviewing.topology_metadata");
                return tokenTopologyMetadata != null ? tokenTopologyMetadata.Value<bool>() : false;
            }
        }

        /// <summary>
        /// Returns null when the path is missing so callers can tell "not given" from an empty
        /// list; entries of the wrong shape are logged and dropped.
        /// </summary>
        private IEnumerable<ElementIdOrUniqueId> ParseViewIds(string path, bool isUniqueId)
        {
            Check.IsNotNull(path, nameof(path));

            var tokens = Index.SelectToken(path) as JArray;
            if (tokens != null)
            {
                Check.IsNotNull(tokens, "tokens");
                IList<ElementIdOrUniqueId> ret = new List<ElementIdOrUniqueId>();

                foreach (var token in tokens)
                {
                    ElementIdOrUniqueId viewId = null;
                    if (isUniqueId && token.Type == JTokenType.String)
                    {
                        viewId = new ElementIdOrUniqueId(token.Value<string>());
                    }
                    else if (!isUniqueId)
                    {
                        // Int64 ids are encoded as arrays of 2 int32
                        if (token.Type == JTokenType.Array)
                        {
                            var parts = token as JArray;
                            Check.AreEqual(parts.Count, 2, "Invalid int64 format, should be an array with 2 int32.");
                            var highPart = parts[0].Value<long>();
                            var lowPart = parts[1].Value<long>();
                            // Example: [1, 5] gives 1 << 32 | 5 = 4294967301. The low part is masked
                            // to 32 bits so a negative value cannot overwrite the high bits.
                            long id = highPart << 32 | (lowPart & 0xFFFFFFFFL);
                            viewId = new ElementIdOrUniqueId(id);
                        }
                        else if (token.Type == JTokenType.Integer)
                        {
                            viewId = new ElementIdOrUniqueId(token.Value<long>());
                        }
                    }

                    if (viewId != null)
                    {
                        ret.Add(viewId);
                    }
                    else
                    {
                        log.Error(String.Format("Invalid view {0}id: {1}", (isUniqueId ? "unique " : ""), token));
                    }
                }

                return ret.Distinct();
            }

            return null;
        }

        /// <summary>
        /// Null only when both inputs are null, so an absent selection stays distinguishable from
        /// an empty one; duplicates across both lists are removed.
        /// </summary>
        IEnumerable<ElementIdOrUniqueId> MergeIds(IEnumerable<ElementIdOrUniqueId> idListA, IEnumerable<ElementIdOrUniqueId> idListB)
        {
            if (idListA == null && idListB == null)
            {
                return null;
            }

            IEnumerable<ElementIdOrUniqueId> ret = new List<ElementIdOrUniqueId>();

            if (idListA != null)
            {
                ret = ret.Concat(idListA);
            }

            if (idListB != null)
            {
                ret = ret.Concat(idListB);
            }

            return ret.Distinct();
        }

        public IEnumerable<ElementIdOrUniqueId> Selected3DViewIdsToExport
        {
            get
            {
                var viewIds = ParseViewIds("metadata.parameters.derivative_type.3dviewing.view_ids", false);
                var viewUniqueIds = ParseViewIds("metadata.parameters.derivative_type.3dviewing.view_unique_ids", true);
                return MergeIds(viewIds, viewUniqueIds);
            }
        }

        public IEnumerable<ElementIdOrUniqueId> Selected2DViewIdsToExport
        {
            get
            {
                var viewIds = ParseViewIds("metadata.parameters.derivative_type.2dviewing.view_ids", false);
                var viewUniqueIds = ParseViewIds("metadata.parameters.derivative_type.2dviewing.view_unique_ids", true);
                return MergeIds(viewIds, viewUniqueIds);
            }
        }

        public bool F2D
        {
            get
            {
                var tokenF2D = Index.SelectToken("metadata.parameters.derivative_type.2dviewing.f2d");
                return tokenF2D != null ? tokenF2D.Value<bool>() : false;
            }
        }

        public string UserId
        {
            get
            {
                var tokenUserId = Index.SelectToken("owner.user");
                return tokenUserId?.Value<string>();
            }
        }

        private JToken GetXrefMapToken() => this.Index.SelectToken("metadata.xrefMap");

        private Dictionary<string, string> TransformXrefMap()
        {
            var xrefMap = new Dictionary<string, string>();
            var xrefMapToken = this.GetXrefMapToken();
            if(xrefMapToken == null)
                return xrefMap;

            foreach (var child in xrefMapToken)
            {
                var jProp = child as JProperty;
                try
                {
                    var jValue = jProp?.Value as JValue;
                    if (jValue != null)
                    {
                        // Only scalar values are kept; Add throws on a duplicate name, which is
                        // logged and skipped.
                        xrefMap.Add(jProp.Name, jValue.Value<string>());
                    }
                } catch(Exception ex)
                {
                    log.Warn("Failed to get the JProperty with name: " + jProp?.Name + ".", ex);
                }
            }

            return xrefMap;
        }

        public override string ToString()
        {
            return this.Index.ToString(Formatting.None);
        }
    }
}
