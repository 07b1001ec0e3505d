/*
 * Decides whether a function's output can be handled by JsonSerializationHelper, first from the
 * declared return or property type found by runtime reflection, then from the node's cached
 * evaluation result. The Cecil definition is loaded only to build the assembly-qualified type name
 * for Type.GetType. A missing assembly gives false, while a missing or null cached value gives
 * true.
 */
using System;
using Dynamo.Graph.Nodes;
using GenerativeDesign.AssemblyInspector.Interfaces;
using GenerativeDesign.Dynamo.Nodes.Functions;
using Mono.Cecil;
using ProtoCore.Mirror;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeReference = Mono.Cecil.TypeReference;

namespace GenerativeDesign.AssemblyInspector.Inspections
{
    public class ReturnsValidOutputType : IAssemblyInspection
    {
        private readonly FunctionDetails functionDetails;
        /// <summary>
        /// Supplies CachedValue, the result of the node's last run, used when the declared type
        /// does not settle the case.
        /// </summary>
        private readonly NodeModel nodeModel;       

        public ReturnsValidOutputType(FunctionDetails functionDetails, NodeModel node)
        {
            this.functionDetails = functionDetails;
            this.nodeModel = node;
        }

        public bool Check(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            var lAssembly = GetAssembly(assemblyDefinitionLoader);
            if (lAssembly is null) return false;

            ModuleDefinition lModuleDefinition = lAssembly.MainModule;
            TypeReference type = lModuleDefinition.GetType(functionDetails.TypeFullName);
            // Runtime reflection is used here; when the assembly is not loadable by Type.GetType
            // under its full name, only the cached value is checked.
            MemberInfo memberInfo= Type.GetType(type.FullName + ", " + type.Module.Assembly.FullName)
                                       ?.GetMember(functionDetails.Name).FirstOrDefault();
            // Methods contribute their return type, properties their property type; any other
            // member kind or no match leaves null, so only the cached value decides.
            var outputType = memberInfo is MethodInfo methodInfo? methodInfo.ReturnType
                           : memberInfo is PropertyInfo propertyInfo? propertyInfo.PropertyType :null;
            
            // A generic type is replaced by its innermost first type argument, so
            // List<List<double>> is judged as double.
            if (outputType != null && outputType.IsGenericType)
            {
                outputType = getGenericBaseType(outputType);
            }
            if (outputType != null && JsonSerializationHelper.SupportedType(outputType))
            {
                return true;
            }

            // When the declared type gives no verdict, a node with no value yet is accepted.
            if (nodeModel.CachedValue == null || nodeModel.CachedValue.IsNull)
            {
                return true;
            }

            // A single value is judged by its runtime type; otherwise the value is treated as a
            // collection.
            if ( nodeModel.CachedValue.Data!=null)
            {
                return JsonSerializationHelper.SupportedType(nodeModel.CachedValue.Data.GetType());
            }

            return AreAllValuesSupportedTypes(nodeModel.CachedValue);
        }

        //Returns the innermost type
        //For example given type System.Collections.Generic.List<DynamoCoreWarning>
        // this function will return DynamoCoreWarning
        private static Type getGenericBaseType(Type type) 
        { 
            if (type.IsGenericType)
            {
                // Only the first type argument is followed, so Dictionary<string, double> reduces
                // to string.
                type= getGenericBaseType(type.GetGenericArguments().First());    
            }
            return type; 
        }

        private static bool AreAllValuesSupportedTypes(MirrorData cachedValue)
        {
            // Walks the collection depth first: an element with data must have a supported type,
            // an element without data is treated as a nested collection, and an empty collection
            // passes.
            foreach (MirrorData mirrorData in cachedValue.GetElements())
            {
                if(mirrorData.Data != null)
                {
                    if (JsonSerializationHelper.SupportedType(mirrorData.Data.GetType()) == false)
                        return false;
                    continue;
                }
                if (AreAllValuesSupportedTypes(mirrorData) == false)
                    return false;
            }

            return true;
        }

        public AssemblyDefinition GetAssembly(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            if (assemblyDefinitionLoader is null) throw new ArgumentNullException(nameof(assemblyDefinitionLoader));

            return assemblyDefinitionLoader.TryLoadFromPath(functionDetails.GetAssemblyFullPath(), out var lAssembly) ? lAssembly : null;
        }
    }
}
