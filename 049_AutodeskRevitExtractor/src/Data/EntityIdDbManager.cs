/*
 * Loads a gzip-compressed JSON array of unique ids from disk once and maps each id string to its
 * zero-based position in the array, then answers lookups from that map. A missing file, or one
 * that fails to read, is only logged rather than thrown.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RVT2LMV;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Autodesk.RevitExtractor.Data
{
    internal class EntityIdDbManager : IDbManagerBase
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(EntityIdDbManager));
        private readonly IDictionary<string, long> _entityIds = new Dictionary<string, long>();

        public EntityIdDbManager(string objIdsGzFile)
        {
            if (File.Exists(objIdsGzFile))
            {
                try
                {
                    using (var compressedFileStream = new FileStream(objIdsGzFile, FileMode.Open, FileAccess.Read))
                    using (var gzipDecompressStream = new GZipStream(compressedFileStream, CompressionMode.Decompress))
                    using (var textReader = new StreamReader(gzipDecompressStream))
                    using (var reader = new JsonTextReader(textReader))
                    {
                        // Reads the whole document as one token, and each child's string form
                        // becomes a key.
                        var jArray = JToken.ReadFrom(reader).ToArray();
                        for (long i = 0; i < jArray.Length; i++)
                        {
                            var uniqueId = jArray[i].ToString();
                            // A duplicate id keeps the index of its last occurrence, e.g.
                            // ["a","b","a"] maps "a" to 2.
                            _entityIds[uniqueId] = i;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message, ex);
                }
            }
            else
            {
                Log.Error($"{objIdsGzFile} does not exist!");
            }
        }

        public long FindEntityId(string key)
        {
            // Unknown keys yield the shared invalid sentinel instead of throwing.
            if (!_entityIds.ContainsKey(key))
                return IDbManagerBase.InvalidEntityId;
            return _entityIds[key];
        }
    }
}
