/*
 * Moves reinforcement numbering partitions between a Revit document's rebar, fabric and coupler
 * numbering schemas and ReinforcementPartition view models. DeserializePartitions builds one
 * partition per distinct sequence name across the three schemas, loading each category's ranges
 * where that name exists. SerializePartitions writes back one schema at a time. For each partition
 * with numbers in that category, it shifts the start number and closes gaps under the old name. It
 * then applies all renames in one pass that moves, merges or appends sequences. Renumbering runs
 * before renaming because it addresses sequences by their old names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BIM.Numbering.UI.Partitioning
{
    public class ReinforcementPartitionSerializer : IReinforcementPartitionSerializer
    {
        /// <summary>
        /// One partition's edits as seen in a single schema. The names and the gap choice are
        /// shared across categories, while Partition is that category's sequence.
        /// </summary>
        private class PartitionSearializationRecord
        {
            public string OldName { get; set; }
            public string NewName { get; set; }
            public NumberSequence Partition { get; set; }
            public bool IsClosingGaps { get; set; }
        }

        private Document m_document;
        public ReinforcementPartitionSerializer(Document document)
        {
            m_document = document;
        }

        /// <summary>
        /// partitionRecords is a lazy query, so each enumeration below builds fresh records from
        /// the view models.
        /// </summary>
        private void SerializeSequences(NumberingSchema schema, IEnumerable<PartitionSearializationRecord> partitionRecords)
        {
            foreach (var partitionRecord in partitionRecords)
            {
                var newStartValue = partitionRecord.Partition.GetNewStartNumberValue();
                if (newStartValue != partitionRecord.Partition.LowestNumber &&
                    newStartValue >= 1 && newStartValue <= NumberingSchema.MaximumStartingNumber)
                {
                    // Skipped when the value is unchanged or invalid (-1 for text that is not a
                    // number), so the other edits are still saved.
                    schema.ShiftNumbers(partitionRecord.OldName, newStartValue);
                }

                // Gap removal runs after any shift on the same old name.
                if (partitionRecord.IsClosingGaps)
                {
                    schema.RemoveGaps(partitionRecord.OldName);
                }
            }

            // This snapshot is taken after the shifts and gap removals but before any rename. A
            // target therefore counts as existing only if it existed before this rename pass.
            var existingSequences = new HashSet<string>(schema.GetNumberingSequences());
            // in order to find changed partition names, create a list of old name - new name pairs
            var nameChanges = partitionRecords
                .Where((x) => x.OldName != x.NewName.Trim())
                .ToDictionary((x) => x.OldName, (x) => x.NewName.Trim());

            // and then apply them all at once.
            // we need to fix/handle the following cases:
            // 1 - two existing partitions get merged
            // 2 - an existing partition gets renamed
            // 3 - a new partition gets created - i.e. just renamed, but the old name 
            // wasn't a real partition - i.e. just a random partition name
            var processedPartitions = new HashSet<string>();
            foreach (var nameChange in nameChanges)
            {
                if (!processedPartitions.Contains(nameChange.Key))
                {
                    // The target name is not yet a sequence in this schema, so this is either a
                    // plain rename or several partitions converging on one new name.
                    if (!existingSequences.Contains(nameChange.Value))
                    {
                        // Counts how many renames share this target. For example, A to C and B to
                        // C gives 2.
                        var shouldMergeSequences = nameChanges.Values.Count((x) => x == nameChange.Value) > 1;
                        if (!shouldMergeSequences)
                        {
                            // A single rename to a fresh name: A to C, with C absent, moves A's
                            // numbers to C.
                            schema.MoveSequence(nameChange.Key, nameChange.Value);
                            processedPartitions.Add(nameChange.Key);
                        }
                        else
                        {
                            // With A to C and B to C and C absent, one MergeSequences call takes
                            // [A, B] into C. Both are marked processed, so B's own entry is
                            // skipped later.
                            var sequenceNames = nameChanges.Where((x) => x.Value == nameChange.Value).Select((x) => x.Key);
                            schema.MergeSequences(sequenceNames.ToList(), nameChange.Value);
                            foreach (var sequenceName in sequenceNames)
                            {
                                processedPartitions.Add(sequenceName);
                            }
                        }
                    }
                    // partition name changed to something that already exists
                    // this means we want to merge the sequence into the
                    // existing sequence
                    else if (!nameChanges.ContainsKey(nameChange.Value))
                    {
                        // Appends into an existing target only if that target is not itself being
                        // renamed. For A to B while B is renamed to C, no call is made for A's
                        // entry.
                        schema.AppendSequence(nameChange.Key, nameChange.Value);
                        processedPartitions.Add(nameChange.Key);
                    }
                }
            }
        }

        public void SerializePartitions(IEnumerable<ReinforcementPartition> partitions)
        {
            var rebarSchema = NumberingSchema.GetNumberingSchema(m_document, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
            var fabricSchema = NumberingSchema.GetNumberingSchema(m_document, NumberingSchemaTypes.StructuralNumberingSchemas.ReinforcementFabric);
            var couplerSchema = NumberingSchema.GetNumberingSchema(m_document, NumberingSchemaTypes.StructuralNumberingSchemas.RebarCoupler);

            // Each schema only sees partitions that have numbers in that category. A partition
            // without fabric numbers is neither shifted, gap-closed nor renamed in the fabric
            // schema.
            SerializeSequences(rebarSchema, partitions
                .Where(x => x.Rebar.HasNumbers)
                .Select((x) => new PartitionSearializationRecord { OldName = x.Name, NewName = x.NewName, Partition = x.Rebar, IsClosingGaps = x.IsClosingGaps }));
            SerializeSequences(fabricSchema, partitions
                .Where(x => x.Fabric.HasNumbers)
                .Select((x) => new PartitionSearializationRecord { OldName = x.Name, NewName = x.NewName, Partition = x.Fabric, IsClosingGaps = x.IsClosingGaps }));
            SerializeSequences(couplerSchema, partitions
                .Where(x => x.Coupler.HasNumbers)
                .Select((x) => new PartitionSearializationRecord { OldName = x.Name, NewName = x.NewName, Partition = x.Coupler, IsClosingGaps = x.IsClosingGaps }));
        }

        /// <summary>
        /// Fills a sequence's summary, start number and range text from the schema's ranges for one
        /// name.
        /// </summary>
        private void DeserializeSequence(NumberSequence sequence, NumberingSchema schema, string partitionName)
        {
            sequence.SetNumbers(schema.GetNumbers(partitionName));
        }

        public IEnumerable<ReinforcementPartition> DeserializePartitions()
        {
            var partitions = new List<ReinforcementPartition>();

            var rebarSchema = NumberingSchema.GetNumberingSchema(m_document, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);
            var fabricSchema = NumberingSchema.GetNumberingSchema(m_document, NumberingSchemaTypes.StructuralNumberingSchemas.ReinforcementFabric);
            var couplerSchema = NumberingSchema.GetNumberingSchema(m_document, NumberingSchemaTypes.StructuralNumberingSchemas.RebarCoupler);

            var rebarSequenceNames = new HashSet<string>(rebarSchema.GetNumberingSequences());
            var fabricSequenceNames = new HashSet<string>(fabricSchema.GetNumberingSequences());
            var couplerSequenceNames = new HashSet<string>(couplerSchema.GetNumberingSequences());

            // Rebar names come first, and each also picks up fabric and coupler ranges under the
            // same name. A name present in several schemas therefore yields one partition.
            foreach(var sequenceName in rebarSequenceNames)
            {
                var partition = new ReinforcementPartition(sequenceName);
                DeserializeSequence(partition.Rebar, rebarSchema, sequenceName);
                if (fabricSequenceNames.Contains(sequenceName))
                {
                    DeserializeSequence(partition.Fabric, fabricSchema, sequenceName);
                }
                if (couplerSequenceNames.Contains(sequenceName))
                {
                    DeserializeSequence(partition.Coupler, couplerSchema, sequenceName);
                }
                partitions.Add(partition);
            }

            // Fabric names not already taken by rebar. Sequences left unloaded keep HasNumbers
            // false.
            foreach(var sequenceName in fabricSequenceNames.Where((x) => !rebarSequenceNames.Contains(x)))
            {
                var partition = new ReinforcementPartition(sequenceName);
                DeserializeSequence(partition.Fabric, fabricSchema, sequenceName);
                if (couplerSequenceNames.Contains(sequenceName))
                {
                    DeserializeSequence(partition.Coupler, couplerSchema, sequenceName);
                }
                partitions.Add(partition);
            }

            // Coupler-only names complete the union without duplicates. For example, rebar {A},
            // fabric {A, B} and coupler {C} give partitions A, B and C.
            foreach (var sequenceName in couplerSequenceNames.Where((x) => !rebarSequenceNames.Contains(x) && !fabricSequenceNames.Contains(x)))
            {
                var partition = new ReinforcementPartition(sequenceName);
                DeserializeSequence(partition.Coupler, couplerSchema, sequenceName);
                partitions.Add(partition);
            }

            return partitions;
        }
    }
}
