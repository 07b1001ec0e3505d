/*
 * Calls a public static parameterless method by name through reflection; the type name's text
 * before its first dot is passed to Module1.GetAssembly to choose the assembly.
 */
using System;
using System.Reflection;
using System.Windows;

namespace AddInJournalEngine
{
    public partial class Injector
    {
        public static void InvokeMethod(String typeName, String methodName)
        {
            // A type name without a dot gives -1 here, and Substring then throws.
            int dotIndex = typeName.IndexOf('.');

            Type type = Module1.GetAssembly(typeName.Substring(0, dotIndex)).GetType(typeName);

            Object[] parameters = new object[0];
            type.InvokeMember(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, parameters);
        }
    }
}
