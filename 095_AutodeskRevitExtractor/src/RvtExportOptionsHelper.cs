/*
 * Turns a submitted job message into the ConvertionOptions the client worker runs with. The first
 * input path becomes both the original and the working model path, and the output, index and
 * client paths are copied as given. Three settings start at their class defaults. Recognised keys
 * in the job's Parameters dictionary then override single fields, and absent keys leave the
 * defaults in place.
 */
using System;
using System.Collections.Generic;
using Autodesk.ExtractorUtility;

namespace Autodesk.RevitExtractor
{
    /// <summary>Builds the clients' options from a submitted extraction job.</summary>
    internal static class RvtExportOptionsHelper
    {
        public static ConvertionOptions BuildFrom(SubmitJobMsg job)
        {
            if (job == null)
            {
                throw new ArgumentNullException(nameof(job));
            }
            // Only Inputs[0] is read, so any further inputs are ignored. A null or empty list is
            // rejected before indexing.
            if (job.Inputs == null || job.Inputs.Count == 0)
            {
                throw new InvalidArgumentException("The job has no input file.");
            }

            var options = new ConvertionOptions
            {
                OriginalRvtPath = job.Inputs[0].Path,
                RvtPath = job.Inputs[0].Path,
                outdir = job.Output,
                outdirRoot = job.OutputRoot,
                indexJsonFile = job.IndexJsonFile,
                RCEPath = job.RCEPath,
                svfGeometryPackSize = ConvertionOptions.DEFAULT_SVF_GEOMETRYPACK_SIZE,
                exportInstanceofAttribute = ConvertionOptions.DEFAULT_EXPORTINSTANCEOF,
                rasterImageType = ConvertionOptions.DEFAULT_RASTERQUALITYTYPE2D,
            };
            // Without a job log path, LogPath keeps whatever default ConvertionOptions gives it.
            if (job.LogPath != null)
            {
                options.LogPath = job.LogPath;
            }

            // A null Parameters dictionary is treated as empty, so only the defaults set above
            // apply.
            var p = job.Parameters ?? new Dictionary<string, object>();
            // Convert.ToBoolean takes a bool or the strings "True"/"False" in any case. A null
            // value gives false, and another string throws FormatException.
            if (p.TryGetValue("dwfx", out var dwfx)) options.dwfx = Convert.ToBoolean(dwfx);
            if (p.TryGetValue("svf", out var svf)) options.svf = Convert.ToBoolean(svf);
            if (p.TryGetValue("isCloudModel", out var cloud)) options.isCloudModel = Convert.ToBoolean(cloud);
            // Convert.ToInt32 accepts numbers or numeric strings; for example, "20" gives a pack
            // size of 20. A non-numeric string throws FormatException.
            if (p.TryGetValue("svfGeometryPackSize", out var pack)) options.svfGeometryPackSize = Convert.ToInt32(pack);
            if (p.TryGetValue("rvtlanguage", out var language)) options.rvtLanguageWhenSaved = Convert.ToString(language);
            if (p.TryGetValue("fileSavedVersion", out var version)) options.fileSavedVersion = Convert.ToInt32(version);
            if (p.TryGetValue("exportInstanceofAttribute", out var instanceOf)) options.exportInstanceofAttribute = Convert.ToBoolean(instanceOf);
            if (p.TryGetValue("rasterImageType", out var raster)) options.rasterImageType = Convert.ToString(raster);
            return options;
        }
    }
}
