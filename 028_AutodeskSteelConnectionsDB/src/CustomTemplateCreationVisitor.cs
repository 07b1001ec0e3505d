/*
 * Walks the Advance Steel objects reachable from a connection to decide whether everything they
 * depend on lies inside a known component set or input set, and reports the answer in
 * HasValidDependecies. The constructor builds the component set from the components, the removed
 * ids and the drivens of each component that opens as an AutoConstructionObject, and it starts the
 * flag as true. The visit methods recurse from construction objects to their features, from
 * features to the passive construction objects that drive them, and into user-created bolt and
 * weld patterns. Any object found outside the allowed sets turns the flag false, and each visit
 * loop stops early once it is false.
 */
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;

namespace Autodesk.SteelConnectionsDB
{
    class CustomTemplateCreationVisitor : VisitorBase
    {
        #region Properties
        public bool HasValidDependecies { get; private set; }
        #endregion

        public CustomTemplateCreationVisitor(ObjectId connId,
          IList<ObjectId> inputIds,
          IList<ObjectId> componentIds,
          IList<ObjectId> removedIds)
        {
            _connId = connId;
            _componentIds = componentIds.ToHashSet();
            _inputIds = inputIds.ToHashSet();
            // Removed ids count as components, so dependencies on them are allowed.
            _componentIds.UnionWith(removedIds.ToHashSet());
            HashSet<ObjectId> objIdSet = new HashSet<ObjectId>();
            // Only one level of drivens is added here, for the starting components. Deeper drivens
            // are added later, when visit_AutoConstructionObject reaches their owners.
            foreach (ObjectId objId in _componentIds)
            {
                AutoConstructionObject obj = DatabaseManager.Open(objId) as AutoConstructionObject;
                if (obj != null) { objIdSet.UnionWith(obj.Drivens); }
            }
            _componentIds.UnionWith(objIdSet);
            // After this point the flag only goes from true to false. Nothing in this class sets
            // it back.
            HasValidDependecies = true;
        }

        #region VisitorBase methods

        public override void visit_AutoConstructionObject(AutoConstructionObject obj)
        {
            if (obj == null)
                return;

            // The drivens are added to the set before any of them is checked, so objects driven by
            // the same owner may depend on each other.
            IEnumerable<ObjectId> drivens = obj.Drivens;
            //add this to the component list
            _componentIds.UnionWith(drivens);

            foreach (ObjectId id in drivens)
            {
                // Each driven is dispatched by type. Other element types are added to the set but
                // not walked.
                ActiveConstructionElement element = DatabaseManager.Open(id) as ActiveConstructionElement;
                if (element != null)
                {
                    if (element is FeatureObject)
                    {
                        visit_FeatureObject((FeatureObject)element);
                    }
                    else if (element is AtomicElement)
                    {
                        visit_AtomicElement((AtomicElement)element);
                    }
                }
                if (!HasValidDependecies) return;
            }
        }

        public override void visit_AtomicElement(AtomicElement obj)
        {
            if (obj == null)
                return;
            //go deeper
            IEnumerable<ObjectId> featureList = obj.GetFeatures(false);
            //only for the list of feats
            foreach (ObjectId id in featureList)
            {
                // Only the element's own features are walked (GetFeatures(false)), and each
                // feature leads on to the passive construction object that drives it.
                FeatureObject fo = DatabaseManager.Open(id) as FeatureObject;
                if (fo != null)
                {
                    visit_FeatureObject(fo);
                }
                //skip the rest of process if invalid
                if (!HasValidDependecies) break;
            }

            //do drivens just for means
            if (HasValidDependecies)
            {
                // The driven construction objects are checked only if the flag is still true after
                // the features.
                int nr = obj.NumberOfDrivenConObj;
                for (int i = 0; i < nr; i++)
                {
                    PassiveConstructionObject template = obj.GetDrivenConObj(i);
                    if (template != null)
                    {
                        visit_PassiveConstructionObject(template);
                    }
                    if (!HasValidDependecies) break;
                } //for 
            }
        }

        public override void visit_FeatureObject(FeatureObject obj)
        {
            if (obj == null)
                return;

            // A feature is judged by the object that drives it, so a feature with no driving
            // object adds no constraint.
            PassiveConstructionObject passiveCO = obj.DrivingPassiveConstructionObject;
            if (passiveCO != null)
            {
                visit_PassiveConstructionObject(passiveCO);
            }
        }

        public override void visit_PassiveConstructionObject(PassiveConstructionObject obj)
        {
            if (obj == null)
                return;

            UserAutoConstructionObject userCO = obj as UserAutoConstructionObject;
            if (userCO != null)
            {
                // A user construction object is allowed only if it is one of the components or is
                // the connection itself.
                if (!_componentIds.Contains(userCO.GetObjectId())
                && _connId != userCO.GetObjectId()) //or not the connection to be default
                {
                    HasValidDependecies = false;
                }
            }
            else
            {
                ConnectionConstructionObject ccObj = obj as ConnectionConstructionObject;
                if (ccObj != null)
                {
                    // For a connection object, only the first means (index 0) is checked, and only
                    // when there is at least one. That means must be a component.
                    AdvanceSteel.Connection.Connection conn = ccObj.GetConnection();
                    if (conn != null && conn.getNumberOfMeans() > 0)
                    {
                        AtomicElement join = conn.getMeans(0);
                        if (join != null)
                        {
                            if (!_componentIds.Contains(join.GetObjectId()))
                            {
                                HasValidDependecies = false;
                            }
                        }
                    }
                }
            }
        }

        public override void visit_ScrewBoltPattern(ScrewBoltPattern obj)
        {
            if (obj == null)
                return;
            // Patterns driven by a passive construction object are skipped here. Only user-created
            // ones are checked, against both sets.
            if (!obj.HasDrivingPassiveConstructionObject)
                // get it only if it is created by user and not by an existing feature
            {
                //get now driven elements, just test core here
                IEnumerable<ObjectId> ids;
                obj.GetConnectedElements(out ids);
                foreach (ObjectId objId in ids)
                {
                    // A connected element may be either a component or an input. The first one
                    // that is neither ends the check and sets the flag to false.
                    if (!_componentIds.Contains(objId)
                     && !_inputIds.Contains(objId)) //or visitor connection to be default
                    {
                        HasValidDependecies = false;
                        return;
                    }
                }
            }
        }

        public override void visit_WeldPattern(WeldPattern obj)
        {
            if (obj == null)
                return;

            // Same rule as for bolt patterns: only user-created welds are checked, and every
            // connected element must be a component or an input.
            if (!obj.HasDrivingPassiveConstructionObject)
                // get it only if it is created by user and not by an existing feature
            {
                IEnumerable<ObjectId> ids;
                obj.GetConnectedElements(out ids);
                foreach (ObjectId objId in ids)
                {
                    if (!_componentIds.Contains(objId)
                     && !_inputIds.Contains(objId)) //or visitor connection to be default
                    {
                        HasValidDependecies = false;
                        return;
                    }
                }
            }
        }

        #endregion

        #region private vars
        /// <summary>
        /// The connection's own id, which visit_PassiveConstructionObject accepts as a user
        /// construction object.
        /// </summary>
        ObjectId _connId;
        /// <summary>
        /// Grows during the walk, so whether a check passes can depend on which objects were
        /// visited before it.
        /// </summary>
        HashSet<ObjectId> _componentIds;
        HashSet<ObjectId> _inputIds;

        #endregion
    }
}
