/*
 * Combines inspections so the result is true only when each of them passes; an empty list, a null
 * entry or the first failing inspection gives false, and checking stops at that failure.
 */
using GenerativeDesign.AssemblyInspector.Interfaces;
using System;
using System.Collections.Generic;

namespace GenerativeDesign.AssemblyInspector.Inspections
{
    public class AllOfInspection : IAssemblyInspection
    {
        private readonly ICollection<IAssemblyInspection> inspections;

        public AllOfInspection(ICollection<IAssemblyInspection> inspections)
        {
            this.inspections = inspections ?? throw new ArgumentNullException(nameof(inspections));
        }

        public bool Check(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            // With no inspections there is nothing to satisfy, yet the answer is false rather than
            // true.
            if (inspections.Count == 0)  return false;

            foreach (var lInspection in inspections)
            {
                if(lInspection is null|| lInspection.Check(assemblyDefinitionLoader) is false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
