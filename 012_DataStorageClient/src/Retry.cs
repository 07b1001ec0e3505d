/*
 * Runs service calls through an IRetryAlgorithm. Each typed wrapper packs its arguments into an
 * object array, passes the delegate and array to WorkerMethodForRetrying, and reads results back
 * from the list it returns. Slot 0 holds the delegate's return value and slot i+1 holds argument i
 * after the call, which is how out parameters come back. The worker also supplies a default
 * algorithm when none is set. If requested at construction, it turns caught exceptions into the
 * client's managed exception types.
 */
using System;
using System.ServiceModel;

namespace DataStorageClient
{
    /// <summary>
    /// Retry is for service based on user setting.
    /// </summary>
    internal class Retry
    {
        /// <summary>
        /// Shared by every call on this instance. If left null, it is replaced on first use by a
        /// default algorithm that is then kept.
        /// </summary>
        private IRetryAlgorithm m_retryAlgo;
        /// <summary>
        /// When false, anything the algorithm throws passes through unchanged. When true, it is
        /// converted to a managed client exception.
        /// </summary>
        private Boolean m_interceptException;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="retryAlgo">Revit Server retry algorithm.</param>
        public Retry(IRetryAlgorithm retryAlgo, Boolean interceptException = false)
        {
            // retryAlgo may be null here; WorkerMethodForRetrying fills in the default later.
            m_retryAlgo = retryAlgo;
            m_interceptException = interceptException;
        }

        /// <summary>
        /// Revit Server retry algorithm.
        /// </summary>
        public IRetryAlgorithm RetryAlgorithm
        {
            get { return m_retryAlgo; }
            // The setter can swap the algorithm between calls; a null value brings back the
            // default on the next call.
            set { m_retryAlgo = value; }
        }

        /// <summary>
        /// Func and Action cannot declare out parameters, so the custom delegate types in this
        /// class exist to carry them.
        /// </summary>
        public delegate
        void delVoidSTTTUiiiio<S, T, U>(S s, T t, T t2, T t3, out U v);

