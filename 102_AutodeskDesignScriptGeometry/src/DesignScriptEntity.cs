using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using DynamoServices;
using Autodesk.DesignScript.Interfaces;
using System.Linq;
using System.Globalization;
using Autodesk.DesignScript.Geometry.Core;
using Autodesk.DesignScript.Geometry.Properties;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// An abstract class to encapsulate the DesignScriptHost object with some DesignScript behavior
    /// </summary>
    [SupressImportIntoVM]
    public abstract class DesignScriptEntity : IDisposable, IGraphicItem, IInstanceableGraphicItem
    {
        #region internal members

        /// <summary>
        /// The host entity. It is null until a lazily constructed wrapper is first read, and null
        /// again after Dispose(true).
        /// </summary>
        private IDesignScriptEntity mEntity;
        /// <summary>
        /// Builds the host on first access to HostImpl. It is cleared on dispose, so a disposed
        /// wrapper is never rebuilt.
        /// </summary>
        protected Func<IDesignScriptEntity> mConstructor;

        // ASM extents
        private const double AsmModelerUpperExtent = 10000.0;
        /// <summary>
        /// These bounds describe the safe range for values in kernel units, that is, after division
        /// by scaleFactor.
        /// </summary>
        private const double AsmModelerLowerExtent = 1e-4;

        /// <summary>
        /// The thread that created the wrapper or its host; Dispose compares against it.
        /// </summary>
        internal int constructorThreadId;
        internal bool disposedWrongThread;
       
        /// <summary>
        /// Cached after the first GetHashCode, so the hash stays fixed for the wrapper's lifetime,
        /// even after the host is released.
        /// </summary>
        private int? mHashCode;
        #endregion

        internal T Track<T>(T childGeometry) where T: DesignScriptEntity
        {
            // Any earlier parent is overwritten. The same child object is returned so calls can be
            // chained.
            childGeometry.Tags.Parent = this;
            return childGeometry;
        }

        internal IEnumerable<T> Track<T>(IEnumerable<T> childGeometries) where T: DesignScriptEntity
        {
            // Select is lazy. Parents are set only when the result is enumerated, and set again on
            // each enumeration.
            return childGeometries.Select(x => this.Track<T>(x));
        }

        internal T[] Track<T>(T[] childGeometries) where T : DesignScriptEntity
        {
            // ToArray forces the tagging at once, unlike the IEnumerable overload.
            return childGeometries.Select(x => this.Track<T>(x)).ToArray();
        }


        /// <summary>
        /// Track information about where a DS Entity was constructed.
        /// </summary>
        [SupressImportIntoVM]
        public EntityTags Tags = new EntityTags(null, null);
 
        /// <summary>
        /// No host is created here; HostImpl calls the constructor on first use.
        /// </summary>
        internal DesignScriptEntity(Func<IDesignScriptEntity> constructor)
        {
            mConstructor = constructor;
            constructorThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            HostFactory.Instance.clearPendingDisposals();
        }

        internal DesignScriptEntity(IDesignScriptEntity entity, bool persist = true)
        {
            InitEntity(entity);
        }

        internal void InitEntity(IDesignScriptEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("host", Resources.NullIDesignScriptEntityException);

            // A host already owned by another wrapper is rejected, so two wrappers never dispose
            // the same host.
            if (entity.Owner != null)
                throw new ArgumentException(Resources.OwnerExistingException, "host");

            // set hostObject
            mEntity = entity;
            mEntity.SetOwner(this);
            // Recorded again because a lazy host may be built on a different thread from the one
            // that created the wrapper.
            constructorThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            HostFactory.Instance.clearPendingDisposals();
        }

        public void Dispose()
        {
            // DisposeDisplayable runs only while the application is executing; the entity itself
            // is disposed either way.
            if (Application.Instance.IsExecuting)
            {
                DisposeDisplayable();
            }
            Dispose(true);
            // After explicit disposal the finalizer's queued-disposal path is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This function will only be called if DS is executing
        /// it will get called by People making API calls from their c# projects
        /// but this will not be called if Dynamo / DS Executable is dispoing DS Geoemtry
        /// </summary>
        protected virtual void DisposeDisplayable()
        { 
            
        }
        
        ~DesignScriptEntity()
        {
            // disposing = false indicates that we are being garbage collected
            // by the .NET runtime. We want the schedule to be run with idle
            // thread
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                // Disposal on another thread is only flagged; the host is still disposed below.
                if (constructorThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    disposedWrongThread = true;
                }

                if (mEntity != null)
                    mEntity.Dispose();
                mEntity = null;
                mConstructor = null;
                // Only this branch sets IsDisposed. The finalizer path leaves it false.
                IsDisposed = true;
            }
            else
            {
                // Exceptions are swallowed because an exception escaping a finalizer would end the
                // process.
                try
                {
                    // This is called from finalizer, queue 'IDesignScriptEntity'
                    // for disposal logic (when idle thread is available).
                    HostFactory.Instance.MarkDSEntityForDisposal(this);
                }
                catch (Exception) // Suppress any exception here.
                {
                }
            }
        }

        internal bool IsDisposed
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the string representation of this geometric object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var host = HostImpl;
            return host == null ? base.ToString() : host.ToString();
        }

        /// <summary>
        /// Hashcode override.
        /// </summary>
        /// <returns></returns>
        public sealed override int GetHashCode()
        {
            if (mHashCode == null)
                mHashCode = ComputeHashCode();
            return (int)mHashCode;
        }

        public sealed override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Null and non-entity objects compare unequal. Entities go on to the virtual overload.
            var other = obj as DesignScriptEntity;
            return other != null && Equals(other);
        }

        public void Tessellate(IRenderPackage package, TessellationParameters parameters)
        {
            var graphicItem = HostImpl as IGraphicItem;
            if (graphicItem == null)
                return;

            // This overwrites the caller's ScaleFactor so the host tessellates at the current
            // scale. The instancing methods below do the same.
            parameters.ScaleFactor = scaleFactor;
            graphicItem.Tessellate(package, parameters);
        }

        public Guid BaseTessellationGuid
        {
            get
            {
                var item = HostImpl as IInstanceableGraphicItem;
                // A fixed GUID is returned when the host does not support instancing.
                return item == null ? new Guid("0CCF1293-E524-416D-8A2D-E57C0B4737E9") : item.BaseTessellationGuid;
            }
        }

        public bool InstanceInfoAvailable
        {
            get
            {
                var item = HostImpl as IInstanceableGraphicItem;
                return item != null && item.InstanceInfoAvailable;
            }
        }

        void IInstanceableGraphicItem.AddBaseTessellation(IInstancingRenderPackage package,
                                                          TessellationParameters parameters)
        {
            var item = HostImpl as IInstanceableGraphicItem;
            if (item != null)
            {
                parameters.ScaleFactor = scaleFactor;
                item.AddBaseTessellation(package, parameters);
            }
        }

        void IInstanceableGraphicItem.AddInstance(IInstancingRenderPackage package,
                                                  TessellationParameters parameters, string labelKey)
        {
            var item = HostImpl as IInstanceableGraphicItem;
            if (item != null)
            {
                parameters.ScaleFactor = scaleFactor;
                item.AddInstance(package, parameters, labelKey);
            }
        }

        #region Internal static functions / methods
        internal virtual IDesignScriptEntity HostImpl
        {
            get
            {
                // Lazy hosts are built on the first read. After Dispose both fields are null and
                // this returns null.
                if (mEntity == null && mConstructor != null)
                {
                    InitEntity(mConstructor());
                }
                return mEntity;
            }
        }
        #endregion

        public static double scaleFactor
        {
            get
            {
                // Read on every access, so a change to the factory's scale affects later
                // conversions for every entity, including existing ones.
                return HostFactory.Instance.ScaleFactor;
            }
        }

        /// <summary>
        /// We find the order of magnitude and place the geometry between this range.
        /// </summary>
        private static Dictionary<double, string> scaleRanges = new Dictionary<double,string> {
            {0.01, "Small"},
            {1, "Medium"},
            {100, "Large"},
            {AsmModelerUpperExtent, "Extra Large"}
        };

        /// <summary>
        /// Get the recommended scaling factor
        /// </summary>
        /// <remarks>
        /// For the new scale factor, we adjust the order of magnitude to be a multiple of two to prevent frequent switching between units when the user is mostly working in some units.
        /// We order of magnitude is not a power of two, we round this and get a new scale factor, eg:
        /// OoM = 4.3 -> recommends 5 -> scaleFactor = 10^5 -> adjusted to power of two, to prevent wrong usage: scaleFactor = 10^6
        /// </remarks>
        /// <param name="input"></param>
        /// <returns>The displayed measurement unit string and the minimum and maximum values of the corresponding range respectively</returns>
        private static Tuple<string,double,double> RecommendedScaleFactor(double input)
        {
            double orderOfMagnitude = 0.0;
            // Example with scaleFactor 1: input 50000 gives y = 5 and log10 0.70, which rounds up
            // to 1 and is made even as 2. That gives scale 100, "Large", and a range of 0.01 to
            // 1,000,000.
            double val = input / scaleFactor;

            // If neither branch applies, the order stays 0, which gives "Medium" and a range of
            // 0.0001 to 10,000.
            if (val >= AsmModelerUpperExtent)
            {
                double y = input / AsmModelerUpperExtent;
                double roundm = Math.Log10(y);
                // An exact power of ten moves up one order. Input 100000 gives log10 1, which
                // becomes 2.
                if (roundm % 1 == 0)
                    roundm = roundm + 1;
                orderOfMagnitude = Math.Ceiling(roundm);
            }
            else if (val <= AsmModelerLowerExtent)
            {
                double y = input / AsmModelerLowerExtent;
                double roundm = Math.Log10(y);
                if (roundm % 1 == 0)
                    roundm = roundm - 1;
                orderOfMagnitude = Math.Floor(roundm);
            }
            
            // Odd orders move away from zero to the next even one, so 3 becomes 4 and -3 becomes
            // -4.
            if (orderOfMagnitude % 2 != 0)
            {
                orderOfMagnitude = (orderOfMagnitude > 0) ? (orderOfMagnitude + 1) : (orderOfMagnitude - 1);
            }

            // Recommended range limitation under 2, over 4: 
            if (orderOfMagnitude < -2)
            {
                orderOfMagnitude = -2;
            }
            else if (orderOfMagnitude > 4)
            {
                orderOfMagnitude = 4;
            }
            
            // The lookup below needs scale to equal one of the scaleRanges keys exactly (0.01, 1,
            // 100 or 10000). Any other value throws KeyNotFoundException.
            double scale = Math.Pow(10, orderOfMagnitude);

            // Item2 and Item3 are the safe extents multiplied by scale. For scale 100 they are
            // 0.01 and 1,000,000.
            return new Tuple<string, double, double>(scaleRanges[scale], scale * AsmModelerLowerExtent, scale * AsmModelerUpperExtent);
        }

        /// <summary>
        /// Check if value is outside of ASM safe range
        /// </summary>
        /// <param name="args"></param>
        protected static void CheckArgsForAsmExtents(List<double> args)
        {
            // Get the max extent provided by user
            double maxInput = args.Max();
            // Compared in kernel units. With scaleFactor 1, an input of 20000 warns; with
            // scaleFactor 100 it becomes 200 and does not warn.
            double val = maxInput / scaleFactor;
            
            if (val >= AsmModelerUpperExtent)
            {
                var scale = RecommendedScaleFactor(maxInput);
                string warn = string.Empty;
                if (scale.Item2 > 1e8) {
                    warn = Resources.ModelerExtentsExceeded;
                }
                else
                    warn = string.Format(Resources.OutsideAllowableModelingRange, scale.Item1.ToString(CultureInfo.CurrentUICulture), scale.Item2.ToString(CultureInfo.CurrentUICulture), scale.Item3.ToString("N0", CultureInfo.CurrentUICulture));

                // Only a warning is logged; the caller goes on to use the value.
                LogWarningMessageEvents.OnLogWarningMessage(warn);
            }
        }

        /// <summary>
        /// A virtual method used to determine if the two geometries are equal.
        /// </summary>
        /// <param name="dsentity"></param>
        /// <returns></returns>
        protected virtual bool Equals(DesignScriptEntity dsentity)
        {
            if (HostImpl == null)
                return false;

            var otherHost = dsentity.HostImpl;
            if (mEntity == otherHost)
                return true;
            if (otherHost == null)
                return false;

            // Different hosts count as equal when their hash codes match.
            return mEntity.GetHashCode() == otherHost.GetHashCode();
        }

        /// <summary>
        /// A virtual method call to compute the hashcode.
        /// </summary>
        /// <returns></returns>
        protected virtual int ComputeHashCode()
        {
            var hashCode = mEntity == null ? 0 : mEntity.GetHashCode();
            // Zero is treated as "no hash" and falls back to the wrapper's identity hash.
            if (hashCode != 0)
                return hashCode;

            // If the entity itself does not return a valid hashcode, we try 
            // the most fixed one that we can do. This might not be the ideal
            // case, but it's better than using random number.
            return base.GetHashCode();
        }
    }
}
