/*
 * Object model that Json.NET serializes into the extractor's index.json. Each constructor builds
 * its child objects, so callers can reach metadata.parameters.derivative_type and its 2dviewing,
 * 3dviewing and xref parts without null checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SharedViews
{
    public class RevitExtractorConfig
    {
        public RevitExtractorConfig()
        {
            MetaData = new MetaData();
        }

        [JsonProperty("metadata")]
        public MetaData MetaData { get; set; }
    }

    public class Xref
    {
        public Xref()
        {
            // Defaults to true, written as "suppressed": true.
            Suppressed = true;
        }
        [JsonProperty("suppressed")]
        public bool Suppressed { get; set; }
    }

    public class ThreeDViewing
    {
        public ThreeDViewing()
        {
            // Both flags default to false and are written as gardenia_model_data and db_export.
            GARDENIAModelData = false;
            DXExport = false;
            ViewIds = null;
        }
        [JsonProperty("gardenia_model_data")]
        public bool GARDENIAModelData { get; set; }
        [JsonProperty("db_export")]
        public bool DXExport { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore drops view_ids from the JSON while the list is null, which it
        /// is until createConfigFile fills it.
        /// </summary>
        [JsonProperty("view_ids", NullValueHandling = NullValueHandling.Ignore)]
        public List<int> ViewIds { get; set; }
    }

    public class TwoDViewing
    {
        public TwoDViewing()
        {
            ViewIds = null;
        }
        [JsonProperty("view_ids", NullValueHandling = NullValueHandling.Ignore)]
        public List<int> ViewIds { get; set; }
    }

    public class DerivativeType
    {
        public DerivativeType()
        {
            ThreeDViewing = new ThreeDViewing();
            Xref = new Xref();
            TwoDViewing = new TwoDViewing();
        }

        /// <summary>
        /// Json.NET writes these in declaration order: 2dviewing, 3dviewing, then xref.
        /// </summary>
        [JsonProperty("2dviewing")]
        public TwoDViewing TwoDViewing { get; set; }

        [JsonProperty("3dviewing")]
        public ThreeDViewing ThreeDViewing { get; set; }

        [JsonProperty("xref")]
        public Xref Xref { get; set; }
    }

    public class Parameters
    {
        public Parameters()
        {
            DerivativeType = new DerivativeType();
        }
        [JsonProperty("derivative_type")]
        public DerivativeType DerivativeType { get; set; }
    }

    public class MetaData
    {
        public MetaData()
        {
            Parameters = new Parameters();
        }
        [JsonProperty("parameters")]
        public Parameters Parameters { get; set; }
    }
}