        public void RetVoidFiveDiffParamIIIIO<S, T, U>(
            delVoidSTTTUiiiio<S, T, U> del, S s, T t, T t2, T t3, out U u)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            // An out parameter must be definitely assigned before it can be read into the argument
            // array, so it starts at default(U). The value read back later is whatever the
            // algorithm leaves in that slot.
            u = default(U);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, t2, t3, u });
            // Array {s, t, t2, t3, u} becomes list [ret, s, t, t2, t3, u], so u sits at index 5.
            // The void delegate's slot 0 is ignored.
            u = (U)objList[5];
        }

        /// <summary>
        /// Each delegate type below fixes one return type and parameter list. Repeated generic
        /// parameters, such as two T inputs, share one type.
        /// </summary>
        public delegate
        void delVoidSTUiio<S, T, V>(S s, T t, out V v);

        public delegate
        void delVoidSTUViiio<S, T, U, V>(S s, T t, U u, out V v);

        public delegate
        Boolean delBoolSTUUViiooo<S, T, U, V>(S s, T t, out U u, out U u2, out V v);

        public delegate
        Boolean delBoolSTUVVWiiiiio<S, T, U, V, W>(S s, T t, U u, V v1, V v2, out W w);

        public delegate
        Boolean delBoolSTUVVWXiiiiiio<S, T, U, V, W, X>(S s, T t, U u, V v1, V v2, W w, out X x);

        public delegate
        Boolean delBoolSTTUUiiioo<S, T, U>(S s, T t1, T t2, out U u1, out U u2);

        public Boolean RetBoolThreeDiffParamIIIOO<S, T, U>(delBoolSTTUUiiioo<S, T, U> del,
            S s, T t1, T t2, out U u1, out U u2)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            u1 = default(U);
            u2 = default(U);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t1, t2, u1, u2 });
            // Arguments {s, t1, t2, u1, u2} map to list indices 1 to 5, so the two outs are read
            // from 4 and 5.
            u1 = (U)objList[4];
            u2 = (U)objList[5];
            // Convert.ToBoolean unboxes the delegate's bool result; a null in slot 0 would come
            // back as false.
            return System.Convert.ToBoolean(objList[0]);
        }

        public delegate
        Boolean delBoolSTUViiio<S, T, U, V>(S s, T t, U u, out V v);

        public delegate
        Boolean delBoolSTUViooo<S, T, U, V>(S s, out T t, out U u, out V v);

        public delegate
        Boolean delBoolSTUiio<S, T, U>(S s, T t, out U u);

        public delegate
        Boolean delBoolSTUioo<S, T, U>(S s, out T t, out U u);

        public delegate
        bool delBoolSTio<S, T>(S s, out T t);

        public delegate
        System.Collections.Generic.List<R> delGenericListSTUiioo<R, S, T, U, V>(S s, T t, out U u, out V v);

        /// <summary>
        /// LockStatus delegates return a lock state directly, so their wrappers cast slot 0 instead
        /// of converting it.
        /// </summary>
        public delegate
        Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks.LockStatus delLockStatusSTUV<S, T, U, V>(S s, T t, U u, out V v);

        public delegate
        Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks.LockStatus delLockStatusRSTUV<R, S, T, U, V>(R r, S s, T t, U u, out V v);

        public delegate
        Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message.ServerStatisticsResponseMessage delServerStatisticsResponseMessageSTUiii<S, T, U>(S s, T t, U u);

        public delegate
        Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ValidationStatus delValStatSTio<S, T>(S s, out T t);

        public Boolean RetBoolThreeDiffParamIIO<S, T, U>(
            delBoolSTUiio<S, T, U> del, S s, T t, out U u)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            u = default(U);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u });
            // Three arguments fill indices 1 to 3; the single out is the last.
            u = (U)objList[3];
            return System.Convert.ToBoolean(objList[0]);
        }

        public Boolean RetBoolThreeDiffParamIOO<S, T, U>(
            delBoolSTUioo<S, T, U> del, S s, out T t, out U u)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            t = default(T);
            u = default(U);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u });
            // With one input first, the outs t and u land at indices 2 and 3.
            t = (T)objList[2];
            u = (U)objList[3];
            return System.Convert.ToBoolean(objList[0]);
        }

        public Boolean RetBoolTwoDiffParamIO<S, T>(
            delBoolSTio<S, T> del, S s, out T t)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            t = default(T);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t });
            // Two arguments give list [ret, s, t], so t is at index 2.
            t = (T)objList[2];
            return System.Convert.ToBoolean(objList[0]);
        }

        public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ValidationStatus RetValidationStatusTwoDiffParamIO<S, T>(
            delValStatSTio<S, T> del, S s, out T t)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            t = default(T);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t });
            t = (T)objList[2];
            // Unlike the bool wrappers, the result is a direct cast, so slot 0 must hold a
            // ValidationStatus.
            return (Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ValidationStatus)objList[0];
        }

        public System.Collections.Generic.List<R> RetGenericListFourDiffParamIIOO<R, S, T, U, V>(delGenericListSTUiioo<R, S, T, U, V> del,
            S s, T t, out U u, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            u = default(U);
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v });
            u = (U)objList[3];
            v = (V)objList[4];
            // Slot 0 is cast to List<R>, so the delegate's return must be such a list. The outs u
            // and v are at indices 3 and 4.
            return (System.Collections.Generic.List<R>)objList[0];
        }

        public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks.LockStatus RetLockStatusFourDiffParamIIIO<S, T, U, V>(delLockStatusSTUV<S, T, U, V> del,
            S s, T t, U u, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v });
            v = (V)objList[4];
            // Four arguments put the out v at index 4, one past the last input.
            return (Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks.LockStatus)objList[0];
        }

        public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks.LockStatus 
        RetLockStatusFiveDiffParamIIIIO<R, S, T, U, V>(delLockStatusRSTUV<R, S, T, U, V> del,
            R r, S s, T t, U u, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = 
                new System.Collections.Generic.List<Object>();
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { r, s, t, u, v });
            // The leading r shifts every slot by one, so v moves to index 5.
            v = (V)objList[5];
            return (Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks.LockStatus)objList[0];
        }

        public void RetVoidThreeDiffParamIIO<S, T, U>(
            delVoidSTUiio<S, T, U> del, S s, T t, out U u)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            u = default(U);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u });
            // Void variant of the two-input, one-out shape: u is read from index 3 and the return
            // slot is dropped.
            u = (U)objList[3];
        }

        public Boolean RetBoolFourDiffParamIIIO<S, T, U, V>(
            delBoolSTUViiio<S, T, U, V> del, S s, T t, U u, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v });
            v = (V)objList[4];
            return System.Convert.ToBoolean(objList[0]);
        }

        public void RetVoidFourDiffParamIIIO<S, T, U, V>(
            delVoidSTUViiio<S, T, U, V> del, S s, T t, U u, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v });
            // Same layout as RetBoolFourDiffParamIIIO, but without a result.
            v = (V)objList[4];
        }

        public Boolean RetBoolFourDiffParamIOOO<S, T, U, V>(
            delBoolSTUViooo<S, T, U, V> del, S s, out T t, out U u, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            t = default(T);
            u = default(U);
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v });
            // Three outs follow the single input, at indices 2, 3 and 4.
            t = (T)objList[2];
            u = (U)objList[3];
            v = (V)objList[4];
            return System.Convert.ToBoolean(objList[0]);
        }

        public Boolean RetBoolSixDiffParamIIIIIO<S, T, U, V, W>(
            delBoolSTUVVWiiiiio<S, T, U, V, W> del, S s, T t, U u, V v1, V v2, out W w)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            w = default(W);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v1, v2, w });
            // Six arguments, the last an out, so w is read from index 6.
            w = (W)objList[6];
            return System.Convert.ToBoolean(objList[0]);
        }

        public Boolean RetBoolSixDiffParamIIIIIIO<S, T, U, V, W, X>(
            delBoolSTUVVWXiiiiiio<S, T, U, V, W, X> del, S s, T t, U u, V v1, V v2, W w, out X x)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            x = default(X);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u, v1, v2, w, x });
            // Seven arguments; x, the last, is at index 7.
            x = (X)objList[7];
            return System.Convert.ToBoolean(objList[0]);
        }

        public Boolean RetBoolFiveDiffParamIIOOO<S, T, U, V>(
            delBoolSTUUViiooo<S, T, U, V> del, S s, T t, out U u1, out U u2, out V v)
        {
            //set up object list
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            u1 = default(U);
            u2 = default(U);
            v = default(V);
            objList =
                WorkerMethodForRetrying(del, new Object[] { s, t, u1, u2, v });
            // Two outs of type U, then one of type V, occupy indices 3, 4 and 5 after the two
            // inputs.
            u1 = (U)objList[3];
            u2 = (U)objList[4];
            v = (V)objList[5];
            return System.Convert.ToBoolean(objList[0]);
        }

        /// <summary>
        /// Fucntion which takes a single parameter
        /// as an input and returns an object
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <typeparam name="S"></typeparam>
        /// <param name="del"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public R FuncWith1Params<R, S> (
            Func<S,R> del, S s)
        {
            // Func wrappers have no out parameters, so only slot 0, the return value, is read and
            // the echoed arguments are discarded.
            return (R)
                WorkerMethodForRetrying(del,
                    new Object[] { s })[0];
        }

        public R FuncWith2Params<R, S, T> (
            Func<S, T, R> del, S s, T t)
        {
            // Two-argument Func: the arguments occupy slots 1 and 2 and are discarded.
            return (R)
                WorkerMethodForRetrying(del,
                    new Object[] { s, t})[0];
        }

        public R FuncWith3Params<R, S, T, U>(
            Func<S, T, U, R> del, S s, T t, U u)
        {
            return (R)
                WorkerMethodForRetrying(del,
                    new Object[] { s, t, u })[0];
        }

        public R FuncWith4Params<R, S, T, U, V>(
            Func<S, T, U, V, R> del, S s, T t, U u, V v)
        {
            return (R)
                WorkerMethodForRetrying(del,
                    new Object[] { s, t, u, v })[0];
        }

        public R FuncWith5Params<R, S, T, U, V, W>(
            Func<S, T, U, V, W, R> del, S s, T t, U u, V v, W w)
        {
            return (R)
                WorkerMethodForRetrying(del,
                    new Object[] { s, t, u, v, w })[0];
        }

        public R FuncWith6Params<R, S, T, U, V, W, X>(
            Func<S, T, U, V, W, X, R> del, S s, T t, U u, V v, W w, X x)
        {
            return (R)
                WorkerMethodForRetrying(del,
                    new Object[] { s, t, u, v, w, x })[0];
        }

        public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message.ServerStatisticsResponseMessage RetServerStatisticsResponseMessageParamIII<S, T, U>(delServerStatisticsResponseMessageSTUiii<S, T, U> del,
            S s, T t, U u)
        {
            // Same pattern as the FuncWith wrappers but with a named delegate type; slot 0 is cast
            // to the response message.
            return (Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message.ServerStatisticsResponseMessage)
                WorkerMethodForRetrying(del,
                    new Object[] { s, t, u })[0];
        }

        public void ActWith1Params<S>(
            Action<S> del, S s)
        {
            // Action wrappers discard the whole list; they need only the retries and exception
            // handling from the worker.
            WorkerMethodForRetrying(del,
                    new Object[] { s });
        }

        public void ActWith2Params<S, T>(
            Action<S, T> del, S s, T t)
        {
            WorkerMethodForRetrying(del,
                    new Object[] { s, t });
        }

        public void ActWith4Params<S, T, U, V>(
            Action <S, T, U, V> del, S s, T t, U u, V v)
        {
            WorkerMethodForRetrying(del,
                    new Object[] { s, t, u, v });
        }

        public void ActWith6Params<S, T, U, V, W, X>(
            Action<S, T, U, V, W, X> del, S s, T t, U u, V v, 
            W w, X x)
        {
            WorkerMethodForRetrying(del,
                    new Object[] { s, t, u, v, w, x });
        }

        //
        // worker method that does all the retry excludes the exercicing of the delegates
        //
        private System.Collections.Generic.List<Object> WorkerMethodForRetrying(System.MulticastDelegate del, params Object[] list)
        {
            // The default algorithm is created lazily and stored in the field, so later calls on
            // this instance reuse it.
            if (null == m_retryAlgo)
            {
                m_retryAlgo =
                    new GeneralRetryAlgo(1u);
            }
            Object ret = null;
            try
            {
                // list is passed by ref, so the algorithm may write back into the array or replace
                // it. The code below reads whatever array it leaves.
                ret = m_retryAlgo.retryMethod(del, ref list);
            }
            catch (Exception ex)
            {
                // CreateCentralModelException never returns true. It either throws the mapped
                // CentralModelException (or CentralModelMissingException for
                // ServerModelMissingException) or returns false, so the service-exception check
                // only sees exceptions it did not handle.
                if (m_interceptException)
                {
                    //all unknown exception transformed from communication exceptions from WCF should be transformed to Revit Server exception.
                    if (!DataStorageClient.Exceptions.CentralModelException.CreateCentralModelException(ex) && !DataStorageClient.Exceptions.ServiceException.CreateServiceOrServiceCommunicationException(ex))
                    {
                        // Reached when both helpers return false; a ServiceException with a fixed
                        // message is raised.
                        throw new DataStorageClient.Exceptions.ServiceException("The current FaultException do not have corresponding managed exception. Please check if it is implemented.");
                    }
                }                
                else
                {
                    // A bare throw keeps the original exception and its stack trace.
                    throw;
                }
            }

            // Slot 0 is the return value, then each array element in order, giving the index
            // layout every wrapper above depends on.
            System.Collections.Generic.List<Object> objList = new System.Collections.Generic.List<Object>();
            objList.Add(ret);
            // If the algorithm leaves a null array, the list holds only the return value.
            if (null != list)
            {
                for (int i = 0; i < list.GetLength(0); ++i)
                {
                    objList.Add(list.GetValue(i));
                }
            }
            // A new list is built on each call, so the caller owns it outright.
            return objList;
        }
    }
}
