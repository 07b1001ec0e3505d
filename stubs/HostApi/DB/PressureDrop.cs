// Stand-in for the host API's fitting and accessory pressure drop services (Autodesk.Revit.DB.Plumbing
// and Autodesk.Revit.DB.Mechanical: the pipe and duct server interfaces and the data the host hands
// them; Autodesk.Revit.DB.ExternalService.PressureDropCalculationType): the host asks the server that a
// fitting names for the loss coefficient of each pressure drop item.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.DB.ExternalService
{
    /// <summary>What the host asks of a pressure drop server; the bits may be combined.</summary>
    [Flags]
    public enum PressureDropCalculationType
    {
        Calculation = 1,
        DefaultData = 2,
        VerifyCurrent = 4,
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>What the pipe and duct forms share: the fitting asked about and the host's answers.</summary>
    public abstract partial class FittingAndAccessoryData
    {
        internal FittingAndAccessoryData(Element fitting, Entity entity, IList<double> connectorDiameters)
        {
            Fitting = fitting;
            Entity = entity;
            ConnectorDiameters = connectorDiameters;
        }

        /// <summary>The fitting or accessory element.</summary>
        internal Element Fitting { get; }
        internal Entity Entity { get; }
        internal IList<double> ConnectorDiameters { get; }
    }

    public abstract partial class FittingAndAccessoryPressureDropData
    {
        internal FittingAndAccessoryPressureDropData(int calculationType) { CalculationType = calculationType; }

        public int CalculationType { get; }
        public bool IsCurrentEntityValid { get; set; }

        /// <summary>The entity the server proposes for the fitting (applied by the host when the fitting has none).</summary>
        internal Entity DefaultEntity { get; private set; }

        public void SetDefaultEntity(Entity entity) => DefaultEntity = entity;
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public interface IPipeFittingAndAccessoryPressureDropServer : IExternalServer
    {
        bool Calculate(PipeFittingAndAccessoryPressureDropData data);
        bool IsApplicable(PipeFittingAndAccessoryPressureDropData data);
        Schema GetDataSchema();
    }

    public partial class PipeFittingAndAccessoryConnectorData
    {
        internal PipeFittingAndAccessoryConnectorData(double diameter) { Diameter = diameter; }
        public double Diameter { get; }
    }

    public partial class PipeFittingAndAccessoryData : FittingAndAccessoryData
    {
        internal PipeFittingAndAccessoryData(Element fitting, Entity entity, IList<double> connectorDiameters) : base(fitting, entity, connectorDiameters) { }

        public IList<PipeFittingAndAccessoryConnectorData> GetAllConnectorData() => new List<double>(ConnectorDiameters).ConvertAll(d => new PipeFittingAndAccessoryConnectorData(d));

        /// <summary>The entity of the server's schema that the fitting holds; null when it holds none.</summary>
        public Entity GetEntity() => Entity;
    }

    public partial class PipeFittingAndAccessoryPressureDropItem
    {
        internal PipeFittingAndAccessoryPressureDropItem(double velocityPressure) { VelocityPressure = velocityPressure; }

        public double VelocityPressure { get; }
        public double Coefficient { get; set; }
    }

    public partial class PipeFittingAndAccessoryPressureDropData : FittingAndAccessoryPressureDropData
    {
        private readonly PipeFittingAndAccessoryData m_data;
        private readonly IList<PipeFittingAndAccessoryPressureDropItem> m_items;

        internal PipeFittingAndAccessoryPressureDropData(int calculationType, PipeFittingAndAccessoryData data, IList<PipeFittingAndAccessoryPressureDropItem> items) : base(calculationType)
        {
            m_data = data;
            m_items = items;
        }

        public PipeFittingAndAccessoryData GetPipeFittingAndAccessoryData() => m_data;

        public IList<PipeFittingAndAccessoryPressureDropItem> GetPresureDropItems() => m_items;
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public interface IDuctFittingAndAccessoryPressureDropServer : IExternalServer
    {
        bool Calculate(DuctFittingAndAccessoryPressureDropData data);
        bool IsApplicable(DuctFittingAndAccessoryPressureDropData data);
        Schema GetDataSchema();
    }

    public partial class DuctFittingAndAccessoryConnectorData
    {
        internal DuctFittingAndAccessoryConnectorData(double diameter) { Diameter = diameter; }
        public double Diameter { get; }
    }

    public partial class DuctFittingAndAccessoryData : FittingAndAccessoryData
    {
        internal DuctFittingAndAccessoryData(Element fitting, Entity entity, IList<double> connectorDiameters) : base(fitting, entity, connectorDiameters) { }

        public IList<DuctFittingAndAccessoryConnectorData> GetAllConnectorData() => new List<double>(ConnectorDiameters).ConvertAll(d => new DuctFittingAndAccessoryConnectorData(d));

        /// <summary>The entity of the server's schema that the fitting holds; null when it holds none.</summary>
        public Entity GetEntity() => Entity;
    }

    public partial class DuctFittingAndAccessoryPressureDropItem
    {
        internal DuctFittingAndAccessoryPressureDropItem(double velocityPressure) { VelocityPressure = velocityPressure; }

        public double VelocityPressure { get; }
        public double Coefficient { get; set; }
    }

    public partial class DuctFittingAndAccessoryPressureDropData : FittingAndAccessoryPressureDropData
    {
        private readonly DuctFittingAndAccessoryData m_data;
        private readonly IList<DuctFittingAndAccessoryPressureDropItem> m_items;

        internal DuctFittingAndAccessoryPressureDropData(int calculationType, DuctFittingAndAccessoryData data, IList<DuctFittingAndAccessoryPressureDropItem> items) : base(calculationType)
        {
            m_data = data;
            m_items = items;
        }

        public DuctFittingAndAccessoryData GetDuctFittingAndAccessoryData() => m_data;

        public IList<DuctFittingAndAccessoryPressureDropItem> GetPresureDropItems() => m_items;
    }
}
