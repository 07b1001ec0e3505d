using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnections.ASRvtModeler;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Starts steel geometry generation history on construction and loads saved data for one detail
    /// level, fine or medium. It must be disposed to end that history.
    /// </summary>
    class RevitHistoryHandler : IDisposable
    {
        private bool _fineDetailLevel = false;

        public RevitHistoryHandler(Document doc, bool fine, GraphicsGenerationDataHistory gdh)
        {
            _fineDetailLevel = fine;
            Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().StartSteelGeometryGenerationHistory();
            initData(doc, gdh);
        }

        private void initData(Document doc, GraphicsGenerationDataHistory gdh)
        {
            // With a null document, the history is still started but nothing is loaded into it.
            if(doc != null)
            {
                initRvtHistoryGraphicsFromData(gdh);
                initRevitModelerFromData(gdh);
            }
        }

        private void initRvtHistoryGraphicsFromData(GraphicsGenerationDataHistory gdh)
        {
            if(gdh == null)
            {
                return;
            }
            // Only the buffer for the chosen detail level is loaded. A null or empty buffer leaves
            // the history as it was started.
            byte[] data = _fineDetailLevel ? gdh.FineGeom : gdh.MediumGeom;
            if (data != null && data.Count() > 0)
            {
                using (MarshalBufferManager mgr = new MarshalBufferManager(data))
                {
                    Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().SetHistory(mgr.Buffer, mgr.BufferSize);
                }
            }
        }
        private void initRevitModelerFromData(GraphicsGenerationDataHistory gdh)
        {
            if (gdh == null)
            {
                return;
            }
            // RevitModeler's solid tag state is static, so it is shared by every handler. A
            // negative NextSolidTag is clamped to 0.
            int nextTag = gdh.NextSolidTag;

            RevitModeler.NextSolidTag = nextTag >= 0 ? nextTag : 0;

            SCAssert.Assert(gdh.Solid2Tag != null, "Invalid graphical data!");
            RevitModeler.SolidTags = gdh.Solid2Tag;
        }

        private void updateDataWithRvtHistoryGraphics(GraphicsGenerationDataHistory gdh)
        {
            if (gdh == null)
            {
                return;
            }

            // The history is read in two steps: first its size, then a buffer of that size. A size
            // or returned length of zero or less leaves gdh unchanged.
            int bufferSize = Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().GetHistoryBufferSize();
            if (bufferSize <= 0)
            {
                return;
            }

            using (MarshalBufferManager mgr = new MarshalBufferManager(bufferSize))
            {
                int len = Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().GetHistory(mgr.Buffer, mgr.BufferSize);
                if (len <= 0)
                {
                        return;

                }
                SCAssert.Assert(len <= bufferSize, "Corrupt history buffer!");
                byte[] data = mgr.GetBytes();
                SCAssert.Assert(data.Count() == len, "Corrupt history buffer!");
                if (_fineDetailLevel)
                {
                    gdh.FineGeom = data;
                }
                else
                {
                    gdh.MediumGeom = data;
                }
            }
        }

        /// <summary>
        /// Solid tags are written back only at the fine level, although they are loaded at both
        /// levels. Medium runs keep the tag values already in gdh.
        /// </summary>
        private void updateDataFromRevitModeler(GraphicsGenerationDataHistory gdh)
        {
            if (!_fineDetailLevel)
            {
                return;
            }
            if (gdh != null)
            {
                gdh.Solid2Tag = RevitModeler.SolidTags;
                gdh.NextSolidTag = RevitModeler.NextSolidTag;
            }
        }
        /// <summary>
        /// The version is stamped even when no history bytes are copied.
        /// </summary>
        public void getUpdatedData(GraphicsGenerationDataHistory gdh)
        {
            if (gdh == null)
            {
                return;
            }
            gdh.Version = GraphicsGenerationDataHistory.s_nVersion;
            updateDataWithRvtHistoryGraphics(gdh);
            updateDataFromRevitModeler(gdh);
        }

        /// <summary>
        /// Returns hole axes and plate references and registers each with its extra keys in the
        /// history. It returns null only for a null atom. An exception ends the work and returns
        /// whatever was gathered before it.
        /// </summary>
        public IList<GeometryObject> getAndAddExtraGraphicsToRevitHistory(AtomicElement atom)
        {
            if (null == atom)
            {
                return null;
            }
            IList<GeometryObject> allRefs = new List<GeometryObject>();
            IDictionary<GeometryObject, IList<int>> allRef2Key = new Dictionary<GeometryObject, IList<int>>();
            try
            {
                IList<GeometryObject> axes = null;
                IDictionary<GeometryObject, IList<int>> axis2ExtraKeys = null;
                getHoleAxes(atom, out axes, out axis2ExtraKeys);
                if(axis2ExtraKeys != null && axis2ExtraKeys.Count > 0)
                {
                    // ToDictionary throws if the same GeometryObject appears with a different key
                    // list. That ends the method through the catch below.
                    allRef2Key = allRef2Key.Union(axis2ExtraKeys).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                    allRefs = allRefs.Concat(axes).ToList();
                }
                IList<GeometryObject> plateRefs = null;
                IDictionary<GeometryObject, IList<int>> ref2ExtraKeys = null;
                getPlateExtraGraphics(atom, out plateRefs, out ref2ExtraKeys);
                if (ref2ExtraKeys != null && ref2ExtraKeys.Count > 0)
                {
                    allRef2Key = allRef2Key.Union(ref2ExtraKeys).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                    allRefs = allRefs.Concat(plateRefs).ToList();
                }
                if(allRef2Key != null && allRef2Key.Count > 0)
                {
                    foreach(var kvp in allRef2Key)
                    {
                        // Registration starts only after both collections succeed, so an earlier
                        // exception registers nothing.
                        Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().ReferenceAndAddGeometryObjectToHistory(kvp.Key, kvp.Value);
                    }
                }
            }
            catch (Exception )
            {
            }

            return allRefs;
        }

        /// <summary>
        /// Bolt patterns and connectors give their axes directly. Plates and beams give the axes of
        /// their connection hole features. Other atom types get empty, non-null results.
        /// </summary>
        private void getHoleAxes(AtomicElement atom, out IList<GeometryObject> axes, out IDictionary<GeometryObject, IList<int>> axis2ExtraKeys)
        {
            axes = null;
            axis2ExtraKeys = null;
            if (null == atom)
            {
                return;
            }
            axes = new List<GeometryObject>();
            axis2ExtraKeys = new Dictionary<GeometryObject, IList<int>>();

            if(atom is ScrewBoltPattern || atom is Connector)
            {
                SteelGraphicsUtilities.AxesGraphicsGeneration generator = new SteelGraphicsUtilities.AxesGraphicsGeneration(atom);
                axis2ExtraKeys = generator.GetAxesAndExtraKeys();
            }
            else if(atom is Plate || atom is Beam)
            {
                IEnumerable<ObjectId> features = atom.GetFeatures(false);
                if (features != null)
                {
                    foreach (ObjectId feat in features)
                    {
                        if(DatabaseManager.Open(feat) is ConnectionHoleFeature)
                        {
                            ConnectionHoleFeature holeFeat = DatabaseManager.Open(feat) as ConnectionHoleFeature;
                            SteelGraphicsUtilities.AxesGraphicsGeneration generator = new SteelGraphicsUtilities.AxesGraphicsGeneration(holeFeat);
                            IDictionary<GeometryObject, IList<int>> currentAxesKeys = generator.GetAxesAndExtraKeys();
                            if (currentAxesKeys != null)
                            {
                                axis2ExtraKeys = axis2ExtraKeys.Union(currentAxesKeys).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                            }
                        }
                    }
                }
            }
            if(axis2ExtraKeys != null && axis2ExtraKeys.Count > 0)
            {
                foreach(var kvp in axis2ExtraKeys)
                {
                    axes.Add(kvp.Key);
                }
            }
        }

        /// <summary>
        /// Applies only to plates. Both outputs stay null for other atoms, and refs also stays null
        /// when no references are returned.
        /// </summary>
        private void getPlateExtraGraphics(AtomicElement atom, out IList<GeometryObject> refs, out IDictionary<GeometryObject, IList<int>> ref2ExtraKeys)
        {
            refs = null;
            ref2ExtraKeys = null;
            if (null == atom || !(atom is Plate))
            {
                return;
            }
            Plate plate = atom as Plate;
            ref2ExtraKeys = SteelGraphicsUtilities.GetPlateReferencesAndExtraKeys(plate);

            if (ref2ExtraKeys != null && ref2ExtraKeys.Count > 0)
            {
                refs = new List<GeometryObject>();
                foreach (var kvp in ref2ExtraKeys)
                {
                    refs.Add(kvp.Key);
                }
            }
        }
        #region IDisposable Support
        private bool _disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Ends the history at most once, whether called from Dispose or from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().EndSteelGeometryGenerationHistory();

                _disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        
        ~RevitHistoryHandler()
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
