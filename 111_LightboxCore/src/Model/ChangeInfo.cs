/*
 * Records one element's change in a reference model: the reference id, the external id, the change
 * type, an optional before/after bounding-box pair, and per-property old and new values keyed by
 * category plus name. Merge folds another modification into this one, keeping this instance's old
 * values and the other's new ones. Equality compares the identifying fields, the geometry and the
 * properties in dictionary order, while the hash uses only the identifying fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore.Model
{
    [Serializable()]
    public class ChangeInfo
    {
        /// <summary>
        /// One property's category and name with its value before and after the change.
        /// </summary>
        [Serializable()]
        public struct PropertyOldNewMap
        {
            public PropertyOldNewMap(string strPropCategory,
                                     string strPropName,
                                     string strOld,
                                     string strNew)
            {
                propCategory = strPropCategory;
                propName = strPropName;
                oldValue = strOld;
                newValue = strNew;
            }

            public string propCategory;
            public string propName;
            public string oldValue;
            public string newValue;
        }

        public int ReferenceId;
        public string ExternalId;
        public ChangeTypeEnum ChangeType;
        /// <summary>
        /// Merge treats Key as the box before the change and Value as the box after; null means no
        /// geometry change was recorded.
        /// </summary>
        public KeyValuePair<BoundingBox, BoundingBox>? GeomChange { get; set; } = null;
        /// <summary>
        /// Keys come from GetPropertyChangesKey; the private setter lets only this class swap in a
        /// whole new dictionary.
        /// </summary>
        public Dictionary<string, PropertyOldNewMap> PropertiesChanges { get; private set; } = new Dictionary<string, PropertyOldNewMap>();

        public ChangeInfo()
        {
        }

        /// <summary>
        /// The dictionary is copied, so adding entries here leaves other untouched, but both
        /// BoundingBox objects are shared with other because KeyValuePair holds references.
        /// </summary>
        public ChangeInfo(ChangeInfo other)
        {
            this.ReferenceId = other.ReferenceId;
            this.ExternalId = other.ExternalId;
            this.ChangeType = other.ChangeType;
            this.PropertiesChanges = new Dictionary<string,PropertyOldNewMap>(other.PropertiesChanges);
            GeomChange = null;
            if(other.GeomChange.HasValue)
            {
                GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(other.GeomChange.Value.Key, other.GeomChange.Value.Value);
            }
        }

        public ChangeInfo(int nReferenceId, string id, ChangeTypeEnum changeType)
        {
            ReferenceId = nReferenceId;
            ExternalId = id;
            this.ChangeType = changeType;
        }
        
        /// <summary>
        /// Returns false and changes nothing unless both sides are ElementModified; only the change
        /// types are compared here.
        /// </summary>
        public bool Merge(ChangeInfo other)
        {
            if(this.ChangeType != ChangeTypeEnum.ElementModified || other.ChangeType != ChangeTypeEnum.ElementModified)
            {
                // we don't merge for other change types
                return false;
            }

            // able to merge
            if (other.GeomChange.HasValue)
                this.GeomChange = new KeyValuePair<BoundingBox, BoundingBox>(this.GeomChange.HasValue ? this.GeomChange.Value.Key : other.GeomChange.Value.Key, other.GeomChange.Value.Value);

            // Geometry above keeps this Key when present and takes other's Value. For properties,
            // if this has A "1"→"2" and other has A "2"→"3" plus B "x"→"y", the result holds A
            // "1"→"3" and B "x"→"y".
            var copyDictProps = new Dictionary<string, PropertyOldNewMap>();
            // copy these over into dictionary
            foreach (var it in this.PropertiesChanges)
            {
                PropertyOldNewMap val;
                if(other.PropertiesChanges.TryGetValue(it.Key, out val))
                {
                    copyDictProps[it.Key] = new PropertyOldNewMap(it.Value.propCategory, it.Value.propName, it.Value.oldValue, val.newValue);
                }
                else
                {
                    copyDictProps[it.Key] = it.Value;
                }
            }

            // add in missing props from other side
            foreach (var other_it in other.PropertiesChanges)
            {
                if (!copyDictProps.ContainsKey(other_it.Key))
                {
                    copyDictProps[other_it.Key] = other_it.Value;
                }
            }

            // The merged dictionary replaces the old one instead of editing it while it is being
            // enumerated.
            this.PropertiesChanges = copyDictProps;
            return true;
        }

        public void AddPropertyChange(string propCategory, string propName, string oldValue, string newValue)
        {
            string sKey = GetPropertyChangesKey(propCategory, propName);
            if (this.PropertiesChanges == null)
                this.PropertiesChanges = new Dictionary<string, PropertyOldNewMap>();
            // Dictionary.Add throws ArgumentException if the same category and name were already
            // recorded.
            this.PropertiesChanges.Add(sKey, new PropertyOldNewMap(propCategory,
                                                                   propName, oldValue, newValue));
        }

        public static string GetPropertyChangesKey(string propertyCategory, string propertyName)
        {
            // Plain concatenation, so ("AB","C") and ("A","BC") both yield "ABC".
            return propertyCategory + propertyName;
        }

        #region overridden equals

        public override bool Equals(object obj)
        {
            return Equals(obj as ChangeInfo);
        }

        public bool Equals(ChangeInfo other)
        {
            if (Object.ReferenceEquals(other, null))
                return false;

            // Optimization for a common success case.
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (this.GetType() != other.GetType())
                return false;

            bool result = (this.ReferenceId == other.ReferenceId &&
                           this.ExternalId == other.ExternalId &&
                           this.ChangeType == other.ChangeType);
            
            if(result)
            {
                if(!this.GeomChange.HasValue)
                {
                    if(other.GeomChange.HasValue)
                    {
                        result = false;
                    }
                }
                else
                {
                    if (!other.GeomChange.HasValue)
                    {
                        result = false;
                    }
                    else
                    {
                        // Compares the nullable pairs by value, which reaches BoundingBox.Equals
                        // with its tolerance for each box.
                        result = (this.GeomChange.Equals(other.GeomChange));
                    }
                }
            }
            if (result)
            {
                // SequenceEqual walks both dictionaries in enumeration order, so the same entries
                // inserted in a different order can compare unequal.
                result = PropertiesChanges.SequenceEqual(other.PropertiesChanges);
            }
            return result;
        }

        /// <summary>
        /// Two nulls are equal; a null on only one side is not.
        /// </summary>
        public static bool operator == (ChangeInfo left, ChangeInfo right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                if (Object.ReferenceEquals(right, null))
                {
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return left.Equals(right);
        }

        public static bool operator != (ChangeInfo left, ChangeInfo right) => !(left == right);

        public override int GetHashCode()
        {
            // Uses only the fields Equals checks first, so equal objects always share a hash.
            return (ReferenceId, ExternalId, ChangeType).GetHashCode();

        }
        #endregion overridden equals
    }
}
