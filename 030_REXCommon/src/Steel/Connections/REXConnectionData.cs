/*
 * Base data for a steel connection, holding the source context, optional extra parameters and
 * serialization flags. The source context starts as AnyContext. The two IfSerialize methods
 * combine the data mode with the flag bits to decide what gets written.
 */
using Autodesk.REX.Framework;
using REX.API.Steel;

namespace REX.Common.Steel.Connections
{
    public abstract class REXConnectionData<T_Data> : REXData
    {
        #region variables

        private ESteelConnectionContext _SourceContext;

        private REXSerializableObject _AdditionalParameters;
        private ESerializeContext _SerializeContext;

        #endregion

        #region abstract

        public abstract bool IfGeometryFit(T_Data d);
        public abstract void ActualizeParameters(T_Data d);

        #endregion

        #region convert 2 context

        public ESteelConnectionContext SourceContext
        {
            get { return _SourceContext; }
            set { _SourceContext = value; }
        }

        #endregion
        #region properties

        public REXSerializableObject AdditionalParameters
        {
            get { return _AdditionalParameters; }
            set { _AdditionalParameters = value; }
        }

        public ESerializeContext SerializeContext
        {
            get { return _SerializeContext; }
            set { _SerializeContext = value; }
        }

        #endregion

        public REXConnectionData(REXExtension Ext) : base(Ext)
        {
            SourceContext = ESteelConnectionContext.AnyContext;
        }

        /// <summary>
        /// Extension mode always serializes the connection; otherwise the Connection bit decides,
        /// so flags Connection | Additional give true.
        /// </summary>
        public virtual bool IfSerializeConnection()
        {
            if (Mode == DataMode.Extension) return true;
            return (SerializeContext & ESerializeContext.Connection) != 0;
        }

        /// <summary>
        /// Extension mode never serializes the additional parameters, whatever the flags; otherwise
        /// the Additional bit decides.
        /// </summary>
        public virtual bool IfSerializeAdditional()
        {
            if (Mode == DataMode.Extension) return false;
            return (SerializeContext & ESerializeContext.Additional) != 0;
        }

        public abstract void ConvertContent2General(IContentConverter ContentConverter);
        public abstract void ConvertContent2Context(IContentConverter ContentConverter);
    }
}
