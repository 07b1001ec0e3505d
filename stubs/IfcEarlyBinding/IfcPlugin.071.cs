// Stands in for the steel engine's IFC module (IFCPlugin): it turns the steel objects of the current
// model into early-binding IFC2X3 instances, one per object (beams as IfcBeam, plates as IfcPlate).
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using EbInstanceModel;

namespace IFCPlugin
{
    public enum ViewType { ModelByLayers, ModelByObjects }
    public enum ExportUnitType { SI, ImperialUSCustomary }

    public class IFC
    {
        public Dictionary<FilerObject, P21Instance> RunIFCExport(ViewType viewType, string fileName, ExportUnitType unitType, IEnumerable<ObjectId> objectIds)
        {
            var result = new Dictionary<FilerObject, P21Instance>();
            foreach (ObjectId id in objectIds)
            {
                FilerObject obj = DatabaseManager.Open(id);
                if (obj == null || result.ContainsKey(obj)) continue;
                IFC2X3.IfcRoot instance = obj is Autodesk.AdvanceSteel.Modelling.Beam ? new IFC2X3.IfcBeam()
                    : obj is Autodesk.AdvanceSteel.Modelling.Plate ? new IFC2X3.IfcPlate() : (IFC2X3.IfcRoot)null;
                if (instance == null) continue;
                instance.GlobalId = new IFC2X3.IfcGloballyUniqueId(obj.GetUniqueId().ToString("N"));
                result[obj] = instance;
            }
            return result;
        }
    }
}
