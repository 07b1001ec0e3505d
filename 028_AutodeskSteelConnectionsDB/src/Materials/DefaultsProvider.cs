/*
 * Answers default-value queries for steel connections from the materials of a Revit document. A
 * lazy search finds the first material whose structural asset class is Metal and caches its
 * element id together with a key string: the external material key, or else the id as text. Later
 * lookups reuse that result while the cached id still resolves to an element. Material queries for
 * the Beam and Column groups return this steel default, and any other query, or an empty result,
 * goes to the base provider.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using System;
using System.Collections.Generic;
namespace Autodesk.SteelConnectionsDB.Materials
{
    class DefaultsProvider : ASDefaultsProvider
    {
        private Document _doc;
        private ICollection<ElementId> _materialIds;
        private string _defaultSteelMaterial = String.Empty;
        private ElementId _defaultSteelMaterialId = ElementId.InvalidElementId;

        public DefaultsProvider(Document doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// Returns the list given to setMaterials when there is one; otherwise it collects all
        /// Material elements from the document on every call and does not store them.
        /// </summary>
        public ICollection<ElementId> GetAllRevitMaterialIds()
        {
            if (_materialIds != null)
                return _materialIds;
            var filter = new FilteredElementCollector(_doc);
            filter.WherePasses(new ElementClassFilter(typeof(Material)));
            return filter.ToElementIds();
        }

        public void setMaterials(ICollection<ElementId> materials)
        {
            _materialIds = materials;
        }
        /// <summary>
        /// Keeps the cached result while its id still resolves to an element; an invalid or deleted
        /// id resolves to nothing and triggers a fresh search.
        /// </summary>
        private void searchDefaultMaterial()
        {
            if (_doc.GetElement(_defaultSteelMaterialId) != null)
                return;
            
            _defaultSteelMaterial = string.Empty;
            _defaultSteelMaterialId = ElementId.InvalidElementId;
            var ids = GetAllRevitMaterialIds();
            foreach (var matid in ids)
            {
                var element = _doc.GetElement(matid);
                // After a key string has been set, the next iteration stops the loop, so the first
                // Metal material in collection order wins; if none is Metal, both fields stay
                // reset to empty and invalid.
                if (!String.IsNullOrEmpty(_defaultSteelMaterial))
                    break;
                var m = element as Material;
                if (m != null && m.StructuralAssetId != ElementId.InvalidElementId)
                {
                    var propset = _doc.GetElement(m.StructuralAssetId) as PropertySetElement;
                    var structasset = propset.GetStructuralAsset();
         
                    if (structasset.StructuralAssetClass == StructuralAssetClass.Metal)
                    {

                        _defaultSteelMaterialId = m.Id;
                        // Key prefers the external material name; e.g. a material with id 12345
                        // and no external key gets the key "12345".
                        var externalKey = SteelElementProperties.GetExternalMaterial(_doc, m.Id);
                        if (string.IsNullOrEmpty(externalKey))
                            _defaultSteelMaterial = _defaultSteelMaterialId.ToString();
                        else
                            _defaultSteelMaterial = externalKey;
                    }
                }
            }
        }

        public ElementId GetDefaultMaterialId(int defaultClass, string defaultName)
        {
            ElementId id = ElementId.InvalidElementId;
            // Only the Beam and Column groups get the steel default; every other group, and a
            // failed search, yields InvalidElementId.
            if (defaultClass == (int)ConnectionUserParameterGroupIDs.Beam || defaultClass == (int)ConnectionUserParameterGroupIDs.Column)
            {
                searchDefaultMaterial();
                id = _defaultSteelMaterialId;
            }
            return id;
        }

        public ElementId DefaultMaterialId
        {
            get 
            {
                // Searches only while the id is invalid, so an id assigned through the setter is
                // returned as is, even if it names no element.
                if (ElementId.InvalidElementId == _defaultSteelMaterialId)
                    searchDefaultMaterial();
                return _defaultSteelMaterialId; 
            }
            set { _defaultSteelMaterialId = value; }
        }

        public string DefaultMaterial
        {
            get
            {
                // Searches only while the string is empty; the setter changes the string alone, so
                // it can disagree with DefaultMaterialId.
                if (string.IsNullOrEmpty(_defaultSteelMaterial))
                    searchDefaultMaterial();
                return _defaultSteelMaterial;
            }
            set { _defaultSteelMaterial = value; }
        }

        public override string GetDefaultString(string key)
        {
            string value = String.Empty;
            // Only these two keys map to the steel default; any other key, or no Metal material
            // found, falls through to the base provider.
            if ("C300_Material" == key || "C200_Material" == key)
            {
                searchDefaultMaterial();
                value = _defaultSteelMaterial;
            }
            if (string.IsNullOrEmpty(value))
                return base.GetDefaultString(key);
            else
                return value;
        }

        public override string GetDefaultString(int defaultClass, string defaultName)
        {
            string value = String.Empty; 
            if ("Material" == defaultName)
            {
                if (defaultClass == (int)ConnectionUserParameterGroupIDs.Beam || defaultClass == (int)ConnectionUserParameterGroupIDs.Column)
                {
                    searchDefaultMaterial();
                    value = _defaultSteelMaterial;
                }
            }
            if (string.IsNullOrEmpty(value))
                return base.GetDefaultString(defaultClass, defaultName);
            else
                return value;
        }

        public override double getDesignBearingStrength(string sConcreteClass, out double dEc)
        {
            // Resolves the concrete class as a material key first; if that finds nothing and the
            // text parses as an integer, it is used as a raw element id, which matches keys that
            // fall back to the id as text.
            ElementId id = SteelElementProperties.GetRevitMaterialId(_doc, sConcreteClass);
            Element element = _doc.GetElement(id);
            if (element == null)
            {
                int intId;
                if (int.TryParse(sConcreteClass, out intId))
                {
                    id = new ElementId(intId);
                    element = _doc.GetElement(id);
                }
            }
            SCAssert.Assert(element != null && element is Material, "Revit material not found!");
            if (element != null && element is Material)
            {
                Material material = element as Material;
                if (material != null && material.StructuralAssetId != ElementId.InvalidElementId)
                {
                    PropertySetElement propset = _doc.GetElement(material.StructuralAssetId) as PropertySetElement;
                    StructuralAsset sa = propset.GetStructuralAsset();
                    // Compression is converted to N/mm², and a value of 0.0001 or less is replaced
                    // by 20, so an asset with compression 0 returns 20; dEc is Young's modulus X
                    // in the same units.
                    double fc = UnitUtils.ConvertFromInternalUnits(sa.ConcreteCompression, UnitTypeId.NewtonsPerSquareMillimeter);
                    fc = (fc > 0.0001) ? fc : 20;
                    dEc = UnitUtils.ConvertFromInternalUnits(sa.YoungModulus.X, UnitTypeId.NewtonsPerSquareMillimeter);
                    return fc;
                }
            }
            // Reached when no Material or no structural asset is found; the base provider then
            // supplies both the strength and dEc.
            return base.getDesignBearingStrength(sConcreteClass, out dEc);
        }
    }
}
