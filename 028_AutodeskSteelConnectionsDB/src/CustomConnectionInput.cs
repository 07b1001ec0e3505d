/*
 * Plain data holders: CustomConnectionInput keeps beam ids with their ends plus driven and removed
 * object ids, and CustomTemplateInfo holds binary data with two Guids defaulting to Guid.Empty.
 */
using System;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using static Autodesk.AdvanceSteel.Modelling.Beam;

using AcLink = Autodesk.AdvanceSteel.CADLink.Database;

namespace Autodesk.SteelConnectionsDB
{
    class CustomConnectionInput
    {
        public List<AcLink.ObjectId> _beams = new List<AcLink.ObjectId>();
        /// <summary>
        /// Entry i belongs to _beams[i], so both lists must grow together.
        /// </summary>
        public List<eEnd> _beamEnds = new List<eEnd>();   // corresponding beam end !
        public List<AcLink.ObjectId> _drivens = new List<AcLink.ObjectId>();
        public List<AcLink.ObjectId> _removedObjs = new List<AcLink.ObjectId>();
    }

    class CustomTemplateInfo
    {
        public byte[] _binaryData = null;
        public Guid _hash = Guid.Empty;
        public Guid _uid = Guid.Empty;
    }
}
