/*
 * Loads product manager assemblies by reflection and calls their methods with arguments matched by
 * parameter name. CreateProductObject builds the DLL path from the product folder and creates an
 * instance of the requested class. Execute and Extensions then look up the named method on that
 * instance, fill its arguments and invoke it, and Extensions also reads back a by-ref context. A
 * missing product or method ends in a fixed error code or null.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.IO;
using System.Reflection;

namespace Autodesk.REX.Loader
{
    internal class REXComponent
    {
        public static object CreateAssemblyClass(string File, string InstanceName)
        {
            // Any exception while loading or creating, such as a missing file, is caught and turns
            // into null, as does an empty class name. CreateInstance also gives null when the type
            // is not in the assembly.
            try
            {
                Assembly NetAssembly = Assembly.LoadFrom(File);
                if (NetAssembly == null)
                    return null;
                if (InstanceName == "")
                    return null;
                return NetAssembly.CreateInstance(InstanceName);
            }
            catch
            {
                return null;
            }
        }

        public static object CreateProductObject(string ApplicationName, string VersionName, string ClassName)
        {
            // The version name selects the environment, which supplies the product folder for
            // ApplicationName.
            REXEnvironment Env = new REXEnvironment(VersionName);
            string ExtensionPath = Env.GetPath(REXEnvironment.PathType.REX_PATH_PRODUCT, ApplicationName);
            // Product "robot" resolves to "NORNERENrobotMngr.dll" and class
            // "REX.NORNERENrobotMngr.<ClassName>".
            ExtensionPath = Path.Combine(ExtensionPath, "NORNEREN" + ApplicationName + "Mngr.dll");
            return CreateAssemblyClass(ExtensionPath, "REX.NORNEREN" + ApplicationName + "Mngr." + ClassName);
        }

        public static REXResultType Execute(string ApplicationName, string VersionName, object Application, string ClassName, string MethodName)
        {
            object Product = CreateProductObject(ApplicationName, VersionName, ClassName);
            if (Product != null)
            {
                List<object> Args = new List<object>();

                // Only the first member with this name is used, and it is treated as a method.
                MemberInfo[] MemberArray = Product.GetType().GetMember(MethodName);
                if (MemberArray != null)
                {
                    if (MemberArray.Length > 0)
                    {
                        ParameterInfo[] ParameterArray = ((MethodInfo)MemberArray[0]).GetParameters();
                        if (ParameterArray != null)
                        {
                            if (ParameterArray.Length > 0)
                            {
                                // Arguments are matched by lowercase parameter name and added in
                                // parameter order; only applicationname, application and
                                // versionname receive a value.
                                foreach (var item in ParameterArray)
                                {
                                    if (item.Name.ToLower() == "applicationname")
                                        Args.Add(ApplicationName);
                                    if (item.Name.ToLower() == "application")
                                        Args.Add(Application);
                                    if (item.Name.ToLower() == "versionname")
                                        Args.Add(VersionName);
                                }
                            }
                        }

                        // The method's return value is cast straight to REXResultType.
                        return (REXResultType)Product.GetType().InvokeMember(((MethodInfo)MemberArray[0]).Name, BindingFlags.InvokeMethod, null, Product, Args.ToArray());
                    }
                }
            }
            // REX_R_ERR_CMD is returned when the product object or the method is missing.
            return REXResultType.REX_R_ERR_CMD;
        }

        public static List<IREXExtensionModule> Extensions(string ApplicationName, string VersionName, object Application, string ClassName, string MethodName, ref REXContext context)
        {
            object Product = CreateProductObject(ApplicationName, VersionName, ClassName);
            if (Product != null)
            {
                List<object> Args = new List<object>();

                MemberInfo[] MemberArray = Product.GetType().GetMember(MethodName);
                if (MemberArray != null)
                {
                    if (MemberArray.Length > 0)
                    {
                        ParameterInfo[] ParameterArray = ((MethodInfo)MemberArray[0]).GetParameters();
                        // The modifier marks which parameter is passed by reference; only the one
                        // named context is set to true.
                        ParameterModifier Modifier = new ParameterModifier(ParameterArray.Length);
                        int ContextIndex = -1;
                        if (ParameterArray != null)
                        {
                            if (ParameterArray.Length > 0)
                            {
                                int i = 0;
                                foreach (var item in ParameterArray)
                                {
                                    Modifier[i] = false;
                                    if (item.Name.ToLower() == "applicationname")
                                        Args.Add(ApplicationName);
                                    if (item.Name.ToLower() == "application")
                                        Args.Add(Application);
                                    if (item.Name.ToLower() == "versionname")
                                        Args.Add(VersionName);
                                    if (item.Name.ToLower() == "context")
                                    {
                                        Modifier[i] = true;
                                        ContextIndex = i;
                                        // The context slot starts with the caller's current value,
                                        // and its position is kept so the written-back value can
                                        // be found after the call.
                                        Args.Add(context);
                                    }
                                    i++;
                                }
                            }
                        }

                        ParameterModifier[] Modifiers = { Modifier };
                        object[] CallArgs = Args.ToArray();

                        List<IREXExtensionModule> ModuleList = (List<IREXExtensionModule>)Product.GetType().InvokeMember(((MethodInfo)MemberArray[0]).Name, 
                            BindingFlags.InvokeMethod, null, Product, 
                            CallArgs, Modifiers, null, null);

                        // InvokeMember writes by-ref results back into CallArgs, so the context is
                        // read from there. A null or non-REXContext value leaves the caller's
                        // context unchanged.
                        if(ContextIndex != -1)
                        {
                            if(CallArgs[ContextIndex] != null)
                            {
                                if (CallArgs[ContextIndex] is REXContext)
                                    context = (REXContext)CallArgs[ContextIndex];
                            }
                        }
                        return ModuleList;
                    }
                }
            }
            // Null is returned when the product object or the method is missing.
            return null;
        }
    }
}
