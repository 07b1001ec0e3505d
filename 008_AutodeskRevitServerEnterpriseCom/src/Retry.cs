/*
 * Routes calls of many delegate shapes through one pluggable retry algorithm. Each typed wrapper
 * packs its arguments, in the delegate's parameter order, into an object array and hands the
 * delegate to WorkerMethodForRetrying. That method calls the algorithm's retryMethod with the
 * array by reference and returns a list whose item 0 is the delegate's return value, followed by
 * every element of the array as it stands after the call. Wrappers cast item 0 to their return
 * type and read each out parameter from the list at one past its argument position. All wrappers
 * share the algorithm field; if it is null when a wrapper runs, a GeneralRetryAlgo is installed
 * and kept for later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    /// <summary>
    /// Every public wrapper in this class funnels into the single private worker, so changing how
    /// calls are retried means supplying a different IRetryAlgorithm rather than editing the
    /// wrappers.
    /// </summary>
    internal class Retry
    {
        /** \class Retry
         *   The Home of all generic and specialized methods for Retrying
         */
        private IRetryAlgorithm m_retryAlgo = null;
        
        /**
        *   The Constructor
        */
        public Retry(IRetryAlgorithm retryAlgo) {
             // A null argument is accepted here; the worker replaces it with a GeneralRetryAlgo on
             // the first wrapped call.
             m_retryAlgo = retryAlgo;
        }
        /** \brief Retry Algorithm
        *  Get /Set the retry algorith 
        */
        public IRetryAlgorithm RetryAlgorithm
        {
            // A new algorithm applies to every later wrapped call on this instance; assigning null
            // makes the next call install the default algorithm again.
            set
            {
                m_retryAlgo = value;
            }
            get
            {
                // Before any wrapped call this returns whatever the constructor or setter stored,
                // possibly null; after a call it returns the algorithm actually in use.
                return m_retryAlgo;
            }
        }


        #region VoidFunctions
        #region OneParamI
        #region DelegateVoidI

        /** \brief Brief For Void With one type and one parameter (No out parameters)
        */

        public delegate void delVoidSi<S>(S s);
        
        /// <summary>
        /// Virtual, like the two-parameter void wrapper, so a subclass can change how these shapes
        /// are run; the worker's list is discarded because a void delegate gives no useful return
        /// value.
        /// </summary>
        public virtual void RetVoidOneParamI<S>(delVoidSi<S> del, S s)
        {
            // The single argument ends up at list index 1, but nothing reads it back because the
            // delegate has no out parameter.
            this.WorkerMethodForRetrying(del, new object[] { s });
        }

        #endregion
        #region delegateVoidII
        /** \brief Brief For Void with two generic types and 2 parameters
        */

        public delegate void delVoidSTii<S,T>(S s, T t);
        
        public virtual void RetVoidTwoDiffParamII<S, T>(delVoidSTii<S, T> del, S s, T t)
        {
            this.WorkerMethodForRetrying(del, new object[] { s, t });
        }

        #endregion
        /** \brief Brief For Void with three types and 3 parameters
        */
        #region delegateVoidIII

        public delegate void delVoidSTUiii<S, T, U>(S s, T t, U u);
        
        /// <summary>
        /// Unlike the one- and two-parameter void wrappers this one is not virtual, so a subclass
        /// cannot override it.
        /// </summary>
        public void RetVoidThreeDiffParamIII<S, T, U>(delVoidSTUiii<S, T, U> del, S s, T t, U u)
        {
            this.WorkerMethodForRetrying(del, new object[] { s, t, u });
        }

        #endregion
        /** \brief Brief For Void with three types and 3 parameters, the 3rd one being out
        */
        
        #region delegateVoidIIO

        public delegate void delVoidSTUiio<S, T, V>(S s, T t, out V v);
        
        /// <summary>
        /// Out parameter at argument position 2: arguments {s, t, u} become list [return, s, t, u],
        /// so u is read from index 3.
        /// </summary>
        public void RetVoidThreeDiffParamIIO<S, T, U>(delVoidSTUiio<S, T, U> del, S s, T t, out U u)
        {
            List<Object> list = new List<Object> ();
            // The out slot must be assigned before it can go into the array, and this gives the
            // array a placeholder at position 2; if nothing replaces it, the caller gets
            // default(U) back.
            u = default(U);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u });
            // A plain cast, so a slot holding a value of an incompatible type throws
            // InvalidCastException instead of being converted.
            u = (U)list[3];
        }

        #endregion
        /** \brief Brief For Void with three types and 5 parameters, the 5th one being out
        */

        #region delegateVoidIIIIO

        public delegate void delVoidSTTTUiiiio<S, T, U>(S s, T t, T t2, T t3, out U v);
        
        /// <summary>
        /// The delegate takes three T values, so five arguments {s, t, t2, t3, u} map to list
        /// indexes 1 to 5 and the out value u is at index 5.
        /// </summary>
        public void RetVoidThreeDiffParamIIIIO<S, T, U>(delVoidSTTTUiiiio<S, T, U> del, S s, T t, T t2, T t3, out U u)
        {
            List<Object> list = new List<Object>();
            u = default(U);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t,t2,t3, u });
            u = (U)list[5];
        }

        #endregion

        #endregion
        
        #endregion
        #region bool functions

        #region Delegate bool

        /** \brief Brief For Bool without any Parameters
        */

        public delegate bool delBool();
        
        /// <summary>
        /// For a parameterless delegate null is passed as the whole argument array, so the worker's
        /// list holds only the return value.
        /// </summary>
        public bool RetBoolNoParam(delBool del)
        {
             
             // Convert.ToBoolean turns a null return into false rather than throwing, and a
             // non-boolean value is converted or rejected by Convert's own rules.
             return Convert.ToBoolean(WorkerMethodForRetrying(del, null)[0]);
        }

        /** \brief Brief For Bool with one parameter
        */

        public delegate bool delBoolSi<S>(S s);

        public bool RetBoolOneParamI<S>(delBoolSi<S> del, S s)
        {
            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[] { s })[0]);
        }
        #endregion
        
        /** \brief Brief For Bool with 1 type and 2 parameters
        */

        #region DelegateBoolISS

        public delegate bool delBoolSSii<S>(S s1, S s2);

        /// <summary>
        /// Both arguments share the type S; only the return value at index 0 matters because
        /// neither argument is an out parameter.
        /// </summary>
        public bool RetBoolTwoParamII<S>(delBoolSSii<S> del, S s1, S s2)
        {

            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[] { s1, s2 })[0]);
        }
        #endregion
        /** \brief Brief For Bool with 2 types and 2 parameters
        */
        #region DelegateBoolSTii

        public delegate bool delBoolSTii<S, T>(S s, T t);
        
        public bool RetBoolTwoDiffParamII<S,T>(delBoolSTii<S,T> del, S s, T t)
        {           
            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[]{s,t})[0]);
        }
            #endregion

        /** \brief Brief For Bool with 2 types and 3 parameters
        */
        #region DelegateBoolSTiii

        public delegate bool delBoolSTTiii<S, T>(S s, T t1, T t2);
        
        /// <summary>
        /// The two T arguments occupy list indexes 2 and 3 after the call, but only index 0 is
        /// used.
        /// </summary>
        public bool RetBoolTwoDiffParamIII<S, T>(delBoolSTTiii<S, T> del, S s, T t1, T t2)
        {
            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[] { s, t1, t2 })[0]);
        }
        #endregion

        /** \brief Brief For Bool with 2 types and 5 parameters
        */
        #region DelegateBoolSTiiiii

        public delegate bool delBoolSTTTTiiiii<S, T>(S s, T t1, T t2, T t3, T t4);
        
        public bool RetBoolTwoDiffParamIIIII<S, T>(delBoolSTTTTiiiii<S, T> del, S s, T t1, T t2, T t3, T t4)
        {
            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[] { s, t1, t2, t3, t4 })[0]);
        }
        #endregion
        /** \brief Brief For Bool with 3 types and 6 parameters
        */
        #region DelegateBoolSTiiiiii

        public delegate bool delBoolSTTTTUiiiiii<S, T, U>(S s, T t1, T t2, T t3, T t4, U u);
        
        /// <summary>
        /// Six input arguments, none of them out, so the list past index 0 is ignored.
        /// </summary>
        public bool RetBoolThreeDiffParamIIIIII<S, T, U>(delBoolSTTTTUiiiiii<S, T, U> del, S s, T t1, T t2, T t3, T t4, U u)
        {
            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[] { s, t1, t2, t3, t4, u })[0]);
        }
        #endregion

        #region Delegate bool III
        /** \brief Brief For Bool with 3 types and 3 parameters
        */

        public delegate bool delBoolSTUiii<S, T, U>(S s, T t, U u);
        
        public bool RetBoolThreeDiffParamIII<S, T, U>(delBoolSTUiii<S, T, U> del, S s, T t, U u)
        {
            return Convert.ToBoolean(WorkerMethodForRetrying(del, new object[] { s, t,u })[0]);
        }
        #endregion
        #region Delegate bool IO
        /** \brief Brief Creating one for 2 diff params where 2nd one is out params
            * \par Example:
        * public bool testMethod (int a, out int b)
         */

        public delegate bool delBoolSTio<S, T>(S s, out T t);
        
        /// <summary>
        /// Worked example of the index rule: arguments {s, t} give list [return, s, t], so the out
        /// value t is list[2] and the boolean result is list[0].
        /// </summary>
        public bool RetBoolTwoDiffParamIO<S, T>(delBoolSTio<S, T> del, S s, out T t)
        {
            List<Object> list = new List<Object>();
            t = default(T);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t });
            t = (T)list[2];
            return Convert.ToBoolean(list[0]);
        }
        #endregion
        #region Delegate bool III0

        /** \brief Brief Creating one for 3 diff params where 3rd one is out params
            */

        public delegate bool delBoolSTUiio<S, T, U>(S s, T t, out U u);
        
        /// <summary>
        /// The third argument is out: {s, t, u} gives u at list[3].
        /// </summary>
        public bool RetBoolThreeDiffParamIIO<S, T, U>(delBoolSTUiio<S, T, U> del, S s, T t, out U u)
        {
            List<Object> list = new List<Object>();
            u = default(U);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u });
            u = (U)list[3];
            return Convert.ToBoolean(list[0]);
        }
        #endregion
        #region Delegate bool IOO
        /** \brief Brief Creating one for 3 diff params where 2nd and 3rd one is out params
            */
        
        public delegate bool delBoolSTUioo<S, T, U>(S s, out T t, out U u);

        /// <summary>
        /// Two out slots, both pre-filled with their defaults so the array has a place for each;
        /// after the call t comes from list[2] and u from list[3].
        /// </summary>
        public bool RetBoolThreeDiffParamIOO<S, T, U>(delBoolSTUioo<S, T, U> del, S s, out T t, out U u)
        {
            List<Object> list = new List<Object>();
            t = default(T);
            u = default(U);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u });
            t = (T)list[2];
            u = (U)list[3];
            return Convert.ToBoolean(list[0]);
        }
        #endregion
        
        #region Delegate bool IIOO
        /// <summary>
        /// Two out parameters of the same type U follow two input parameters.
        /// </summary>
        public delegate bool delBoolSTUUiioo<S, T, U>(S s, T t, out U u1, out U u2);

        /// <summary>
        /// Arguments {s, t, u1, u2} map to list indexes 1 to 4, so u1 is read from 3 and u2 from 4.
        /// </summary>
        public bool RetBoolFourDiffParamIIOO<S, T, U>(delBoolSTUUiioo<S, T, U> del, S s, T t, out U u1, out U u2)
        {
            List<Object> list = new List<Object>();
            u1 = default(U);
            u2 = default(U);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u1, u2 });
            u1 = (U)list[3];
            u2 = (U)list[4];
            return Convert.ToBoolean(list[0]);
        }
        #endregion

        #region FourDiffTypeIII

        /** \brief Brief For Void with 4 types and 4 parameters
        */

        public delegate void delVoidSTUViiii<S, T, U, V>(S s, T t, U u, V v);
        
        /// <summary>
        /// Four inputs, no out parameter and no return value, so the worker's list is not read at
        /// all.
        /// </summary>
        public void RetVoidFourDiffParamIIII<S, T, U, V>(delVoidSTUViiii<S, T, U, V> del, S s, T t, U u, V v)
        {
            this.WorkerMethodForRetrying(del, new object[] { s, t, u, v });
        }

        #endregion

        #region Delegate bool IIIO
        /** \brief Brief Creating one for 4 diff params where 4th one is out params
         */
        public delegate bool delBoolSTUViiio<S, T, U, V>(S s, T t, U u, out V v);

        /// <summary>
        /// The out value v is the fourth argument, so it comes back at list[4], one past its
        /// position in the array.
        /// </summary>
        public bool RetBoolFourDiffParamIIIO<S, T, U, V>(delBoolSTUViiio<S, T, U, V> del, S s, T t, U u, out V v)
        {
            List<Object> list = new List<Object>();
            v = default(V);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u, v });
            v = (V)list[4];
            return Convert.ToBoolean(list[0]);
        }
        #endregion
        #region Delegate void IIIO
        /** \brief Brief Creating one for 4 diff params where 4th one is out params, without a return value
         */
        public delegate void delVoidSTUViiio<S, T, U, V>(S s, T t, U u, out V v);
        
        /// <summary>
        /// Same packing as the boolean four-parameter wrapper above; only the out value at list[4]
        /// is read because the delegate returns void.
        /// </summary>
        public void RetVoidFourDiffParamIIIO<S, T, U, V>(delVoidSTUViiio<S, T, U, V> del, S s, T t, U u, out V v)
        {
            List<Object> list = new List<Object>();
            v = default(V);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u, v });
            v = (V)list[4];
        }
        #endregion

        #region Delegate bool IOOOO
        /** \brief Brief Creating one for 4 diff params where 2nd,3rd,4th one is out params
         */

        public delegate bool delBoolSTUViooo<S, T, U, V>(S s, out T t, out U u, out V v);

        /// <summary>
        /// Three out slots after one input: arguments {s, t, u, v} give t, u and v at list indexes
        /// 2, 3 and 4.
        /// </summary>
        public bool RetBoolFourDiffParamIOOO<S, T, U, V>(delBoolSTUViooo<S, T, U, V> del, S s, out T t, out U u, out V v)
        {
            List<Object> list = new List<Object>();
            t = default(T);
            u = default(U);
            v = default(V);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u, v });
            t = (T)list[2];
            u = (U)list[3];
            v = (V)list[4];
            return Convert.ToBoolean(list[0]);
        }
        #endregion

        /// <summary>
        /// Although the wrapper below is named for six parameters, the delegate has two V
        /// arguments, and the out value w is the sixth argument.
        /// </summary>
        public delegate bool delBoolSTUVVWiiiiio<S, T, U, V, W>(S s, T t, U u, V v1, V v2, out W w);
        #region Delegate bool IIIIIO
        /** \brief Brief Creating one for 6 diff params where 6th one is out params
         */

        public bool RetBoolSixDiffParamIIIIIO<S, T, U, V, W>(delBoolSTUVVWiiiiio<S, T, U, V, W> del, S s, T t, U u, V v1, V v2, out W w)
        {
            // Arguments {s, t, u, v1, v2, w} occupy list indexes 1 to 6, so w is read from index
            // 6.
            List<Object> list = new List<Object>();
            w = default(W);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u, v1, v2, w});
            w = (W)list[6];
            return Convert.ToBoolean(list[0]);
        }
        #endregion
        #region Delegate bool III00
        /** \brief Brief Creating one for 5 diff params where 3rd, 4th and 5th one are out params
         */
        public delegate bool delBoolSTUUViiooo<S, T, U, V>(S s, T t, out U u1, out U u2, out V v);

        /// <summary>
        /// Three out slots after two inputs: {s, t, u1, u2, v} puts u1 at list[3], u2 at list[4]
        /// and v at list[5].
        /// </summary>
        public bool RetBoolFourDiffParamIIOOO<S, T, U, V>(delBoolSTUUViiooo<S, T, U, V> del, S s, T t, out U u1, out U u2, out V v)
        {
            List<Object> list = new List<Object>();
            u1 = default(U);
            u2 = default(U);
            v = default(V);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t, u1, u2, v });
            u1 = (U)list[3];
            u2 = (U)list[4];
            v = (V)list[5];
            return Convert.ToBoolean(list[0]);
        }
        #endregion
        #endregion

        #region Delegate LockStatus IIIIIO
        /** \brief Brief For LockStatus with 4 or 5 types where the last one is an out parameter
        */
        
        public delegate LockStatus delLockStatusRSTUV<R, S, T, U, V>(R r, S s, T t, U u, out V v);
        /// <summary>
        /// Same shape as the five-parameter lock delegate minus the leading R, so its out value
        /// lands one index earlier in the worker's list.
        /// </summary>
        public delegate LockStatus delLockStatusSTUV<S, T, U, V>(S s, T t, U u, out V v);
        
        /// <summary>
        /// Arguments {r, s, t, u, v} place the out value v at list[5]; the return value is cast
        /// straight to LockStatus, not passed through Convert as the boolean wrappers do.
        /// </summary>
        public LockStatus RetLockStatusFiveDiffParamIIIIO<R, S, T, U, V>(delLockStatusRSTUV<R, S, T, U, V>
            del, R r, S s, T t, U u, out V v)
        {
            LockStatus lockStatus;
            v = default(V);
            List<Object> list = new List<Object>();
           list = WorkerMethodForRetrying(del, new object[] { r, s,t,u, v});
           lockStatus = (LockStatus)list[0];
           v = (V)list[5];
           return lockStatus;
        }

        /// <summary>
        /// Four arguments with the out value last, so v is read from list[4].
        /// </summary>
        public LockStatus RetLockStatusFourDiffParamIIIO<S, T, U, V>(delLockStatusSTUV<S, T, U, V>
            del, S s, T t, U u, out V v)
        {
            LockStatus lockStatus;
            v = default(V);
            List<Object> list = new List<Object>();
            list = WorkerMethodForRetrying(del, new object[] { s, t, u, v });
            lockStatus = (LockStatus)list[0];
            v = (V)list[4];
            return lockStatus;
        }
        #endregion
        #region Delegate LockStatus IIIO
        /** \brief Brief For LockStatus with 3 types and 1 Out parameter
        */

        public delegate LockStatus delLockStatusSTU<S, T, U>(S s, T t, out U u);
        
        /// <summary>
        /// The out value u is the third argument and comes back at list[3]; the lock status is
        /// list[0].
        /// </summary>
        public LockStatus RetLockStatusThreeDiffParamIIO<S, T, U>(delLockStatusSTU<S, T, U> del, S s, T t, out U u)
        {
            LockStatus lockStatus;
            List<Object> list = new List<Object>();
            u = default(U);
            list = WorkerMethodForRetrying(del, new object[] { s, t, u });
            lockStatus = (LockStatus)list[0];
            u = (U)list[3];
            return lockStatus;
        }
        #endregion

        #region Delegate LockStatus IIIIIO
        /** \brief Brief For LockStatus with 1 type and 1 parameter
        */
        public delegate LockStatus delLockStatusT<T>(T t);
        
        /// <summary>
        /// Only list[0] is used; the input t sits at index 1 and is ignored.
        /// </summary>
        public LockStatus RetLockStatusOneParamI<T>(delLockStatusT<T> del, T t)
        {
            LockStatus lockStatus;
            List<Object> list = new List<Object>();
            list = WorkerMethodForRetrying(del, new object[] { t });
            lockStatus = (LockStatus)list[0];
            return lockStatus;
        }

        #region DelegateIIIIIO
        /** \brief Brief For LockStatus with 2 types and 2 parameters
        */
        
        public delegate LockStatus delLockStatusST<S, T>(S s, T t);
        
        /// <summary>
        /// Two plain inputs; nothing after index 0 of the list is read.
        /// </summary>
        public LockStatus RetLockStatusTwoDiffParamII<S, T>(delLockStatusST<S, T> del, S s, T t)
        {
            LockStatus lockStatus;
            List<Object> list = new List<Object>();
            list = WorkerMethodForRetrying(del, new object[] { s, t });
            lockStatus = (LockStatus)list[0];
            return lockStatus;
        }
        #endregion
        
        #endregion

        #region Delegate ArrayList 
        /** \brief Brief For ArrayList returning methods without parameters
        */
        public delegate ArrayList delArrayList();

        /// <summary>
        /// A parameterless delegate, so null is passed as the argument array; the cast keeps a null
        /// return as null.
        /// </summary>
        public ArrayList RetArrayListNoParam(delArrayList del)
        {

            return (ArrayList)WorkerMethodForRetrying(del, null)[0];
        }
        #endregion

        #region Delegate LatestModelVersionResponseMessageI

        /**
*   For LatestModelVersionResponseMessage returning methods with one <Templated> param
*/


        public delegate LatestModelVersionResponseMessage delLatestModelVersionResponseMessageT<T>(T t);

        /// <summary>
        /// A direct cast: a null return passes through as null and a value of another type throws
        /// InvalidCastException.
        /// </summary>
        public LatestModelVersionResponseMessage RetLatestModelVersionResponseMessageOneParamI<T>(delLatestModelVersionResponseMessageT<T> del, T t)
        {

            return (LatestModelVersionResponseMessage)WorkerMethodForRetrying(del, new object[] { t })[0];
        }
        #endregion

        #region DelegateGetSizeResponse

        /**
*   For GetSizeResponseMessage returning methods with one <Templated> param
*/

        public delegate GetSizeResponseMessage delgetSizeResponseMessageT<T>(T t);
        
        /// <summary>
        /// Same cast-based pattern: the worker's list index 0 is returned as a
        /// GetSizeResponseMessage, with null passing through.
        /// </summary>
        public GetSizeResponseMessage RetGetSizeResponseMessageOneParamI<T>(delgetSizeResponseMessageT<T> del, T t)
        {

            return (GetSizeResponseMessage)WorkerMethodForRetrying(del, new object[] { t })[0];
        }
        #endregion

        #region DelegateIsModelLockedByAdminResponseMessageII

        /**
*   For IsModelLockedByAdminResponseMessage returning methods with two <Templated> params
*/

        public delegate IsModelLockedByAdminResponseMessage delIsModelLockedByAdminResponseMessageSTii<S, T>(S s, T t);
        
        /// <summary>
        /// Both inputs are packed in delegate order; only the cast return value is used.
        /// </summary>
        public IsModelLockedByAdminResponseMessage RetIsModelLockedByAdminResponseMessageTwoDiffParamII<S, T>(delIsModelLockedByAdminResponseMessageSTii<S, T> del, S s, T t)
        {

            return (IsModelLockedByAdminResponseMessage)WorkerMethodForRetrying(del, new object[] { s,t })[0];
        }
        #endregion     

        #region Delegate VersionNumber
        /**
*   For VersionNumber returning methods with <Templated> params
*/
        
        public delegate VersionNumber delVersionNumberT<T>(T t);
        
        /// <summary>
        /// The return value is cast, so a null return stays null for the caller to check.
        /// </summary>
        public VersionNumber RetVersionNumberOneParamI<T>(delVersionNumberT<T> del, T t)
        {

            return (VersionNumber)WorkerMethodForRetrying(del, new object[] { t })[0];
        }
        public delegate VersionNumber delVersionNumberTU<T,U>(T t, U u);
        
        /// <summary>
        /// Two-input variant of the version wrapper above; the inputs come back at list indexes 1
        /// and 2 but are not read.
        /// </summary>
        public VersionNumber RetVersionNumberTwoDiffParamII<T,U>(delVersionNumberTU<T,U> del, T t,U u)
        {

            return (VersionNumber)WorkerMethodForRetrying(del, new object[] { t, u })[0];
        }

        #endregion    
       
        #region Delegatestring
        /**
*   For string returning methods with <Templated> params
*/

        public delegate string delString();

        /// <summary>
        /// No arguments, so null is passed as the argument array.
        /// </summary>
        public string RetStringNoParam(delString del)
        {
            // Convert.ToString turns a null return into an empty string, so callers of this
            // wrapper see "" where the delegate returned null.
            return Convert.ToString(WorkerMethodForRetrying(del, null)[0]);
        }

        public delegate string delStringT<T>(T t);
        
        /// <summary>
        /// Like the parameterless string wrapper, this uses Convert.ToString, so a null return also
        /// becomes an empty string.
        /// </summary>
        public string RetStringOneParamI<T>(delStringT<T> del, T t)
        {

            return Convert.ToString(WorkerMethodForRetrying(del, new object[] { t })[0]);
        }

        #region Delegatestring SS
        /*
         *   For string returning methods with two <Templated> params
         */


        public delegate string delStringSTii<S, T>(S s, T t);
        
        /// <summary>
        /// Here a direct cast is used, so a null return stays null, unlike the two Convert-based
        /// string wrappers above.
        /// </summary>
        public string RetStringTwoDiffParamII<S, T>(delStringSTii<S, T> del, S s, T t)
        {

            return (string)WorkerMethodForRetrying(del, new object[] { s, t })[0];
        }
        #endregion

        #region Delegatestring SSS
        /*
         *   For string returning methods with three <Templated> params
         *         
         */

        public delegate string delStringSTUiii<S, T, U>(S s, T t, U u);
        
        /// <summary>
        /// Also cast-based: a null return comes back as null, and a non-string return throws
        /// InvalidCastException.
        /// </summary>
        public string RetStringThreeDiffParamIII<S, T, U>(delStringSTUiii<S, T, U> del, S s, T t, U u)
        {

            return (string)WorkerMethodForRetrying(del, new object[] { s, t, u })[0];
        }
        #endregion
        #endregion

        #region Specializations

        public delegate int delIntSTii<S, T>(S s, T t);
        
        /// <summary>
        /// Convert.ToInt32 maps a null return to 0, so a caller cannot tell a null result from a
        /// zero.
        /// </summary>
        public int RetIntTwoDiffParamII<S, T>(delIntSTii<S, T> del, S s, T t)
        {
            return Convert.ToInt32(WorkerMethodForRetrying(del, new object[] { s, t})[0]);
        }

        #region ValidationStatus

        /// <summary>
        /// The out parameter is the second argument, so its value returns at list[2].
        /// </summary>
        public delegate ValidationStatus delValStatSTio<S, T>(S s, out T t);
        
        /// <summary>
        /// Arguments {s, t} give list [status, s, t]; t is read from index 2 and the status is cast
        /// from index 0.
        /// </summary>
        public ValidationStatus RetValidationStatusTwoDiffParamIO<S, T>(delValStatSTio<S, T> del, S s, out T t)
        {
            List<Object> list = new List<Object>();
            t = default(T);
            list = this.WorkerMethodForRetrying(del, new object[] { s, t });
            t = (T)list[2];
            return (ValidationStatus)list[0];
        }

        /// <summary>
        /// The out parameter sits between two inputs, so this wrapper must still read list[2], not
        /// the last slot.
        /// </summary>
        public delegate  ValidationStatus delValStatSTUioi<S, T, U>(S s, out T t, U u);
        
        public ValidationStatus RetValidationStatusThreeDiffParamIOI<S, T, U>(delValStatSTUioi<S, T, U> del, S s, out T t, U u)
        {
            List<Object> list = new List<Object>();
            t = default(T);
            // Arguments {s, t, u} keep the delegate order; u comes back at list[3] and is ignored
            // because it is an input.
            list = this.WorkerMethodForRetrying(del, new object[] { s, t,u });
            t = (T)list[2];
            return (ValidationStatus)list[0];
        }
        #endregion

        #region DataFormatVersion

        public delegate DataFormatVersion delDataFormatVersionSi<S>(S s);
        
        /// <summary>
        /// One input; the result at list[0] is cast to DataFormatVersion.
        /// </summary>
        public DataFormatVersion RetDataFormatVersionOneParamI<S>(delDataFormatVersionSi<S> del, S s)
        {
            List<Object> list = new List<Object>();
            list = this.WorkerMethodForRetrying(del, new object[] { s});
            return (DataFormatVersion)list[0];
        }

        public delegate DataFormatVersion delDataFormatVersionSTii<S, T>(S s, T t);
        
        /// <summary>
        /// Two inputs, both ignored after the call; only the cast return value is used.
        /// </summary>
        public DataFormatVersion RetDataFormatVersionTwoDiffParamII<S, T>(delDataFormatVersionSTii<S, T> del, S s, T t)
        {
            List<Object> list = new List<Object>();
            list = this.WorkerMethodForRetrying(del, new object[] { s, t });
            return (DataFormatVersion)list[0];
        }
        #endregion

        #region ModelIdentity

        /// <summary>
        /// The parameter order is s, t1, u, t2, with the two T values separated by U, so the
        /// wrapper must pack the array in that same order.
        /// </summary>
        public delegate ModelIdentity delModelIdentitySTUTiiii<S, T, U>(S s, T t1, U u, T t2);
        
        public ModelIdentity RetModelIdentityThreeDiffParamIIII<S, T, U>(delModelIdentitySTUTiiii<S, T, U> del, S s, T t1, U u, T t2)
        {
            // The arguments are placed at list indexes 1 to 4 and ignored; only index 0 is
            // returned, cast to ModelIdentity.
            return (ModelIdentity)WorkerMethodForRetrying(del, new object[] { s, t1, u, t2})[0];
        }
        #endregion

        #endregion

        /**
        *   The <b>Worker Method For Retrying </b>.
        Returns the back the respective return values 
        */
        private List<Object> WorkerMethodForRetrying(MulticastDelegate del, params Object[] list)
        {
            // The algorithm is installed lazily and stored in the field, so the first wrapped call
            // on an instance built with null fixes the default for every later call until the
            // property is set again.
            if (m_retryAlgo == null)
            {
                m_retryAlgo = new GeneralRetryAlgo(1);
            }
            // Holds whatever retryMethod returns; for void delegates the wrappers never look at
            // it.
            Object returnValue = null;
            // The array is passed by reference, so the algorithm may replace it; the loop below
            // reads whichever array it left, and that is how out values set during the call reach
            // the wrappers.
            returnValue = m_retryAlgo.retryMethod(del, ref  list);
            // Item 0 is the return value and item i+1 is argument i, which is the index rule every
            // out-reading wrapper depends on.
            List<Object> lst = new List<Object>();
            lst.Add(returnValue);
            // The array is null when a wrapper passed null for a parameterless delegate, or if the
            // algorithm left it null; then the list holds only the return value.
            if (list != null)
            {
                // The array is one-dimensional, so GetLength(0) is its length, and copying in
                // order keeps each argument at one past its position.
                for (int i = 0; i < list.GetLength(0); i++)
                {
                    lst.Add(list.GetValue(i));
                }
            }
             // A new list is built on each call, so wrappers can read from it without affecting
             // later calls.
             return lst;
        }

    }
}
