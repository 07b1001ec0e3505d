using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using REX.Common;
using REX.Common.Parameters;
using REX.Common.Revit.Storage;
using REX.Reinforcement.ReinfAreas.CalculationPoints;
using System.IO;

namespace REX.Reinforcement.ReinfAreas
{
    /// <summary>
    /// Base for the per-element stores of beam, column and slab results. Each instance owns one
    /// parameter store that calls back into OnSave/OnLoad through IREXReinfAreaSerialization.
    /// </summary>
    public abstract class REXReinfAreas : IREXReinfAreaSerialization
    {
        /// <summary>
        /// Static, so the value is shared by every instance of every derived class. Load overwrites
        /// it with the version read from the stream.
        /// </summary>
        public static double VersionLoad = 0;
        /// <summary>
        /// Written as a double at the end of every saved block. Loaders receive it as the version
        /// argument.
        /// </summary>
        public const double VersionCurrent = 1.0;

        private REXReinfAreaParameters Parameters;

        /// <summary>
        /// Creates the storage parameters and registers the extension name handler.
        /// </summary>
        /// <param name="App">Actual Revit application handle, required for the operational code to work properly</param>
        public REXReinfAreas(Application App)
        {
            // Resets the shared version so objects created in memory start at the current format
            // until something is loaded.
            VersionLoad = VersionCurrent;
            // Passes this object as the serialization callback, so the store's load and save end
            // in this class's Load and Save.
            Parameters = new REXReinfAreaParameters(this);
            // The store asks OnGetExtensionName for its schema name. Derived classes must override
            // it, because the base returns an empty string.
            Parameters.Setup(App, OnGetExtensionName);
        }


        /// <summary>
        /// Overridable method used to handle setting data to schema. To do this method must be overriden and proper names for schema defined of each class.
        /// </summary>
        /// <param name="nameContext">Context requested by library. This context specifies for what type of the project the name is required</param>
        /// <returns>Schema unique name for the specified context</returns>
        protected virtual string OnGetExtensionName(REXExtensionNameContext nameContext)
        {
            return string.Empty;
        }

        /// <summary>
        /// This method is used to save data of this class from actual object instance to specified Revit element.
        /// </summary>
        /// <param name="element">Element to save data to</param>
        /// <returns>Information about success of the operation</returns>
        public bool SaveToHost(Element element)
        {
            // Data is written as Base64 through the store. The store turns the binary stream into
            // strings.
            return Parameters.SaveToHost(element, REXSystem.DataOperationType.SerializationToBase64, true);
        }

        /// <summary>
        /// This method is used to load data into actual object instance from specified Revit element.
        /// </summary>
        /// <param name="element">Element to load data from</param>
        /// <returns>Information about success of the operation</returns>
        public bool LoadFromHost(Element element)
        {
            // Must use the same operation type as SaveToHost, or the stored strings cannot be read
            // back.
            return Parameters.LoadFromHost(element, REXSystem.DataOperationType.SerializationToBase64);
        }

        /// <summary>
        /// Removes data from specified element.
        /// </summary>
        /// <param name="element">Element from which data should be removed</param>
        /// <returns>Information about success of the operation</returns>
        public bool RemoveFromHost(Element element)
        {
            return Parameters.RemoveFromHost(element);
        }

        /// <summary>
        /// Overridable method to handle data savings user needs to override this method to perform data savings.
        /// Override method should also call the base Save method.
        /// </summary>
        /// <param name="Data">Stream used to store issue data</param>
        /// <returns>Information about success of the operation</returns>
        internal virtual bool Save(ref BinaryWriter Data)
        {
            // Derived Save writes its own data first and calls this last, so the version double
            // sits at the end of the block.
            Data.Write(VersionCurrent);

            return true;
        }

        /// <summary>
        /// Overridable method to handle data loading user needs to override this method to perform data loading.
        /// Override method should also call the base Load method.
        /// </summary>
        /// <param name="Data">Stream used to read data from</param>
        /// <returns>Information about success of the operation</returns>
        internal virtual bool Load(ref BinaryReader Data)
        {
            // Reads the trailing version double. Derived Load must read all of its own data before
            // calling this, in the same order Save wrote it.
            VersionLoad = Data.ReadDouble();

            return true;
        }

        /// <summary>
        /// This method is used by Revit serialization mechanism to load data from saved Revit file. It is invoked by Revit, developer should not call this method manually.
        /// </summary>
        /// <param name="Data">Stream containing data for reading</param>
        /// <returns>Information whether the load operation was successfull</returns>
        public bool OnLoad(ref BinaryReader Data)
        {
            // Entry point for the store. It dispatches to the most derived Load.
            return Load(ref Data);
        }

        /// <summary>
        /// This method is used by Revit serialization mechanism to save data to Revit file. It is invoked by Revit, developer should not call this method manually.
        /// </summary>
        /// <param name="Data">Stream used to store serialized data</param>
        /// <returns>Information whether the save operation was successfull</returns>
        public bool OnSave(ref BinaryWriter Data)
        {
            // Entry point for the store. It dispatches to the most derived Save.
            return Save(ref Data);
        }
    }
}
