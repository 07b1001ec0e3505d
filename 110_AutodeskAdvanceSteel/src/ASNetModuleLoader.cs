/*
 * Loads a named assembly as an extension module through one shared instance. LoadModule reads the
 * assembly's ExtensionApplicationAttribute and builds the named entry-point type with its
 * parameterless constructor. If that object is an IExtensionApplication, the assembly is recorded
 * in the shared list and Initialize is called. Any failure along the way yields false rather than
 * an exception.
 */
using Autodesk.AdvanceSteel;
using Autodesk.AdvanceSteel.Runtime;
using System;
using System.Reflection;
using System.Collections;

namespace Autodesk.AdvanceSteel
{
    public class ASNetModuleLoader
    {
        private static readonly ASNetModuleLoader instance = new ASNetModuleLoader();
        /// <summary>
        /// Holds each assembly whose entry point was built as an IExtensionApplication; the entry
        /// is added just before Initialize runs.
        /// </summary>
        private ArrayList _Modules = new ArrayList();

        private ASNetModuleLoader() { }
        public static ASNetModuleLoader Instance { get { return instance; } }

        public bool LoadModule(string moduleName)
        {
            bool ret = false;
            try{
                Assembly newAssembly = System.Reflection.Assembly.Load(moduleName);
                if (null != newAssembly)
                {
                    object[] attrs = newAssembly.GetCustomAttributes(typeof(ExtensionApplicationAttribute), true);

                    // Exactly one attribute is required; with none the method returns false.
                    if (attrs.Length == 1)
                    {
                        Type entryPointType = (attrs[0] as ExtensionApplicationAttribute).Type;
                        Type[] types = new Type[0];
                        ConstructorInfo constructor = entryPointType.GetConstructor(types);

                        if (null != constructor)
                        {
                            IExtensionApplication ret_val = constructor.Invoke(null) as IExtensionApplication;

                            if (ret_val != null)
                            {
                                _Modules.Add(newAssembly);
                                ret_val.Initialize();
                                ret = true; // all went well load might happen
                            }
                        }
                    }
                }
            }catch(Exception){}

            // True only when every step above succeeded; any thrown exception also ends here with
            // false.
            return ret;
        } 
    }
}
