/*
 * Tells whether a function's call tree reaches a given method: the function is looked up by type
 * and name in its assembly, then a breadth-first walk follows the call instructions of each
 * reachable method body until a callee matches the target type and method names. Callees that
 * cannot be turned into a definition with a body end their branch, and an unloadable assembly or
 * missing function gives false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using GenerativeDesign.AssemblyInspector.Interfaces;
using GenerativeDesign.AssemblyInspector.Extensions;

namespace GenerativeDesign.AssemblyInspector.Inspections
{
    public class UsesMethodInspection : IAssemblyInspection
    {
        private readonly FunctionDetails inputMethod;
        /// <summary>
        /// Compared with the simple name of the callee's declaring type, without namespace,
        /// ignoring case.
        /// </summary>
        private readonly string typeName;
        private readonly string methodName;

        public UsesMethodInspection(FunctionDetails inputMethod,
                                    string typeName,
                                    string methodName)
        {

            if (string.IsNullOrWhiteSpace(methodName))
            {
                throw new ArgumentException("Cannot be null or empty", "methodName");
            }

            this.methodName = methodName;
            this.inputMethod = inputMethod;
            this.typeName = typeName;

        }

        public AssemblyDefinition GetAssembly(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            if (assemblyDefinitionLoader is null) throw new ArgumentNullException(nameof(assemblyDefinitionLoader));

            return assemblyDefinitionLoader.TryLoadFromPath(inputMethod.GetAssemblyFullPath(), out var lAssembly) ? lAssembly : null;
        }

        public MethodDefinition GetInput(AssemblyDefinition assemblyDefinition)
        {
            if (assemblyDefinition is null) return null;

            var lType = assemblyDefinition.MainModule.GetType(inputMethod.TypeFullName);
            if (lType is null) return null;

            // Overloads are not told apart; the first method of the type with the name, compared
            // ignoring case, is taken.
            return lType.Methods.FirstOrDefault( mRef
                                => mRef.Name.EqualsIgnoreCase(inputMethod.Name));
        }

        //Checks to see if the input function call tree contains the given type name with the given method name somewhere
        public bool Check(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        { 
            AssemblyDefinition lAssembly = GetAssembly(assemblyDefinitionLoader);

            if(lAssembly is null) { return false;}
    
            MethodDefinition inputmethod =  GetInput(lAssembly);

            if(inputmethod is null) { return false; }           

            var lQueue = new Queue<MethodReference>();
            // Visited and queued references are skipped, so a method reached twice through the
            // same reference object is not walked again.
            var lVisited = new HashSet<MethodReference>();
            lQueue.Enqueue(inputmethod);

            while (lQueue.Count > 0)
            {
                var lInstruction = lQueue.Dequeue();
                lVisited.Add(lInstruction);
          
                // The start method is tested too, so asking about the input's own type and name
                // gives true; typeName "Math" with methodName "Sqrt" matches a call to
                // System.Math.Sqrt.
                if (lInstruction.DeclaringType.Name.EqualsIgnoreCase(typeName) &&
                    lInstruction.Name.EqualsIgnoreCase(methodName))
                {
                    return true;
                }

                var lAsMethodDef = lInstruction.GetAsMethodDefinition();

                if (lAsMethodDef!=null &&lAsMethodDef.HasBody)
                {
                    // Operands of call and callvirt that are method references are followed; calli
                    // carries a call site and newobj is not counted, so those paths are not
                    // walked.
                    var lMethodCalls = lAsMethodDef.Body.Instructions
                                    .Where(il => il.OpCode.IsMethodCall() && typeof(MethodReference).IsAssignableFrom(il.Operand.GetType()))
                                    .Select(il => il.Operand as MethodReference);

                    foreach (var methodCall in lMethodCalls)
                    {
                        if (!lVisited.Contains(methodCall) && !lQueue.Contains(methodCall))
                        {
                          lQueue.Enqueue(methodCall);
                        }
                    }
                }

            }

            return false; 
        }      
    }
}
