namespace ExtractorToolkitInterop
{
    //! Kind of a message attached to a geometry node. ERROR_TYPE is the error's other name.
    public enum GeometryNodeMessageType
    {
        Info,
        Warning,
        Error,
        ERROR_TYPE = Error
    }

    //! State of a viewable in the document structure.
    public enum GeometryNodeStatus
    {
        Initial,
        Succeed,
        Done,
        Failed,
        OutOfMemory
    }

    //! Kind of a viewable as the document structure names it.
    public enum ViewType
    {
        Undefined,
        FloorPlan,
        EngineeringPlan,
        AreaPlan,
        CeilingPlan,
        Elevation,
        Section,
        Detail,
        ThreeD,
        Schedule,
        DraftingView,
        DrawingSheet,
        Legend,
        Report,
        ProjectBrowser,
        SystemBrowser,
        CostReport,
        LoadsReport,
        PresureLossReport,
        PanelSchedule,
        ColumnSchedule,
        Walkthrough,
        Rendering,
        Internal
    }

    //! Gives the text of a message code.
    public interface IMessageCodeGetter
    {
        string getMessage(string code);
    }

    public delegate void MessageReporterDelegate(string message);
}
