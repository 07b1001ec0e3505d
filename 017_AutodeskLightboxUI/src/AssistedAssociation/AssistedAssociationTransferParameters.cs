/*
 * Copies selected built-in parameter values from a physical element onto an analytical element
 * through pairs of get and set methods looked up by a parameter id. A single shared instance,
 * created on first access, scans its own private instance methods by reflection and files each
 * method tagged with the attribute below into a get table or a set table under that id. Callers
 * read a value with GetParameterValue and write it with SetParameterValue, passing the boxed
 * result of the getter unchanged to the matching setter, so each pair must agree on the value
 * type. Any failure in lookup or invocation is swallowed, yielding null or no change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.LightboxUI.AssistedAssociation
{
    internal sealed class AssistedAssociationTransferParameters
    {
        /// <summary>
        /// Ids that tie each getter to its setter and serve as the lookup keys; within this class
        /// they are matched only by value.
        /// </summary>
        private const BuiltInParameter StructuralRoleParameterId = (BuiltInParameter)(-1013453);
        private const BuiltInParameter MaterialParameterId = (BuiltInParameter)(-1005500);
        private const BuiltInParameter SectionTypeParameterId = (BuiltInParameter)(-1009533);
        private const BuiltInParameter RotationParameterId = (BuiltInParameter)(-1013456);
        private const BuiltInParameter ThicknessParameterId = (BuiltInParameter)(-1013455);

        /// <summary>
        /// Maps a parameter id to its reflected method; filled by InitMethods and read by the two
        /// public accessors.
        /// </summary>
        private Dictionary<BuiltInParameter, MethodInfo> _getMethods, _setMethods;
        private static AssistedAssociationTransferParameters _instance;

        private AssistedAssociationTransferParameters()
        {
            if (_getMethods == null || _setMethods == null)
            {
                InitMethods();
            }
        }

        public static AssistedAssociationTransferParameters Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AssistedAssociationTransferParameters();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Rebuilds both tables from scratch, so calling it again replaces the previous maps.
        /// </summary>
        public void InitMethods()
        {
            _getMethods = new Dictionary<BuiltInParameter, MethodInfo>();
            _setMethods = new Dictionary<BuiltInParameter, MethodInfo>();

            // NonPublic | Instance also returns inherited members such as MemberwiseClone; they
            // carry no attribute and are skipped.
            MethodInfo[] methods = typeof(AssistedAssociationTransferParameters).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            if(methods != null)
            {
                foreach (MethodInfo method in methods)
                {
                    IEnumerable<BuiltInParameterInfo> customAttributes = method.GetCustomAttributes<BuiltInParameterInfo>();
                    if (customAttributes != null && customAttributes.Any())
                    {
                        BuiltInParameterInfo builtInParameter = customAttributes.FirstOrDefault();
                        if (builtInParameter != null)
                        {
                            if (builtInParameter.Type == BuiltInParameterInfo.MethodType.Get)
                            {
                                // If two methods share an id and a kind, the one reflection
                                // returns first is kept.
                                if (!_getMethods.ContainsKey(builtInParameter.Id))
                                {
                                    _getMethods[builtInParameter.Id] = method;
                                }
                            }
                            else
                            {
                                if (!_setMethods.ContainsKey(builtInParameter.Id))
                                {
                                    _setMethods[builtInParameter.Id] = method;
                                }
                            }
                        }
                    }
                }
            }
        }

        public object GetParameterValue(Element element, BuiltInParameter builtInParameter)
        {
            try
            {
                // An id with no registered getter returns null, the same result as a getter that
                // throws.
                if (_getMethods.TryGetValue(builtInParameter, out MethodInfo methodInfo) && methodInfo != null)
                {
                    // MethodInfo.Invoke wraps exceptions from the target in
                    // TargetInvocationException, which the empty catch absorbs.
                    return methodInfo.Invoke(this, new object[] { element });
                }
            }
            catch (Exception) { }
            return null;
        }

        public void SetParameterValue(AnalyticalElement element, BuiltInParameter builtInParameter, object value)
        {
            try
            {
                // Invoke throws if the value cannot be passed as the setter's parameter type, for
                // example a double sent to SetRole; the catch hides this and the element stays
                // unchanged.
                if (_setMethods.TryGetValue(builtInParameter, out MethodInfo methodInfo) && methodInfo != null)
                {
                    methodInfo.Invoke(this, new object[] { element, value });
                }
            }
            catch (Exception) { }
        }

        #region BuiltIn Parameter Methods

        [BuiltInParameterInfo(StructuralRoleParameterId, BuiltInParameterInfo.MethodType.Get)]
        private AnalyticalStructuralRole GetRole(Element element)
        {
            // Beam is the fallback: a family instance whose structural type is not beam, column or
            // brace, and any element that is not a wall or floor, reports the beam role.
            AnalyticalStructuralRole role = AnalyticalStructuralRole.StructuralRoleBeam;
            if (element is FamilyInstance familyElement)
            {
                switch (familyElement.StructuralType)
                {
                    case StructuralType.Beam:
                        role = AnalyticalStructuralRole.StructuralRoleBeam;
                        break;
                    case StructuralType.Column:
                        role = AnalyticalStructuralRole.StructuralRoleColumn;
                        break;
                    case StructuralType.Brace:
                        role = AnalyticalStructuralRole.StructuralRoleBrace;
                        break;
                    default:
                        break;
                }
            }
            else if(element is Wall)
            {
                role = AnalyticalStructuralRole.StructuralRoleWall;
            }
            else if(element is Floor)
            {
                role = AnalyticalStructuralRole.StructuralRoleFloor;
            }
            return role;
        }

        [BuiltInParameterInfo(StructuralRoleParameterId, BuiltInParameterInfo.MethodType.Set)]
        private void SetRole(AnalyticalElement element, AnalyticalStructuralRole role)
        {
            // Roles the analytical element rejects are ignored rather than raising.
            if (element.IsValidStructuralRole(role))
            {
                element.StructuralRole = role;
            }
        }

        /// <summary>
        /// Tries material sources in order: the first structural layer of a wall, floor or host
        /// type; then, for family instances, the structural material or a material among the type's
        /// parameters; then one among the element's own parameters; then the category's material.
        /// Returns null when none is found.
        /// </summary>
        [BuiltInParameterInfo(MaterialParameterId, BuiltInParameterInfo.MethodType.Get)]
        private ElementId GetMaterial(Element element)
        {
            Material material = null;
            IEnumerable<CompoundStructureLayer> layers = GetStructureLayers(element);
            if (layers != null && layers.Any())
            {
                CompoundStructureLayer layer = layers.FirstOrDefault();
                if (layer != null)
                {
                    // When layers exist but the first layer's material does not resolve, the
                    // family-instance branch is skipped and the search falls through to the
                    // element's parameters.
                    Element layerMaterial = element.Document.GetElement(layer.MaterialId);
                    if(layerMaterial != null)
                    {
                        material = layerMaterial as Material;
                    }
                }
            }
            else if(element is FamilyInstance familyInstance)
            {
                Element elementMaterial = element.Document.GetElement(familyInstance.StructuralMaterialId);
                if(elementMaterial != null)
                {
                    material = elementMaterial as Material;
                }
                else
                {
                    material = GetMaterialFromParameters(element.Document, familyInstance.Symbol.Parameters.OfType<Parameter>());
                }
            }

            if(material == null)
            {
                material = GetMaterialFromParameters(element.Document, element.Parameters.OfType<Parameter>());
            }

            if(material == null && element.Category != null)
            {
                material = element.Category.Material;
            }

            return material?.Id;
        }

        [BuiltInParameterInfo(MaterialParameterId, BuiltInParameterInfo.MethodType.Set)]
        private void SetMaterial(AnalyticalElement element, ElementId materialId)
        {
            // An invalid id leaves the analytical element's current material in place.
            if(materialId != ElementId.InvalidElementId)
            {
                element.MaterialId = materialId;
            }
        }

        /// <summary>
        /// Reads the family type id of a family instance; any other element gives InvalidElementId.
        /// </summary>
        [BuiltInParameterInfo(SectionTypeParameterId, BuiltInParameterInfo.MethodType.Get)]
        private ElementId GetType(Element element)
        {
            if (element is FamilyInstance familyInstance)
            {
                if (familyInstance.Symbol != null)
                {
                    return familyInstance.Symbol.Id;
                }
            }
            return ElementId.InvalidElementId;
        }

        [BuiltInParameterInfo(SectionTypeParameterId, BuiltInParameterInfo.MethodType.Set)]
        private void SetType(AnalyticalElement element, ElementId symbolId)
        {
            if(element is AnalyticalMember member)
            {
                // Only analytical members take a section type, and only when the member accepts
                // that type id.
                if (member.IsValidSectionTypeId(symbolId))
                {
                    member.SectionTypeId = symbolId;
                }
            }
        }

        [BuiltInParameterInfo(RotationParameterId, BuiltInParameterInfo.MethodType.Get)]
        private double GetRotation(Element element)
        {
            // Read as a raw double, so the angle is in Revit internal units (radians); 0 when the
            // element has no such parameter.
            Parameter parameter = element.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE);
            if (parameter != null)
            {
                return parameter.AsDouble();
            }
            return 0;
        }

        [BuiltInParameterInfo(RotationParameterId, BuiltInParameterInfo.MethodType.Set)]
        private void SetRotation(AnalyticalElement element, double rotation)
        {
            if(element is AnalyticalMember member)
            {
                member.CrossSectionRotation = rotation;
            }
        }

        /// <summary>
        /// Sums the widths of the structural layers only, in internal length units: structural
        /// layers of 0.5 and 0.25 plus a finish layer give 0.75. Elements without a compound
        /// structure give 0.
        /// </summary>
        [BuiltInParameterInfo(ThicknessParameterId, BuiltInParameterInfo.MethodType.Get)]
        private double GetThickness(Element element)
        {
            IEnumerable<CompoundStructureLayer> layers = GetStructureLayers(element);
            if (layers != null)
            {
                return layers.Sum(x => x.Width);
            }
            return 0;
        }

        [BuiltInParameterInfo(ThicknessParameterId, BuiltInParameterInfo.MethodType.Set)]
        private void SetThickness(AnalyticalElement element, double thickness)
        {
            // Only analytical panels have a thickness; other analytical elements are left as they
            // are.
            if(element is AnalyticalPanel loadSurface)
            {
                loadSurface.Thickness = thickness;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Resolves the host type that owns the compound structure: a type passed directly is used
        /// as is, walls and floors use their own type, and any other host object gives null.
        /// </summary>
        private IEnumerable<CompoundStructureLayer> GetStructureLayers(Element element)
        {
            HostObjAttributes hostAttributes = null;
            if (element is HostObject || element is HostObjAttributes)
            {
                if (element is HostObjAttributes attributes)
                {
                    hostAttributes = attributes;
                }
                else if (element is Wall wall)
                {
                    hostAttributes = wall.WallType;
                }
                else if (element is Floor floor)
                {
                    hostAttributes = floor.FloorType;
                }

                if (hostAttributes != null)
                {
                    CompoundStructure compoundStructure = hostAttributes.GetCompoundStructure();
                    if (compoundStructure != null)
                    {
                        // Lazy query that re-reads the layers on each enumeration; layers with
                        // non-structural functions are excluded.
                        return compoundStructure.GetLayers().Where(x => x.Function == MaterialFunctionAssignment.Structure);
                    }
                }
            }

            return null;
        }

        private Material GetMaterialFromParameters(Document doc, IEnumerable<Parameter> parameters)
        {
            // Keeps only ElementId parameters whose target resolves to a Material, then prefers
            // the first one with a non-empty name and otherwise falls back to the first match.
            IEnumerable<Material> materials = parameters.Where(p => p.StorageType == StorageType.ElementId).Select(x => doc.GetElement(x.AsElementId())).Where(y => y != null).OfType<Material>();
            if (materials.Any())
            {
                Material material = materials.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name));
                if (material != null)
                {
                    return material;
                }
                else
                {
                    return materials.FirstOrDefault();
                }
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Marks a private method as the getter or setter for one parameter id; InitMethods reads Id
    /// and Type to build the lookup tables.
    /// </summary>
    internal sealed class BuiltInParameterInfo : Attribute
    {
        public enum MethodType
        {
            Get = 0,
            Set = 1
        }

        /// <summary>
        /// The INVALID default is always replaced, since the only constructor assigns Id.
        /// </summary>
        public BuiltInParameter Id { get; set; } = BuiltInParameter.INVALID;
        public BuiltInParameterInfo(BuiltInParameter id, MethodType type)
        {
            Id = id;
            Type = type;
        }

        public MethodType Type { get; set; }
    }
}
