/*
 * Mono.Cecil helpers used by the inspections: method lookup across the types of an assembly's main
 * module, its assembly references, detection of call opcodes, and turning a method reference into
 * its definition, with resolution failures reported as null or false instead of exceptions.
 */
using System;
using System.Collections.Generic;
using Mono.Cecil;
using Mono.Cecil.Cil;
using System.Linq;

namespace GenerativeDesign.AssemblyInspector
{
    public static class InspectionExtensions
    {
        public static MethodDefinition GetMethodByFullName(this AssemblyDefinition assembly, string fullName)
        {
            if (assembly is null) throw new ArgumentNullException("assembly");
            if (string.IsNullOrWhiteSpace(fullName)) throw new ArgumentException("Cannot be null or empty", "fullName");

            // Compares against Cecil's method full name, which carries the return type and
            // parameter list; the first case-insensitive match among all types, nested ones
            // included, is returned, or null.
            return
                assembly.MainModule
                 .GetTypes()
                 .SelectMany(t => t.Methods) // All of the methods
                 .Where(mRef => mRef.FullName.Equals(fullName, StringComparison.InvariantCultureIgnoreCase))
                 .FirstOrDefault();
        }

        public static ICollection<MethodDefinition> GetMethodsByName(this AssemblyDefinition assembly, string name)
        {
            if (assembly is null) throw new ArgumentNullException("assembly");
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("Cannot be null or empty", "name");

            // Unlike the full-name lookup, this returns every overload with the name, possibly as
            // an empty list.
            return
               assembly.MainModule
                .GetTypes()
                .SelectMany(t => t.Methods) // All of the methods
                .Where(mRef => mRef.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                .ToList();
        }

        public static List<AssemblyNameReference> GetReferencedAssemblies(this AssemblyDefinition assembly)
        {
            if (assembly is null) throw new ArgumentNullException("assembly");

            return assembly.MainModule.AssemblyReferences.ToList();
        }

        public static bool IsMethodCall(this OpCode opCode)
        {
            // Constructor calls through newobj are not counted as method calls.
            return (opCode == OpCodes.Call || opCode == OpCodes.Calli || opCode == OpCodes.Callvirt);
        }

        public static MethodDefinition GetAsMethodDefinition(this MethodReference reference)
        {
            if (reference is MethodDefinition definition) return definition;
            MethodDefinition lDefinition = null;
            MethodReference lReference = reference;

            // Generic instances are stepped through to the method that owns their return-type
            // record; other references are resolved, and a failed resolution leaves the loop with
            // null.
            while (lDefinition is null)
            {
                if (lReference is GenericInstanceMethod gmethode)
                {
                    lReference = gmethode.MethodReturnType.Method as MethodReference;
                    lDefinition = lReference as MethodDefinition;
                }
                else if (lReference.TryResolve(out lDefinition) == false) break;
            }

            return lDefinition;
        }

        public static bool TryResolve(this MethodReference method, out MethodDefinition methodDefinition)
        {
            // Any exception thrown by Resolve, such as for an assembly that cannot be found,
            // becomes a false result.
            try
            {
                methodDefinition = method.Resolve();
                return !(methodDefinition is null);
            }
            catch
            {
                methodDefinition = null;
                return false;
            }

        }
    }
}
