// Stands in for the native half of the journal engine's Injector (part 019): the overloads that
// call a public static method with arguments, one argument or an array of them.
using System;
using System.Reflection;

namespace AddInJournalEngine
{
    public partial class Injector
    {
        /// <summary>Calls the public static method with the one argument given.</summary>
        public static void InvokeMethod(String typeName, String methodName, Object parameter)
        {
            Invoke(typeName, methodName, new Object[] { parameter });
        }

        /// <summary>Calls the public static method with the array's items as its arguments.</summary>
        public static void InvokeMethod(String typeName, String methodName, Array parameters)
        {
            Object[] arguments = new Object[parameters.Length];
            parameters.CopyTo(arguments, 0);
            Invoke(typeName, methodName, arguments);
        }

        private static void Invoke(String typeName, String methodName, Object[] arguments)
        {
            int dotIndex = typeName.IndexOf('.');
            Type type = Module1.GetAssembly(typeName.Substring(0, dotIndex)).GetType(typeName, true);
            type.InvokeMember(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, arguments);
        }
    }

    public partial class DataSharing
    {
        /// <summary>The folder of the journal being played back (its files sit beside it); null when none is.</summary>
        public static String PlaybackPath { get; set; }
    }
}
