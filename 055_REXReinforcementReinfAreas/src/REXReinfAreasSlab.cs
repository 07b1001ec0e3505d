using Autodesk.Revit.ApplicationServices;
using REX.Common;
using REX.Reinforcement.ReinfAreas.CalculationPoints;
using System.IO;

namespace REX.Reinforcement.ReinfAreas
{
    /// <summary>
    /// Class slab area reinforcement REX parameters.
    /// </summary>
    public class REXReinfAreasSlab : REXReinfAreas
    {
        #region ExtensionData

        /// <summary>
        /// Schema name used in every context except ContextProject.
        /// </summary>
        public const string ExtensionName = "ReinforcementSlabAreas";
        /// <summary>
        /// Identifier returned for ContextProject. Changing it stops existing elements from being
        /// found.
        /// </summary>
        public const string ExtensionGuid = "{00000000-B4F3-4810-8D62-418F9935BE9A}";

        #endregion //ExtensionData


        #region Properties

        /// <summary>
        /// Saved graph with calculation points for Slab Area reinforcement.
        /// </summary>
        public FESystem Structure { get; set; }

        #endregion //Properties


        #region Constructor

        public REXReinfAreasSlab(Application App) : base(App)
        {
            // An empty mesh. Results can only be attached to nodes already added to Structure.
            Structure = new FESystem();
        }

        #endregion //Constructor


        #region Overrides

        /// <summary>
        /// Overridable method used to handle setting data to schema. To do this method must be overriden and proper names for schema defined of each class.
        /// </summary>
        /// <param name="nameContext">Context requested by library. This context specifies for what type of the project the name is required</param>
        /// <returns>Schema unique name for the specified context</returns>
        protected override string OnGetExtensionName(REXExtensionNameContext nameContext)
        {
            // ContextProject gets the GUID; every other context gets the plain name.
            switch (nameContext)
            {
                case REXExtensionNameContext.ContextProject:
                    return ExtensionGuid;
                default:
                    return ExtensionName;
            }
        }

        /// <summary>
        /// Overridable method to handle data savings user needs to override this method to perform data savings.
        /// Override method should also call the base Save method.
        /// </summary>
        /// <param name="Data">Stream used to store issue data</param>
        /// <returns>Information about success of the operation</returns>
        internal override bool Save(ref BinaryWriter Data)
        {
            // Writes elements, then nodes, then results, before the base version double.
            Structure.Save(ref Data);

            return base.Save(ref Data);
        }

        /// <summary>
        /// Overridable method to handle data loading user needs to override this method to perform data loading.
        /// Override method should also call the base Load method.
        /// </summary>
        /// <param name="Data">Stream used to read data from</param>
        /// <returns>Information about success of the operation</returns>
        internal override bool Load(ref BinaryReader Data)
        {
            // Must run before base.Load, because the version double follows the mesh data in the
            // stream.
            Structure.Load(ref Data, VersionLoad);

            return base.Load(ref Data);
        }

        #endregion //Overrides


        #region Methods

        /// <summary>
        /// Ignored when nodeId is not already a node of Structure. A repeated call for the same
        /// node overwrites the earlier value.
        /// </summary>
        public void AddAreaTopAXResult(int nodeId, double value)
        {
            Structure.AddMeshResult(nodeId, eResultName.REINF_AX_TOP, value);
        }

        /// <summary>
        /// Same rule: nodeId must already exist as a node.
        /// </summary>
        public void AddAreaTopAYResult(int nodeId, double value)
        {
            Structure.AddMeshResult(nodeId, eResultName.REINF_AY_TOP, value);
        }

        /// <summary>
        /// Same rule: nodeId must already exist as a node.
        /// </summary>
        public void AddAreaBottomAXResult(int nodeId, double value)
        {
            Structure.AddMeshResult(nodeId, eResultName.REINF_AX_BOTTOM, value);
        }

        /// <summary>
        /// Same rule: nodeId must already exist as a node.
        /// </summary>
        public void AddAreaBottomAYResult(int nodeId, double value)
        {
            Structure.AddMeshResult(nodeId, eResultName.REINF_AY_BOTTOM, value);
        }

        #endregion //Methods
    }
}
