using System;
using System.Reflection;

namespace AddInJournalClient
{
    public class ReflectionUtil
    {
        /// <summary>
        /// Public and non-public members, both static and instance, are matched, so private fields
        /// and methods can be reached.
        /// </summary>
        private static readonly BindingFlags s_privateFlag = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly BindingFlags s_getPropertyFlag = BindingFlags.GetField | BindingFlags.GetProperty | s_privateFlag;
        private static readonly BindingFlags s_setPropertyFlag = BindingFlags.SetField | BindingFlags.SetProperty | s_privateFlag;
        private static readonly BindingFlags s_invokeMethodFlag = BindingFlags.InvokeMethod | s_privateFlag;

        #region Get and Set Properties

        /// <summary>
        /// Get the property value of the target object. 
        /// </summary>
        /// <param name="target">The target object</param>
        /// <param name="propetyName">The property name</param>
        /// <returns>The value of its property</returns>
        public static object GetProperty(object target, string propetyName)
        {
            // A dotted name is resolved one segment at a time; "A.B.C" reads A, then resolves
            // "B.C" on its value.
            int pos = propetyName.IndexOf(".");
            Type runtimeType = target.GetType();

            if (pos < 0)
            {
                return runtimeType.InvokeMember(propetyName, s_getPropertyFlag, null, target, null);
            }

            string propertyPrefix = propetyName.Substring(0, pos);
            string propertySuffix = propetyName.Substring(pos + 1);

            object propValue = runtimeType.InvokeMember(propertyPrefix, s_getPropertyFlag, null, target, null);

            // After the first segment the runtime type of the value is used, not the given type.
            return GetProperty(propValue, propertySuffix);
        }

        /// <summary>
        /// Get the property value of the target object. 
        /// </summary>
        /// <param name="type">The target type</param>
        /// <param name="target">The target object</param>
        /// <param name="propetyName">The property name</param>
        /// <returns>The value of its property</returns>
        public static object GetProperty(Type type, object target, string propetyName)
        {
            int pos = propetyName.IndexOf(".");

            if (pos < 0)
            {
                return type.InvokeMember(propetyName, s_getPropertyFlag, null, target, null);
            }

            string propertyPrefix = propetyName.Substring(0, pos);
            string propertySuffix = propetyName.Substring(pos + 1);

            object propValue = type.InvokeMember(propertyPrefix, s_getPropertyFlag, null, target, null);

            return GetProperty(propValue, propertySuffix);
        }

        /// <summary>
        /// Get the property value of the target object. 
        /// </summary>
        /// <typeparam name="T">The target type</typeparam>
        /// <param name="target">The target object</param>
        /// <param name="propetyName">The property name</param>
        /// <returns>The value of its property</returns>
        public static object GetProperty<T>(object target, string propetyName)
        {
            return GetProperty(typeof(T), target, propetyName);
        }

        /// <summary>
        /// Set the property value of the target object
        /// </summary>
        /// <param name="target">The target object</param>
        /// <param name="propetyName">The property name</param>
        /// <param name="newValue">The new value of the property</param>
        public static void SetProperty(object target, string propetyName, object newValue)
        {
            int pos = propetyName.IndexOf(".");
            Type runtimeType = target.GetType();

            if (pos < 0)
            {
                object[] args = new object[] { newValue };
                runtimeType.InvokeMember(propetyName, s_setPropertyFlag, null, target, args);
                return;
            }

            string propertyPrefix = propetyName.Substring(0, pos);
            string propertySuffix = propetyName.Substring(pos + 1);
            // Every segment except the last is read; only the final member is set. If an
            // intermediate value is a struct, the change lands on a boxed copy.
            object propValue = runtimeType.InvokeMember(propertyPrefix, s_getPropertyFlag, null, target, null);

            SetProperty(propValue, propertySuffix, newValue);
        }

        /// <summary>
        /// Set the property value of the target object
        /// </summary>
        /// <param name="type">The target type</param>
        /// <param name="target">The target object</param>
        /// <param name="propetyName">The property name</param>
        /// <param name="newValue">The new value of the property</param>
        public static void SetProperty(Type type, object target, string propetyName, object newValue)
        {
            int pos = propetyName.IndexOf(".");

            if (pos < 0)
            {
                object[] args = new object[] { newValue };
                type.InvokeMember(propetyName, s_setPropertyFlag, null, target, args);
                return;
            }

            string propertyPrefix = propetyName.Substring(0, pos);
            string propertySuffix = propetyName.Substring(pos + 1);
            object propValue = type.InvokeMember(propertyPrefix, s_getPropertyFlag, null, target, null);

            SetProperty(propValue, propertySuffix, newValue);
        }

        /// <summary>
        /// Set the property value of the target object
        /// </summary>
        /// <typeparam name="T">The target type</typeparam>
        /// <param name="target">The target object</param>
        /// <param name="propetyName">The property name</param>
        /// <param name="newValue">The new value of the property</param>
        public static void SetProperty<T>(object target, string propetyName, object newValue)
        {
            SetProperty(typeof(T), target, propetyName, newValue);
        }
        #endregion

        #region Invoke Methods

        /// <summary>
        /// Invoke a method on an object.
        /// </summary>
        /// <param name="target">The target object</param>
        /// <param name="methodName">The method name</param>
        /// <param name="args">The parameter of the invoked method</param>
        /// <returns>The result returned by invoked method</returns>
        public static object Invoke(object target, string methodName, params object[] args)
        {
            Type runtimeType = target.GetType();
            return runtimeType.InvokeMember(methodName, s_invokeMethodFlag, null, target, args);
        }

        /// <summary>
        /// Invoke a method on an object.
        /// </summary>
        /// <param name="type">The target type</param>
        /// <param name="target">The target object</param>
        /// <param name="methodName">The method name</param>
        /// <param name="args">The parameter of the invoked method</param>
        /// <returns>The result returned by invoked method</returns>
        public static object Invoke(Type type, object target, string methodName, params object[] args)
        {
            return type.InvokeMember(methodName, s_invokeMethodFlag, null, target, args);
        }

        /// <summary>
        /// Invoke a method on an object.
        /// </summary>
        /// <typeparam name="T">The target type</typeparam>
        /// <param name="target">The target object</param>
        /// <param name="methodName">The method name</param>
        /// <param name="args">The parameter of the invoked method</param>
        /// <returns>The result returned by invoked method</returns>
        public static object Invoke<T>(object target, string methodName, params object[] args)
        {
            return typeof(T).InvokeMember(methodName, s_invokeMethodFlag, null, target, args);
        }
        #endregion
    }
}
