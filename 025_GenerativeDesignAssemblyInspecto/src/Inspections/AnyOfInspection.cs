/*
 * Combines inspections so the result is true as soon as one of them passes; later inspections are
 * not run after a pass, and an empty list gives false.
 */
using GenerativeDesign.AssemblyInspector.Interfaces;
using System;
using System.Collections.Generic;

namespace GenerativeDesign.AssemblyInspector.Inspections
{
    public class AnyOfInspection : IAssemblyInspection
    {
        private readonly ICollection<IAssemblyInspection> inspections;

        public AnyOfInspection(ICollection<IAssemblyInspection> inspections)
        {
            this.inspections = inspections ?? throw new ArgumentNullException(nameof(inspections));
        }

        public bool Check(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            if (inspections.Count == 0) return false;

            foreach (var lInspection in inspections)
            {
                // A null entry counts as not passing instead of ending the check.
                if(lInspection!=null&& lInspection.Check(assemblyDefinitionLoader))
                {
                    return true;  
                }
            }

            return false;
        }
    }
}
