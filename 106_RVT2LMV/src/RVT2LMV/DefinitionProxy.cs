using System;
using Autodesk.Revit.DB;

namespace RVT2LMV
{
    /// <summary>
    /// A convenient wrapper of Revit's Definition object, providing memory protection and caching for related members.
    /// </summary>
    public class DefinitionProxy : IDisposable
    {
        #region Public Constructors

        /// <summary>
        /// An explicit constructor taking a Definition object.
        /// The Definition object will be owned by the instance of this class.
        /// </summary>
        /// <param name="definition">The Definition object.</param>
        public DefinitionProxy(Definition definition)
        {
            // The field is set before the null check, so a failed construction leaves it null and
            // no Lazy caches are created.
            _definition = definition;

            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            // Each Lazy reads the wrapped Definition only on first access and keeps that value
            // afterwards, so later changes to the Definition are not seen.
            _cacheName = new Lazy<string>(InitializeName);
            _cacheParameterGroup = new Lazy<BuiltInParameterGroup>(InitializeParameterGroup);
            _cacheDataType = new Lazy<ForgeTypeId>(InitializeDataType);
            _cacheGroupTypeId = new Lazy<ForgeTypeId>(InitializeGroupTypeId);
        }

        #endregion Public Constructors

        #region Protected Variable

        /// <summary>
        /// A Definition object.
        /// </summary>
        protected Definition _definition;

        /// <summary>
        /// A cache of the string value for the Name member.
        /// </summary>
        protected Lazy<string> _cacheName;

        /// <summary>
        /// A cache of the value for the ParameterGroup member.
        /// </summary>
        protected Lazy<BuiltInParameterGroup> _cacheParameterGroup;

        /// <summary>
        /// A cache of the value for the DataType member.
        /// </summary>
        protected Lazy<ForgeTypeId> _cacheDataType;

        /// <summary>
        /// A cache of the value for the GroupTypeId member.
        /// </summary>
        protected Lazy<ForgeTypeId> _cacheGroupTypeId;

        #endregion Protected Variable

        #region Public Interfaces

        /// <summary>
        /// Access the Definition object owned by the instance of this class.
        /// </summary>
        public Definition Definition
        {
            get => _definition;
        }

        /// <summary>
        /// A property wrapper for the Name member to cache the string value.
        /// </summary>
        public string Name
        {
            get
            {
                // KeepAlive keeps this wrapper reachable until the cached value has been read, so
                // a finalizer cannot dispose the Definition in the middle of the call.
                string result = _cacheName.Value;
                System.GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// A property wrapper for the ParameterGroup member to cache the value.
        /// </summary>
        public BuiltInParameterGroup ParameterGroup
        {
            get
            {
                BuiltInParameterGroup result = _cacheParameterGroup.Value;
                System.GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// A wrapper to cache the return value for the GetDataType(void) member function.
        /// </summary>
        /// <returns></returns>
        public ForgeTypeId GetDataType()
        {
            var result = _cacheDataType.Value;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// A wrapper to cache the return value for the GetGroupTypeId(void) member function.
        /// </summary>
        /// <returns></returns>
        public ForgeTypeId GetGroupTypeId()
        {
            var result = _cacheGroupTypeId.Value;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// A method releasing all managed resources owned by this instance.
        /// </summary>
        /// <param name="disposing">Indicate whereas called by Dispose() or a finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the Definition; a finalizer call does
            // nothing. After this, any cache not yet read would fail on the null field.
            if (disposing)
            {
                // Release managed resource
                (_definition as IDisposable)?.Dispose();
                _definition = null;
            }
        }

        /// <summary>
        /// Dispose method defined by IDispose interface.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize comes after the release, so a finalizer can still run if
            // Dispose(true) throws.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion Public Interfaces

        #region Private Helpers

        /// <summary>
        /// A helper to simplify lazily initializing the Name member.
        /// </summary>
        /// <returns>See the implementation.</returns>
        protected string InitializeName()
        {
            // This runs on first access to Name. If the proxy has been disposed before that,
            // _definition is null and this line throws.
            string name = _definition.Name;
            GC.KeepAlive(this);
            return name;
        }

        /// <summary>
        /// A helper to simplify lazily initializing the ParameterGroup member.
        /// </summary>
        /// <returns>See the implementation.</returns>
        protected BuiltInParameterGroup InitializeParameterGroup()
        {
            BuiltInParameterGroup paramGroup = _definition.ParameterGroup;
            GC.KeepAlive(this);
            return paramGroup;
        }

        /// <summary>
        /// A helper to simplify lazily initializing the DataType member.
        /// </summary>
        /// <returns>See the implementation.</returns>
        protected ForgeTypeId InitializeDataType()
        {
            var dataType = _definition.GetDataType();
            GC.KeepAlive(this);
            return dataType;
        }

        /// <summary>
        /// A helper to simplify lazily initializing the GroupTypeId member.
        /// </summary>
        /// <returns>See the implementation.</returns>
        protected ForgeTypeId InitializeGroupTypeId()
        {
            var groupType = _definition.GetGroupTypeId();
            GC.KeepAlive(this);
            return groupType;
        }

        #endregion Private Helpers
    }

}
