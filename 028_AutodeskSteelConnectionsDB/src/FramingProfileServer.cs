using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.FamilyProfile;
using System;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    internal class FramingProfileServer : IFramingProfileServer
    {
        public bool FramingProfileUpdate(FramingProfileServiceData data)
        {
            // Nothing can be looked up without a document and a valid id; ErrorCode is left unset
            // here.
            if (data == null || data.Document == null || data.FramingElementId == ElementId.InvalidElementId)
            {
                return false;
            }

            Element element = data.Document.GetElement(data.FramingElementId);
            // Anything that is not a family instance, or an id that resolves to nothing, skips
            // every check and reaches the final return true, so only family instances can be
            // refused.
            if (element != null && element is FamilyInstance)
            {
                // get the object information from the element
                FamilyInstance instance = (FamilyInstance)element;
                ObjectData objData = instance.GetObjectData(data.Document);

                // If the element's type is not beam, that means this is not a vaild element 
                if (objData == null || objData.ObjectType != ObjectData.StructuralObjectType.Beam)
                {
                    // Both refusals set the same code 1, so a caller cannot tell a non-beam from a
                    // missing section.
                    data.ErrorCode = 1; // this is not a beam family instance
                    return false;
                }

                // For beam element, object data has section class and section size type 
                BeamData beamData = objData as BeamData;
                // The cast uses "as", so if a beam-typed object data is not a BeamData this
                // dereferences null and throws instead of setting an error code.
                if (string.IsNullOrEmpty(beamData.SectionClass) || string.IsNullOrEmpty(beamData.SectionSize))
                {
                    data.ErrorCode = 1; // the section class or the section type is missing
                    return false;
                }
            }

            return true;
        }

        public string GetDescription()
        {
            return "FramingProfileServer";
        }

        public string GetName()
        {
            // return the server name which will be displayed in Revit 
            return "FramingProfileServer";
        }

        public Guid GetServerId()
        {
            return m_serverGuid;
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.FramingProfileService;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        /// <summary>
        /// The server id must stay fixed so the host recognises the same server between sessions.
        /// </summary>
        private Guid m_serverGuid = new Guid("54E490CD-8809-4DBB-84DD-DC0BC6CB1712");
    }
}
