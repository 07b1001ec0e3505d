/*
 * Exposes to COM a loader that takes a DLL path and a GUID, loads that assembly, picks the type
 * whose GUID matches, and returns a new instance made with its public parameterless constructor.
 * Both public methods run the same steps and share the private type lookup, and no state is kept
 * between calls.
 */
using System;

namespace Autodesk.AdvanceSteel.DotNetHelper
{
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("EB2488B9-A251-4A8E-8A89-28E284DA3025")]
    public interface IAstNetRuleLoader11
    {
        object GetRule(string ruleFullPathDllName, Guid ruleGuid);
        object GetNSAModule(string nsaModuleFullPathDllName, Guid nsaModuleGuid);
    }

    [ComVisible(true)]
    [Guid("243107E7-7353-43D5-B9DF-8C1D3EE0464D")]
    public class AstNetRuleLoader11 : IAstNetRuleLoader11
    {
        public AstNetRuleLoader11() { }

        /// <summary>
        /// Any failure to load the assembly, read its types or run the constructor is passed on to
        /// the caller.
        /// </summary>
        public object GetRule(string ruleFullPathDllName, Guid ruleGuid)
        {
            object retObj = null;
            try
            {
                var loaded = Assembly.LoadFrom(ruleFullPathDllName).GetTypes();
                var ruleToInstantiate = GetTypeWithGuid(loaded, ruleGuid);
                // The chosen type needs a public parameterless constructor, because the empty type
                // array asks only for that one.
                ConstructorInfo ctor = ruleToInstantiate.GetConstructor(new Type[0]);
                object[] inparams = new object[0];
                retObj = ctor.Invoke(inparams);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retObj;
        }

        public object GetNSAModule(string nsaModuleFullPathDllName, Guid nsaModuleGuid)
        {
            object retObj = null;
            try
            {
                var loaded = Assembly.LoadFrom(nsaModuleFullPathDllName).GetTypes();
                var ruleToInstantiate = GetTypeWithGuid(loaded, nsaModuleGuid);
                ConstructorInfo ctor = ruleToInstantiate.GetConstructor(new Type[0]);
                object[] inparams = new object[0];
                retObj = ctor.Invoke(inparams);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retObj;
        }

        /// <summary>
        /// Every type is scanned, so with duplicate GUIDs the last match wins. If nothing matches,
        /// the first type in the array is returned, and an empty array throws.
        /// </summary>
        private static Type GetTypeWithGuid(Type[] types, Guid guidToSearch)
        {
            Type retType = types[0];
            foreach (var typ in types)
	        {
                if (typ.GUID == guidToSearch)
                {
                    retType = typ;
                }
	        }
            return retType;
        }
    }
}
