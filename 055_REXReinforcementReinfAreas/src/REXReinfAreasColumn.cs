using Autodesk.Revit.ApplicationServices;
using REX.Common;
using REX.Reinforcement.ReinfAreas.CalculationPoints;
using System.Collections.Generic;
using System.IO;

namespace REX.Reinforcement.ReinfAreas
{
    /// <summary>
    /// Class column area reinforcement REX parameters.
    /// </summary>
    public class REXReinfAreasColumn : REXReinfAreas
    {

        #region ExtensionData

        /// <summary>
        /// Schema name used in every context except ContextProject.
        /// </summary>
        public const string ExtensionName = "ReinforcementColumnAreas";
        /// <summary>
        /// Identifier returned for ContextProject. Changing it stops existing elements from being
        /// found.
        /// </summary>
        public const string ExtensionGuid = "{00000000-0E2B-4F37-9FBC-EE8E18BCF769}";

        #endregion //ExtensionData

        #region Properties

        /// <summary>
        /// Saved list with calculation points for Column Area reinforcement.
        /// </summary>
        public List<ReinfAreaColumn> ReinfAreasList { get; set; }

        #endregion //Properties

        #region Constructor

        public REXReinfAreasColumn(Application App) : base(App)
        {
            // Starts empty, so saving a new object writes a count of zero.
            ReinfAreasList = new List<ReinfAreaColumn>();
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
            // Layout is an int32 count, then Position, B and H as doubles per entry, then the base
            // version. For example, 3 entries take 4 + 72 + 8 = 84 bytes.
            Data.Write(this.ReinfAreasList.Count);
            foreach (ReinfAreaColumn reinfArea in ReinfAreasList)
            {
                reinfArea.Save(ref Data);
            }

            // Must stay last so the version follows the list, matching Load.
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
            // Reads in the same order Save wrote: count, then entries.
            int IdsCount = Data.ReadInt32();
            for (int i = 0; i < IdsCount; i++)
            {
                ReinfAreaColumn reinfArea = new ReinfAreaColumn();

                // Passes the shared version, which at this point still holds the value set before
                // this block's trailing version is read.
                reinfArea.Load(ref Data, VersionLoad);
                ReinfAreasList.Add(reinfArea);
            }

            // Consumes the trailing version double after the list.
            return base.Load(ref Data);
        }

        #endregion //Overrides
    }
}
