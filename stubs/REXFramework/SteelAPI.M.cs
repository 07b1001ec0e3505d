// Stand-in for the modules' public API library (REX.API, REX.API.Steel): the contract a steel
// connection module offers to other programs (create/read a connection on the selection, exchange its
// data, switch the host context) and the content kinds and converter it exchanges with the hosts.
namespace REX.API
{
    /// <summary>Stand-in for the API's root namespace; the connection library imports it and uses none of its types.</summary>
    internal static class NamespaceAnchor { }
}

namespace REX.API.Steel
{
    /// <summary>
    /// The host a connection works in. The detailing, building-model and analysis hosts have a second name
    /// each (the steel flavour of the host); both names are the same context.
    /// </summary>
    public enum ESteelConnectionContext
    {
        Unknown = 0,
        SteelDesign = 1, RSASteel = 1,
        Revit = 2, RevitsSteel = 2,
        Robot = 3, RobotStructuralAnalysis = 3,
        AnyContext = 4
    }

    /// <summary>Kinds of catalogue content a connection uses.</summary>
    public enum EContentType { Section, Material, Bolt, Weld }

    /// <summary>Converts catalogue content (section, material, bolt, weld names) between a host and the general form.</summary>
    public interface IContentConverter
    {
        string Convert2General(EContentType type, string name);
        string Convert2Context(EContentType type, string name);
    }

    /// <summary>A steel connection module as other programs drive it.</summary>
    public interface ISteelConnection
    {
        object Execute();
        bool CreateConnectionOnSelection();
        object[] GetConnectionElements();
        object GetConnectionData();
        bool ReadConnectionFromSelection();
        void SetApplication(object app);
        void SetContext(ESteelConnectionContext context);
        void SetConnectionData(object data);
        void SetSelection(object[] selection, bool elements);
        void Reset();
        void RemoveConnection();
        void SetContentConverter(IContentConverter converter);
        void LoadDB(EContentType type, string dbName);
        void ClearDB(EContentType type);
    }
}
