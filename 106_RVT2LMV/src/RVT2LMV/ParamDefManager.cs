using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using log4net;
using System;
using System.Collections.Generic;

namespace RVT2LMV
{
    /// <summary>
    /// Extends the base proxy with lazy caches for InternalDefinition-only members such as
    /// BuiltInParameter, Id and Visible.
    /// </summary>
    public class InternalDefinitionProxy : DefinitionProxy
    {
        #region Public Constructors

        /// <summary>
        /// The constructor of the given internalDefinition.
        /// </summary>
        /// <param name="internalDefinition"></param>
        public InternalDefinitionProxy(InternalDefinition internalDefinition)
            : base(internalDefinition)
        {
            // The base class holds the same object as a Definition. This typed copy avoids a cast
            // on every read and is not cleared on dispose.
            _internalDefinition = internalDefinition;

            // If creating any cache throws, the finally block disposes the base before the
            // exception propagates, so a half-built proxy does not keep its Definition.
            bool initialized = false;
            try
            {
                _cacheBuiltInParameter = new Lazy<BuiltInParameter>(InitializeBuiltInParameter);
                _cacheId = new Lazy<ElementId>(InitializeId);
                _cacheVariesAcrossGroups = new Lazy<bool>(InitializeVariesAcrossGroups);
                _cacheVisible = new Lazy<bool>(InitializeVisible);
                _cacheParameterTypeId = new Lazy<ForgeTypeId>(InitializeParameterTypeId);
                _cacheTypeId = new Lazy<ForgeTypeId>(InitializeTypeId);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion Public Constructors

        #region Private Variable

        /// <summary>
        /// The member of given internalDefinition.
        /// </summary>
        private InternalDefinition _internalDefinition;

        /// <summary>
        /// The cache of value for the BuiltInParameter member.
        /// </summary>
        private Lazy<BuiltInParameter> _cacheBuiltInParameter;

        /// <summary>
        /// The cache of value for the Id member.
        /// </summary>
        private Lazy<ElementId> _cacheId;

        /// <summary>
        /// The cache of value for the VariesAcrossGroups member.
        /// </summary>
        private Lazy<bool> _cacheVariesAcrossGroups;

        /// <summary>
        /// The cache of value for the Visible member.
        /// </summary>
        private Lazy<bool> _cacheVisible;

        /// <summary>
        /// The cache of value for the ParameterTypeId member.
        /// </summary>
        private Lazy<ForgeTypeId> _cacheParameterTypeId;

        /// <summary>
        /// The cache of value for the GetTypeId member.
        /// </summary>
        private Lazy<ForgeTypeId> _cacheTypeId;

        #endregion Private Variable

        #region Private Helpers

        private BuiltInParameter InitializeBuiltInParameter()
        {
            BuiltInParameter builtInParameter = _internalDefinition.BuiltInParameter;
            GC.KeepAlive(this);
            return builtInParameter;
        }

        private ElementId InitializeId()
        {
            ElementId id = _internalDefinition.Id;
            GC.KeepAlive(this);
            return id;
        }

        private bool InitializeVariesAcrossGroups()
        {
            bool variesAcrossGroups = _internalDefinition.VariesAcrossGroups;
            GC.KeepAlive(this);
            return variesAcrossGroups;
        }

        private bool InitializeVisible()
        {
            bool visible = _internalDefinition.Visible;
            GC.KeepAlive(this);
            return visible;
        }

        private ForgeTypeId InitializeParameterTypeId()
        {
            ForgeTypeId parameterTypeId = _internalDefinition.GetParameterTypeId();
            GC.KeepAlive(this);
            return parameterTypeId;
        }

        private ForgeTypeId InitializeTypeId()
        {
            ForgeTypeId typeId = _internalDefinition.GetTypeId();
            GC.KeepAlive(this);
            return typeId;
        }

        #endregion Private Helpers

        #region Public Interfaces

        /// <summary>
        /// A property wrapper for the member InternalDefinition.
        /// </summary>
        public InternalDefinition InternalDefinition
        {
            get => _internalDefinition;
        }

        /// <summary>
        /// A property wrapper for the BuiltInParameter member, caching the value.
        /// </summary>
        public BuiltInParameter BuiltInParameter
        {
            get
            {
                BuiltInParameter result = _cacheBuiltInParameter.Value;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        ///  A property wrapper for the Id member, caching the value.
        /// </summary>
        public ElementId Id
        {
            get
            {
                ElementId result = _cacheId.Value;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// A property wrapper for the VariesAcrossGroups member, caching the value.
        /// </summary>
        public bool VariesAcrossGroups
        {
            get
            {
                bool result = _cacheVariesAcrossGroups.Value;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// A property wrapper for the Visible member, caching the value.
        /// </summary>
        public bool Visible
        {
            get
            {
                bool result = _cacheVisible.Value;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// A property wrapper for the IsValidObject member.
        /// </summary>
        public bool IsValidObject
        {
            get
            {
                // IsValidObject is read on every access and never cached, because validity can
                // change after the first call.
                bool result = _internalDefinition.IsValidObject;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// A wrapper to cache the return value for the GetParameterTypeId member function.
        /// </summary>
        /// <returns></returns>
        public ForgeTypeId GetParameterTypeId()
        {
            var result = _cacheParameterTypeId.Value;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// A wrapper to cache the return value for the GetTypeId member function.
        /// </summary>
        /// <returns></returns>
        public ForgeTypeId GetTypeId()
        {
            var result = _cacheTypeId.Value;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Release all managed and unmanaged resources owned by this instance.
        /// </summary>
        /// <param name="disposing">Indicate whereas this method is being called from Dispose() or a finalizer.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The empty try with the base call in finally makes the release run in a finally
            // block, which delays thread aborts until it completes.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion Public Interfaces
    }

    /// <summary>
    /// Caches the definition proxies of parameters and their English, localized and group names.
    /// </summary>
    public class ParamDefManager : IParamDefManager, IDisposable
    {
        /// <summary>
        /// All four caches are keyed by the parameter's ElementId. Each one is created on first use
        /// and is null until then.
        /// </summary>
        private Dictionary<ElementId, DefinitionProxy> _cache;
        private Dictionary<ElementId, string> _cacheEnglishName;
        private Dictionary<ElementId, string> _cacheLocalizedName;
        private Dictionary<ElementId, string> _cacheGroupName;

        public ParamDefManager()
        {
            _cache = null;
            _cacheEnglishName = null;
        }

        /// <summary>
        /// Drops all caches.
        /// </summary>
        public virtual void Clear()
        {
            // Clear only drops the references; it does not dispose the cached proxies. Use Dispose
            // when the Definitions should be released.
            Clear(ref _cache);
            Clear(ref _cacheEnglishName);
            Clear(ref _cacheLocalizedName);
            Clear(ref _cacheGroupName);
        }

        private void Clear<TKey, TValue>(ref Dictionary<TKey, TValue> cache)
        {
            if (cache != null)
            {
                (cache as IDisposable)?.Dispose();
                cache = null;
            }
            GC.KeepAlive(this);
        }

        private void DisposeCache()
        {
            if (_cache != null)
            {
                // Each proxy is disposed, and so is every ElementId key that implements
                // IDisposable. The dictionary itself is kept.
                foreach (ElementId paramId in _cache.Keys)
                {
                    DefinitionProxy defProxy = _cache[paramId];
                    if (defProxy != null)
                    {
                        defProxy.Dispose();
                    }
                    (paramId as IDisposable)?.Dispose();
                }
                (_cache as IDisposable)?.Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gets the cached definition proxy of the given parameter, creating it on first use.
        /// </summary>
        public virtual DefinitionProxy GetParamDef(Parameter param)
        {
            if (param == null)
            {
                return null;
            }

            if (_cache == null)
            {
                _cache = new Dictionary<ElementId, DefinitionProxy>();
            }

            ElementId paramId = param.Id;
            // The first proxy cached for an id is returned for all later parameters with the same
            // id, even if they belong to other elements.
            if (!_cache.ContainsKey(paramId))
            {
                Definition definition = param.Definition;
                // A parameter without a Definition is not cached, so it is looked up again on
                // every call.
                if (definition == null)
                {
                    GC.KeepAlive(this);
                    return null;
                }

                if (definition is InternalDefinition)
                {
                    _cache[paramId] = new InternalDefinitionProxy(definition as InternalDefinition);
                }
                else
                {
                    _cache[paramId] = new DefinitionProxy(definition);
                }
            }

            DefinitionProxy result = _cache[paramId];
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the cached English name of the given parameter.
        /// </summary>
        public virtual string GetEnglishName(ElementId paramId, DefinitionProxy defProxy)
        {
            if (defProxy == null)
            {
                return null;
            }

            if (_cacheEnglishName == null)
            {
                _cacheEnglishName = new Dictionary<ElementId, string>();
            }

            // The name cache is keyed only by paramId, so a different defProxy passed later for
            // the same id is ignored.
            if (!_cacheEnglishName.ContainsKey(paramId))
            {
                string name;
                InternalDefinitionProxy internalDefProxy = defProxy as InternalDefinitionProxy;
                if (internalDefProxy == null || internalDefProxy.BuiltInParameter == BuiltInParameter.INVALID)
                {
                    name = defProxy.Name;
                }
                else
                {
                    // Built-in parameters take their label from the BuiltInParameter in US
                    // English; other definitions fall back to their own, possibly localized, Name.
                    name = LabelUtils.GetLabelFor(internalDefProxy.BuiltInParameter, LanguageType.English_USA);
                }
                _cacheEnglishName[paramId] = name;
                GC.KeepAlive(this);
                return name;
            }

            string result = _cacheEnglishName[paramId];
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the cached localized name of the given parameter.
        /// </summary>
        public virtual string GetLocalizedName(ElementId paramId, DefinitionProxy defProxy)
        {
            if (defProxy == null)
            {
                return null;
            }

            if (_cacheLocalizedName == null)
            {
                _cacheLocalizedName = new Dictionary<ElementId, string>();
            }

            if (!_cacheLocalizedName.ContainsKey(paramId))
            {
                string name = defProxy.Name;
                _cacheLocalizedName[paramId] = name;
                GC.KeepAlive(this);
                return name;
            }

            string result = _cacheLocalizedName[paramId];
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the cached group name of the given parameter.
        /// </summary>
        public virtual string GetGroupName(ElementId paramId, DefinitionProxy defProxy)
        {
            if (defProxy == null)
            {
                return null;
            }

            if (_cacheGroupName == null)
            {
                _cacheGroupName = new Dictionary<ElementId, string>();
            }

            if (!_cacheGroupName.ContainsKey(paramId))
            {
                // The group label is looked up in the current UI language, so it can differ from
                // the English name cache.
                string name = LabelUtils.GetLabelFor(defProxy.ParameterGroup);
                _cacheGroupName[paramId] = name;
                GC.KeepAlive(this);
                return name;
            }

            string result = _cacheGroupName[paramId];
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Release all managed resources owned by this instance.
        /// </summary>
        /// <param name="disposing">Indicate whereas this method is being called from Dispose() or a finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeCache();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(ParamDefManager));
    }
}
