/*
 * Serves AdvanceSteel material data objects, read-only, from the Revit project attached to the
 * current AdvanceSteel document. On the first query, every Revit material with a structural asset
 * is converted into a Material keyed by its external key, or by its element id as text, and cached
 * in a dictionary for the adapter's lifetime. Key, group and select-all queries read that cache. A
 * key missing from the cache is resolved directly against Revit, falling back to the Column
 * group's default material, and the result is returned without being cached. Writes, saves and the
 * context are unsupported and only assert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ASRepository;
using ASDataObjects;
using ASDataObjects.AstorBase;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Material = ASDataObjects.AstorBase.Material;

namespace Autodesk.SteelConnectionsDB.Materials
{
  /// <summary>
  /// Every mutating member asserts and does nothing, and Dispose releases nothing, so the cache
  /// lives as long as the instance.
  /// </summary>
  class MaterialRepositoryAdapter : IRepository<Material>, IDisposable
  {
    public IRepositoryContext Context
    {
      get 
      {
        SCAssert.Assert(false, "who wants this?");
        return null;
      }
    }

    public void Add(Material entity)
    {
      SCAssert.Assert(false, "we should not add materials through here");
    }

    public void AddRange(IEnumerable<Material> entity)
    {
      SCAssert.Assert(false, "we should not add materials through here");
    }

    public void Dispose()
    {
    }

    public void Remove(Material entity)
    {
      SCAssert.Assert(false, "we should not remove materials through here");
    }

    public void RemoveRange(IEnumerable<Material> entities)
    {
      SCAssert.Assert(false, "we should not remove materials through here");
    }

    public void SaveChanges()
    {
      SCAssert.Assert(false, "there should be nothing to save about this repository ever");
    }

    public Material Select(ISingleSelectCriteria<Material> criteria)
    {
      Material material = null;
      // Only a single-value lookup by a string property is handled, and its Value is treated as
      // the material key; any other criteria asserts and returns null.
      global::ASRepository.Criteria.SingleSelByPropValue<Material, string> criteriaSelByName = criteria as global::ASRepository.Criteria.SingleSelByPropValue<Material, string>;
      if (criteriaSelByName != null)
        {
        SCAssert.Assert("Key" == criteriaSelByName.PropName as string, "what are we looking after?");
       
          var cropered = criteriaSelByName.Value as string;
        if (cropered != null)
        {
          var matkey = cropered as string;
          LoadAllRevitMaterialsFromCurrentProject();
          if (_materials.ContainsKey(matkey))
            material = _materials[matkey];
          // Not cached: each call with a key absent from the cache rebuilds a Material for the
          // matching Revit material, or for the steel default if no material matches.
          if (null == material)
          {
            material = FillASMaterialData(matkey);
          }
        }
        else
          SCAssert.Assert(false, "what are we looking after?");
      }
      else
        SCAssert.Assert(false, "complex criteria handling is not impelmented here yet - but is it realy required?");
      return material;
    }

    public IQueryable<Material> Select(ICriteria<Material> criteria)
    {
      List<Material> materials = new List<Material>();
      // Three criteria shapes are handled: a string value as key, an int value as group, and
      // select-all; any other criteria yields an empty result.
      if (criteria is global::ASRepository.Criteria.SelByPropValue<Material, string>)
        {
        global::ASRepository.Criteria.SelByPropValue<Material, string> criteriaSelByName = criteria as global::ASRepository.Criteria.SelByPropValue<Material, string>;
      
        SCAssert.Assert("Key" == criteriaSelByName.PropName, "what are we looking after?");
        string value = criteriaSelByName.Value;
        {
          var matkey = value as string;
          Material material = null;
          LoadAllRevitMaterialsFromCurrentProject();
          if (_materials.ContainsKey(matkey))
            material = _materials[matkey];
          if (null == material)
          {
            material = FillASMaterialData(matkey);
          }
          if (material != null)
            materials.Add(material);
        }
      }
      else if (criteria is global::ASRepository.Criteria.SelByPropValue<Material, int>)
        {
        global::ASRepository.Criteria.SelByPropValue<Material, int> criteriaSelByGroup = criteria as global::ASRepository.Criteria.SelByPropValue<Material, int>;

        SCAssert.Assert("Group" == criteriaSelByGroup.PropName, "what are we looking after?");
        // Group numbers follow GetASMaterial: 1 for Metal assets and 2 for all others.
        int group = criteriaSelByGroup.Value;


        LoadAllRevitMaterialsFromCurrentProject();
        foreach (Material dataObj in _materials.Values)
        {
          
          if (dataObj.Group == group)
          {
            materials.Add(dataObj);
          }
        }
      }
      else if (criteria is global::ASRepository.Criteria.SelectAll<Material>)
        {
        LoadAllRevitMaterialsFromCurrentProject();
        // Lists only cached materials; keys resolved through FillASMaterialData never appear here.
        materials = _materials.Values.ToList();
      }

      return materials.AsQueryable<Material>();
    }

    /// <summary>
    /// Resolves one key against the Revit document attached to the current CAD database; returns
    /// null when there is no current document or attachment, or when the element found is not a
    /// Material.
    /// </summary>
    private Material FillASMaterialData(string matKey)
    {
      Material material = null;
      using (Autodesk.AdvanceSteel.DocumentManagement.Document doc = DocumentManager.GetCurrentDocument())
      {
        if (null != doc)
        {
          Autodesk.AdvanceSteel.CADLink.Database.Database db = doc.CurrentCADDatabase;
          SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(db);
          if (sad != null && sad.RvtDoc != null)
          {
            ElementId id = SteelElementProperties.GetRevitMaterialId(sad.RvtDoc, matKey);
            Element element = sad.RvtDoc.GetElement(id);
            // An unknown key maps to the default material of the Column group, so callers get the
            // steel default rather than null when one exists.
            if (element == null)
              element = sad.RvtDoc.GetElement(sad.DefProvider.GetDefaultMaterialId((int)ConnectionUserParameterGroupIDs.Column, "Material"));
            SCAssert.Assert(element != null, "Coresponding Revit material to AS one could not be found!");
            if (element != null && element is Autodesk.Revit.DB.Material)
            {
              material = GetASMaterial(sad.RvtDoc, element as Autodesk.Revit.DB.Material);
            }
          }
          else
            SCAssert.Assert(false, "we are not attached to the cad current database? who asks about material then?");
        }
      }
      return material;
    }
    private List<Material> LoadAllRevitMaterialsFromCurrentProject()
    {
      // A non-empty cache is never refreshed, so materials added to Revit after the first load are
      // not listed; an empty cache, e.g. with no attached document, is rebuilt on every call.
      if (_materials.Count > 0)
        return _materials.Values.ToList();
      List<Material> asMaterials = new List<Material>();
      using (Autodesk.AdvanceSteel.DocumentManagement.Document doc = DocumentManager.GetCurrentDocument())
      {
        if (null != doc)
        {
          Autodesk.AdvanceSteel.CADLink.Database.Database db = doc.CurrentCADDatabase;
          SteelAttDocument sad = SteelModelManager.Instance.GetAttachments(db);
          if (sad != null && sad.RvtDoc != null)
          {
            var ids = sad.DefProvider.GetAllRevitMaterialIds();
            foreach (ElementId matid in ids)
            {
              Autodesk.Revit.DB.Material material = sad.RvtDoc.GetElement(matid) as Autodesk.Revit.DB.Material;
              if (material == null)
                continue;
              Material asMaterial = GetASMaterial(sad.RvtDoc, material);
              if (null != asMaterial)
              {
                // The first material with a given Key is kept; later ones with the same Key are skipped.
                if (_materials.ContainsKey(asMaterial.Key))
                  continue;
                _materials.Add(asMaterial.Key, asMaterial);
                asMaterials.Add(asMaterial);
              }
            }
          }
        }
      }
      // Returns only the materials added during this call; the callers in this class ignore the
      // result and read _materials.
      return asMaterials;
    }

    private Material GetASMaterial(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.Material material)
    {
      // Materials without a resolvable structural asset yield null and are left out of the cache.
      if (doc == null || material == null || material.StructuralAssetId == ElementId.InvalidElementId)
        return null;
      PropertySetElement propset = doc.GetElement(material.StructuralAssetId) as PropertySetElement;
      if (propset == null)
        return null;
      StructuralAsset sa = propset.GetStructuralAsset();
      if (sa == null)
        return null;
      Material asMaterial = new Material();
      asMaterial.Group = sa.StructuralAssetClass == StructuralAssetClass.Metal ? 1 : 2;
      var externalKey = SteelElementProperties.GetExternalMaterial(doc, material.Id);
      // Uses the same key rule as DefaultsProvider, so its default material string matches a
      // cached key.
      if (string.IsNullOrEmpty(externalKey))
        asMaterial.Key = material.Id.ToString();
      else
        asMaterial.Key = externalKey;
      asMaterial.RunName = material.Name;
      // Strengths and modulus are converted to N/mm².
      asMaterial.Fu = UnitUtils.ConvertFromInternalUnits(sa.MinimumTensileStrength, UnitTypeId.NewtonsPerSquareMillimeter);
      asMaterial.Fy = UnitUtils.ConvertFromInternalUnits(sa.MinimumYieldStress, UnitTypeId.NewtonsPerSquareMillimeter);
      asMaterial.E = UnitUtils.ConvertFromInternalUnits(sa.YoungModulus.X, UnitTypeId.NewtonsPerSquareMillimeter);
      // Density is converted to kg/m³ and scaled by 1e-9, which gives kg/mm³: 7850 kg/m³ becomes
      // 7.85e-6.
      asMaterial.weight = UnitUtils.ConvertFromInternalUnits(sa.Density, UnitTypeId.KilogramsPerCubicMeter) * 0.000000001;
      asMaterial.HatchPattern = String.Empty;
      return asMaterial;
    }
   
    /// <summary>
    /// Keyed cache filled by LoadAllRevitMaterialsFromCurrentProject and read by both Select
    /// overloads.
    /// </summary>
    private Dictionary<string, Material> _materials = new Dictionary<string, Material>();
  }
}
