/*
 * Converts the Revit API's rendering data into SPD scene elements. It covers material and light
 * assets, decals, environment and sky, background, camera and tone mapping, solar studies and
 * geometry matching. Asset translation is recursive. translateAsset picks an element type and
 * walks the properties. TranslateProperty writes each property as a parameter and follows
 * connected assets. Connected assets become separate texture elements named
 * "parent|property|Connected", and the parent links to them through "ELEM_" parameters. Two pieces
 * of state are shared across calls: the scene's base-material list and map, which tiling-pattern
 * properties must fill before a tiling appearance reads them, and a static light-group cache
 * rebuilt whenever a different document is seen.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using Autodesk.Revit.DB.Lighting;

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// Stateless apart from the two static fields below. Every translator writes into the
    /// SPDElement or SPDScene it is given, rather than returning new objects, except
    /// translateLight, translateEnvironment and the lookup helpers.
    /// </summary>
    static public class ExporterUtility
    {
        /// <summary>
        /// Invariant culture keeps float list values written with '.' as the decimal separator
        /// whatever the user's locale, so the exported text parses the same everywhere.
        /// </summary>
        static private System.Globalization.CultureInfo s_numberCulture = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Cache of which views can use the light group manager. It lives across calls and is
        /// replaced in GetViewSpecificLightStatus whenever the document hash code changes.
        /// </summary>
        static private LightGroupManagerStatus s_LGMStatus = null;

        #region helper functions

        /// <summary>
        /// Depth-first search for a property by name. It tries a direct lookup on the asset first,
        /// then descends into child assets, then into assets connected to non-asset children. The
        /// first hit wins, so a name that exists at several depths resolves to the shallowest match
        /// along the first branch searched. Returns null when nothing matches or when the asset
        /// itself is null.
        /// </summary>
        public static Visual.AssetProperty FindAssetByName(Visual.Asset pAsset, string assetName)
        {
            if (pAsset == null)
                return pAsset;
            // A direct hit at this level is returned immediately and may be any property type, not
            // only an asset.
            Visual.AssetProperty refProperty = pAsset.FindByName(assetName);
            if (refProperty == null)
            {
                // Only reached when this level has no direct match. Children are searched in index
                // order, and the search stops at the first branch that yields a result.
                for (int i = 0; i < pAsset.Size; i++)
                {
                    // Direct connected Asset property
                    Visual.Asset connectedProperty = pAsset.Get(i) as Visual.Asset;
                    if (connectedProperty != null)
                    {
                        refProperty = FindAssetByName(connectedProperty, assetName);
                        if (refProperty != null)
                            return refProperty;
                    }
                    else // Indirect connected Asset Property
                    {
                        // A non-asset child, such as a texture slot, can carry assets through its
                        // connections. Each connected asset is matched by its own name before
                        // being searched recursively.
                        List<Visual.AssetProperty> connectedProperties = pAsset.Get(i).GetAllConnectedProperties().ToList();
                        for (int j = 0; j < connectedProperties.Count; j++)
                        {
                            connectedProperty = connectedProperties[j] as Visual.Asset;
                            if (connectedProperty != null)
                            {
                                // At this depth only connected assets are compared by name. Plain
                                // properties hanging off a connection are found only through the
                                // recursive FindByName call on their owning asset.
                                if (connectedProperty.Name == assetName)
                                {
                                    refProperty = connectedProperty;
                                    return refProperty;
                                }
                                else
                                {
                                    refProperty = FindAssetByName(connectedProperty, assetName);
                                    if (refProperty != null)
                                        return refProperty;
                                }
                            }
                        }
                    }
                }
            }
            // Null here means no match anywhere under this asset.
            return refProperty;
        }

        /// <summary>
        /// Derives a category name from the asset's UIDefinition string property. It takes the text
        /// between the first and the last path separator, drops any "UI.xml" part and capitalises
        /// the first letter. For example, "x/prism/genericUI.xml" becomes "x\prism\genericUI.xml",
        /// with leftIndex 2 and length 5, which gives "prism" and then "Prism". A missing or
        /// non-string property, an empty value, or fewer than two separators all return
        /// "__DEFAULT__".
        /// </summary>
        public static string GetAssetCategory(Visual.Asset pAsset)
        {
            // Find the catogery in the asset UI definition
            string ret_category = "__DEFAULT__";
            Visual.AssetProperty uiDefinition = FindAssetByName(pAsset, "UIDefinition");
            if (null != uiDefinition && Visual.AssetPropertyType.String == uiDefinition.Type)
            {
                string uiValue = (uiDefinition as Visual.AssetPropertyString).Value;
                if (string.IsNullOrEmpty(uiValue))
                    return ret_category;
                // Normalising both separator styles to backslash lets a single IndexOf/LastIndexOf
                // pair cover paths written either way.
                uiValue = uiValue.Replace('/', '\\');
                // With no separator IndexOf gives -1, so leftIndex is 0 and LastIndexOf gives -1,
                // making length -1. With exactly one separator the two indexes coincide and length
                // is again -1. Both cases fall back to the default category below.
                int leftIndex = uiValue.IndexOf("\\") + 1;
                int length = uiValue.LastIndexOf("\\") - leftIndex;
                if (0 > leftIndex || 0 >= length)
                    return ret_category;
                // Only the segment between the first and last separator is kept, so any leading
                // folder and the trailing file name are both discarded.
                ret_category = uiValue.Substring(leftIndex, length);
                // Change the " UI.xml" to ""
                int index = ret_category.IndexOf("UI.xml");
                // The cut happens only if the middle segment itself contains "UI.xml". Otherwise
                // the segment is kept whole.
                if (-1 != index)
                    ret_category = ret_category.Substring(0, index);
                // Convert the first character to uppercase
                ret_category = ret_category.Substring(0, 1).ToUpper() + ret_category.Substring(1);
            }
            return ret_category;
        }

        /// <summary>
        /// Fallback used when an appearance asset cannot be mapped. The element becomes a "Generic"
        /// material with a fixed grey diffuse colour (alpha 1) and a glossiness of 0.5, replacing
        /// whatever type it had.
        /// </summary>
        public static void CreatDefaultGenericPreset(SPDElement element)
        {
            // This method is created to deal with imcompatible new material assets. The default generic preset is created for failed material assets.
            element.Type = "Generic";
            SPDParameterValue.Vec4f specificColor = new SPDParameterValue.Vec4f(0.31f, 0.31f, 0.31f, 1.0f);
            SPDParameterValue value = new SPDParameterValue(specificColor);
            element.addParameter("generic_diffuse", value);
            element.addParameter("generic_glossiness", new SPDParameterValue(0.5f));
        }

        /// <summary>
        /// Fills an SPD element from an asset. Small appearance assets are treated as library
        /// presets referenced by name. Other assets are typed by GetAssetCategory and get every
        /// property the MappingTable accepts for that type. Appearance assets whose category cannot
        /// be found fall back to the generic preset. Connected sub-assets are pulled in recursively
        /// through TranslateProperty.
        /// </summary>
        public static void translateAsset(Visual.Asset pAsset, SPDElement element, SPDScene spdScene)
        {
            int size = pAsset.Size;
            // An appearance asset with four or fewer properties is taken to be a preset, so its
            // properties are not translated and only its name is recorded.
            if (size <= 4 && Visual.AssetType.Appearance == pAsset.AssetType) // this is a preset
            {
                string presetName = pAsset.Name;
                // Preset names without a '-' cannot form a library path, so the element is turned
                // into the generic grey material instead.
                if (!presetName.Contains('-'))
                {
                    ExporterUtility.CreatDefaultGenericPreset(element);
                    return;
                }
                element.Type = "Preset";
                // the post of Preset provide the protein library path.
                element.PresetName = "ProteinLibrary://" + presetName;
            }
            else
            {
                // The category becomes the element type before the property loop, because the
                // MappingTable lookups and the tiling checks inside TranslateProperty both read
                // element.Type.
                element.Type = ExporterUtility.GetAssetCategory(pAsset);
                // Only appearance assets fall back here. Other asset kinds keep "__DEFAULT__" and
                // have all of their properties translated unfiltered by the condition further
                // down.
                if (element.Type == "__DEFAULT__" && pAsset.AssetType == Visual.AssetType.Appearance)
                {
                    ExporterUtility.CreatDefaultGenericPreset(element);
                    return;
                }

                for (int iPara = 0; iPara < size; iPara++)
                {
                    Visual.AssetProperty property = pAsset.Get(iPara);
                    string propertyName = property.Name;
                    string propUnit = string.Empty;

                    // These four shape sizes are tagged as lengths so that TranslateProperty
                    // stamps them with the foot unit. MappingTable.ParameterExists receives
                    // propUnit by reference and can still change it.
                    if (propertyName == "rectangle_width" || propertyName == "rectangle_length" ||
                        propertyName == "disc_radius" || propertyName == "sphere_radius")
                    {
                        propUnit = "length";
                    }
                    // Light profile data is skipped here. translateLight extracts the profile to a
                    // file and writes lightProfileFileName itself.
                    if (propertyName == "lightProfileCacheData" || propertyName == "lightProfileFileName")
                    {
                        continue;
                    }
                    // Unmapped properties of a known type are dropped. A "__DEFAULT__" element,
                    // which at this point can only come from a non-appearance asset, keeps every
                    // property.
                    if (element.Type == "__DEFAULT__" || MappingTable.ParameterExists(element.Type, propertyName, ref propUnit))
                        ExporterUtility.TranslateProperty(property, propUnit, element, spdScene, false);
                }

                // The rename happens after the loop, so the property filtering above still used
                // the original "Prism…" category name. Any category containing "Prism" ends up as
                // "Microfacet".
                if (element.Type.Contains("Prism"))
                {
                    element.Type = "Microfacet";
                }
            }
        }

        /// <summary>
        /// RPC variant of translateAsset. It performs no category lookup or MappingTable filtering
        /// and translates every property, with isRPC set so that string values are copied verbatim
        /// instead of being resolved as texture paths.
        /// </summary>
        public static void translateRPCAsset(Visual.Asset pAsset, SPDElement element, SPDScene spdScene)
        {
            // Only RenderingMaterial assets are accepted. Any other asset type throws
            // InvalidOperationException before anything is written to the element.
            if (Visual.AssetType.RenderingMaterial != pAsset.AssetType)
                throw new System.InvalidOperationException("Translate non-RPC asset using this method.");

            int size = pAsset.Size;
            for (int iPara = 0; iPara < size; iPara++)
            {
                Visual.AssetProperty property = pAsset.Get(iPara);
                string propUnit = string.Empty;
                // Units are never set for RPC properties, so only Distance properties end up
                // tagged in feet.
                ExporterUtility.TranslateProperty(property, propUnit, element, spdScene, true);
            }
        }

        /// <summary>
        /// Handles every connection of a property on a TilingPattern or TilingAppearance element.
        /// Each connected asset becomes its own texture element, translated once, and is linked
        /// from the parent through an "ELEM_" parameter. The property name decides what else is
        /// recorded: "base_materials" rebuilds the scene's base-material list, and "tiles" stores
        /// that list against each tile's element name for HandleTilingAppearance to read later.
        /// </summary>
        private static void HandleTilingPattern(Visual.AssetProperty pProperty, SPDElement parentElem, SPDScene pScene)
        {
            if (null == pProperty)
                return;

            string propertyName = pProperty.Name;
            // Spaces and slashes become underscores so the name is usable inside element names and
            // "ELEM_" keys. For example, "base materials/1" becomes "base_materials_1". The raw
            // pProperty.Name is still what the checks below compare against.
            propertyName = propertyName.Replace(" ", "_");
            propertyName = propertyName.Replace("/", "_");

            // For tiling pattern nodes, we need collect referenced base materials;
            // If the tiling pattern node doesn't occur in scene, we push it to scene array, to allow the tiling appearance node to find it;
            if (pProperty.Name == "base_materials")
            {
                // The list is reset for each tiling pattern, so the entries always belong to the
                // pattern currently being translated. This relies on "base_materials" being
                // translated before "tiles".
                pScene.BaseMaterialArray.Clear();
            }
            for (int jLink = 0; jLink < pProperty.NumberOfConnectedProperties; jLink++)
            {
                Visual.AssetProperty refProperty = pProperty.GetConnectedProperty(jLink);
                Visual.Asset connectedProperty = refProperty as Visual.Asset;

                if (connectedProperty != null)
                {
                    // Each link gets a stable name built from the parent. For example, parent
                    // "Mat1" with property "base_materials" gives "Mat1|base_materials|Connected"
                    // for a single connection, or "Mat1|base_materials_2|Connected" for the third
                    // of several.
                    string matName = parentElem.UniqueName + '|' + propertyName;
                    // The index suffix is added only when there are several connections, so single
                    // links keep the same form as the ones TranslateProperty creates.
                    if (pProperty.NumberOfConnectedProperties > 1)
                        matName += "_" + jLink.ToString();
                    matName += "|Connected"; // When rebuild the connection, we first find the asset in SPDLipbaryList == "Connected", then we use the resolved original unique name.

                    // Base materials are collected in connection order. A tile's
                    // base_material_index is later used as a position in this list.
                    if (pProperty.Name == "base_materials")
                    {
                        pScene.BaseMaterialArray.Add(matName);
                    }
                    // Every tile name is mapped to the current base-material list. The key is the
                    // same name that the tile's own element is requested under just below.
                    if (pProperty.Name == "tiles")
                    {
                        pScene.BaseMaterialMap.Add(matName, pScene.BaseMaterialArray);
                    }

                    // getTexture reports through newCreated whether the element was newly made.
                    // Only a new element is translated, so an asset that several parents connect
                    // to is converted once and then only linked.
                    bool newCreated = false;
                    SPDElement spdMat = pScene.getTexture(matName, ref newCreated);
                    // The element is registered before translateAsset recurses, so a later request
                    // for the same name during that recursion returns it without translating it
                    // again.
                    if (newCreated)
                    {
                        translateAsset(connectedProperty, spdMat, pScene);
                    }

                    SPDParameterValue matValue = new SPDParameterValue(matName);
                    matValue.IsLink = true;
                    // The connection index travels with each tile link as its tag, so the tiles
                    // stay distinguishable even though they share one "ELEM_tiles" key.
                    if (pProperty.Name == "tiles")
                    {
                        matValue.ParamTag = jLink.ToString();
                    }
                    parentElem.addParameter("ELEM_" + propertyName, matValue);
                }
            }
        }

        /// <summary>
        /// Resolves a tiling appearance's base_material_index into a link to the chosen base
        /// material. The list comes from BaseMaterialMap under this element's UniqueName, so the
        /// matching "tiles" link must already have been handled by HandleTilingPattern.
        /// </summary>
        private static void HandleTilingAppearance(Visual.AssetProperty pProperty, SPDElement parentElem, SPDScene pScene)
        {
            // Only the integer base_material_index of a TilingAppearance element is handled.
            // TranslateProperty calls this for every integer property, and all other integers pass
            // through without effect.
            if (parentElem.Type == "TilingAppearance" && pProperty.Name == "base_material_index")
            {
                Visual.AssetPropertyInteger idxProperty = pProperty as Visual.AssetPropertyInteger;
                string tilingAppearance = parentElem.UniqueName;
                IList<string> basematerials;

                // The property always appear after the base_materials and tiles parameter.
                pScene.BaseMaterialMap.TryGetValue(tilingAppearance, out basematerials);
                // Note: index always is valid
                if (basematerials.Count > idxProperty.Value)
                {
                    
                    // For example, an index of 1 with the list ["A|base_materials_0|Connected",
                    // "A|base_materials_1|Connected"] links ELEM_material to the second entry.
                    // Indexes at or beyond the list count add nothing.
                    string baseMatName = basematerials[idxProperty.Value];
                    SPDParameterValue matValue = new SPDParameterValue(baseMatName);
                    matValue.IsLink = true;
                    parentElem.addParameter("ELEM_material", matValue);
                }
            }
        }

        /// <summary>
        /// Writes one asset property as one or more parameters on parentElem, choosing the
        /// conversion from the property type, and then follows the property's connections to
        /// sub-assets. Tiling elements hand every connection to HandleTilingPattern. Other elements
        /// follow only the first connection. Reference, Asset, Properties and unknown types are
        /// only traced, Time is ignored, and none of these four adds a parameter, although their
        /// connections are still followed.
        /// </summary>
        public static void TranslateProperty(Visual.AssetProperty pProperty, string unit, SPDElement parentElem, SPDScene pScene, bool isRPC = false)
        {
            if (null == pProperty)
                return;

            SPDParameterValue paramValue = new SPDParameterValue();
            // The "length" unit comes from translateAsset for shape sizes. Distance properties set
            // the foot unit themselves, whatever is passed in.
            if (unit == "length")
            {
                paramValue.ParamUnit = SPDParameterValue.Unit.UNIT_FOOT;
            }

            string propertyName = pProperty.Name;
            // Same sanitising as HandleTilingPattern, so both produce identical "ELEM_" keys and
            // connected-element names for a given property.
            propertyName = propertyName.Replace(" ", "_");
            propertyName = propertyName.Replace("/", "_");

            // Each case casts to the matching Revit property class, so the declared Type and the
            // runtime class have to agree for the cast to be non-null.
            switch (pProperty.Type)
            {
                case Visual.AssetPropertyType.Boolean:
                    {
                        Visual.AssetPropertyBoolean boolProperty = pProperty as Visual.AssetPropertyBoolean;
                        paramValue.Value = boolProperty.Value;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Enumeration:
                    {
                        Visual.AssetPropertyEnum enumProperty = pProperty as Visual.AssetPropertyEnum;
                        paramValue.Value = enumProperty.Value;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Integer:
                    {
                        Visual.AssetPropertyInteger intProperty = pProperty as Visual.AssetPropertyInteger;
                        paramValue.Value = intProperty.Value;
                        parentElem.addParameter(propertyName, paramValue);
                        // Called after the integer has been added, so a base_material_index keeps
                        // its raw value and also gains an ELEM_material link.
                        ExporterUtility.HandleTilingAppearance(pProperty, parentElem, pScene);
                    }
                    break;
                case Visual.AssetPropertyType.ULonglong:
                    {
                        Visual.AssetPropertyUInt64 longProperty = pProperty as Visual.AssetPropertyUInt64;
                        paramValue.Value = longProperty.Value;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Float:
                    {
                        Visual.AssetPropertyFloat floatProperty = pProperty as Visual.AssetPropertyFloat;
                        paramValue.Value = floatProperty.Value;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Double1:
                    {
                        Visual.AssetPropertyDouble doubleProperty = pProperty as Visual.AssetPropertyDouble;
                        paramValue.Value = doubleProperty.Value;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Double2:
                    {
                        Visual.AssetPropertyDoubleArray2d doubleArray2dProperty = pProperty as Visual.AssetPropertyDoubleArray2d;
                        DoubleArray doubleArray2d = doubleArray2dProperty.Value;
                        // Narrowed to float and taken by position, so the array is expected to
                        // hold at least two values.
                        SPDParameterValue.Vec2f data = new SPDParameterValue.Vec2f((float)(doubleArray2d[0]), (float)(doubleArray2d[1]));
                        paramValue.Value = data;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Double3:
                    {
                        Visual.AssetPropertyDoubleArray3d doubleArray3dProperty = pProperty as Visual.AssetPropertyDoubleArray3d;
                        IList<double> doubleArray3d = doubleArray3dProperty.GetValueAsDoubles();
                        SPDParameterValue.Vec3f data = new SPDParameterValue.Vec3f((float)(doubleArray3d[0]), (float)(doubleArray3d[1]), (float)(doubleArray3d[2]));
                        paramValue.Value = data;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Double4:
                    {
                        Visual.AssetPropertyDoubleArray4d doubleArray4dProperty = pProperty as Visual.AssetPropertyDoubleArray4d;
                        IList<double> doubleArray4d = doubleArray4dProperty.GetValueAsDoubles();
                        // MappingTable decides which four-component values are gamma-encoded
                        // colours. Those get their RGB components converted to linear through
                        // Degamma.
                        bool isGammaColor = MappingTable.ParameterToDegamma(propertyName);
                        if (isGammaColor)
                        {
                             // Alpha is left untouched, because it is not gamma-encoded. For
                             // example, (0.5, 0.5, 0.5, 0.5) becomes about (0.214, 0.214, 0.214,
                             // 0.5).
                             SPDParameterValue.Vec4f data = new SPDParameterValue.Vec4f(
                                (float)Degamma(doubleArray4d[0]), (float)Degamma(doubleArray4d[1]), 
                                (float)Degamma(doubleArray4d[2]), (float)doubleArray4d[3]);
                            paramValue.Value = data;
                        }
                        else
                        {
                            SPDParameterValue.Vec4f data = new SPDParameterValue.Vec4f(
                            (float)(doubleArray4d[0]), (float)(doubleArray4d[1]),
                            (float)(doubleArray4d[2]), (float)(doubleArray4d[3]));
                            paramValue.Value = data;
                        }
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Double44:
                    {
                        Visual.AssetPropertyDoubleMatrix44 doubleArray44Property = pProperty as Visual.AssetPropertyDoubleMatrix44;
                        DoubleArray doubleArray44 = doubleArray44Property.Value;
                        SPDParameterValue.Mat4x4f value = new SPDParameterValue.Mat4x4f();
                        for (int ix = 0; ix < 4; ix++)
                            for (int iy = 0; iy < 4; iy++)
                            {
                                // The flat array is read row by row: element ix*4+iy goes to
                                // Data[ix, iy]. For example, flat index 6 lands in Data[1, 2].
                                value.Data[ix, iy] = (float)(doubleArray44[ix * 4 + iy]);
                            }
                        paramValue.Value = value;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.Distance:
                    {
                        Visual.AssetPropertyDistance distanceProperty = pProperty as Visual.AssetPropertyDistance;
                        paramValue.Value = distanceProperty.Value;
                        // Distances are normalised to feet before export. For example, 1000 in
                        // millimetres becomes 1000 / 304.8 ≈ 3.2808 feet. Values already in feet
                        // are copied as they are.
                        if (distanceProperty.GetUnitTypeId() != UnitTypeId.Feet)
                        {
                            paramValue.Value = UnitUtils.Convert(distanceProperty.Value,
                                            distanceProperty.GetUnitTypeId(), UnitTypeId.Feet);
                        }
                        paramValue.ParamUnit = SPDParameterValue.Unit.UNIT_FOOT;
                        parentElem.addParameter(propertyName, paramValue);
                    }
                    break;
                case Visual.AssetPropertyType.String:
                    {
                        Visual.AssetPropertyString strProperty = pProperty as Visual.AssetPropertyString;
                        string path = strProperty.Value;
                        string pathUri = string.Empty;
                        string newPath = string.Empty;
                        // RPC values and keyword/category metadata are plain text, not file paths,
                        // so they bypass path resolution. An empty string is written as
                        // "__EMPTY__".
                        if (isRPC || propertyName == "keyword" || propertyName == "keywords" ||
                            propertyName == "category" || propertyName == "categories")
                        {
                            pathUri = string.IsNullOrEmpty(path)? "__EMPTY__": path;
                            paramValue.Value = pathUri;
                            parentElem.addParameter(propertyName, paramValue);
                            break;
                        }
                        // A value without '|' is treated as a file path and tried in this order:
                        // on disk, in the additional texture folders, as a system library texture,
                        // as an absolute path, or as a relative file name. A value containing '|'
                        // skips the disk checks and goes straight to the library lookup.
                        if (!path.Contains("|"))
                        {
                            if (File.Exists(path))
                            {
                                pathUri = "file://" + path;
                                pScene.addExternalFile(pathUri);
                            }
                            else
                            {
                                // fileExistsAtAddtionalPath fills pathUri by reference with the
                                // resolved location when it finds the file.
                                if (SystemTextureManager.fileExistsAtAddtionalPath(path, ref pathUri))
                                {
                                    pScene.addExternalFile(pathUri);
                                }
                                else if (SystemTextureManager.isSystemTextureFile(path, ref newPath))
                                {
                                    newPath = newPath.Replace('\\', '/');
                                    newPath = newPath.ToLower();
                                    pathUri = "ProteinLibrary://" + newPath;
                                }
                                else if (path.Contains(":\\")) // This is disk model
                                {
                                    /*  Although it is not real texture, we need export out,
                                        so may transfer tool can handle it. */
                                    pathUri = path;
                                    // An absolute path that could not be found is reported by file
                                    // name only. For example, "C:\tex\oak.jpg" adds "oak.jpg" to
                                    // MissedTextures, and the parameter itself is written as
                                    // "__EMPTY__".
                                    pScene.MissedTextures.Add(Path.GetFileName(pathUri));
                                    // for other textured fail to found, we still write the ProteinLibrary format. We can download from the ProteinLibrary server side when the resource for this material exist.
                                    pathUri = "__EMPTY__"; // set to empty, so the ui will not change.
                                }
                                else if (path.Contains('.')) // Add external file
                                {
                                    // Tiling elements keep unresolved file names as they are.
                                    // Other elements report them as missing and write "__EMPTY__"
                                    // instead.
                                    if (parentElem.Type == "TilingPattern" || parentElem.Type == "TilingAppearance")
                                    {
                                        pathUri = path;
                                    }
                                    else
                                    {
                                        pScene.MissedTextures.Add(path);
                                        // for other textured fail to found, we still write the ProteinLibrary format. We can download from the ProteinLibrary server side when the resource for this material exist.
                                        pathUri = "__EMPTY__"; // set to empty, so the ui will not change.
                                    }
                                }
                                else
                                {
                                    // A value with no extension is not treated as a file and is
                                    // passed through, with an empty string written as "__EMPTY__".
                                    pathUri = string.IsNullOrEmpty(path) ? "__EMPTY__" : path;
                                }
                            }
                        }
                        else // Translate the protein library path
                        {
                            // A '|' value is resolved only through the system texture library, and
                            // then falls back to the same extension rules as the branch above.
                            if (SystemTextureManager.isSystemTextureFile(path, ref newPath))
                            {
                                newPath = newPath.Replace('\\', '/');
                                newPath = newPath.ToLower();
                                pathUri = "ProteinLibrary://" + newPath;
                            }
                            else if (path.Contains('.')) // Add external file
                            {
                                // Same split as the unpiped branch: tiling elements keep the raw
                                // value, and other elements log it as missing.
                                if (parentElem.Type == "TilingPattern" || parentElem.Type == "TilingAppearance")
                                {
                                    pathUri = path;
                                }
                                else
                                {
                                    pScene.MissedTextures.Add(path);
                                    // for other textured fail to found, we still write the ProteinLibrary format. We can download from the ProteinLibrary server side when the resource for this material exist.
                                    pathUri = "__EMPTY__"; // set to empty, so the ui will not change.
                                }
                            }
                            else
                            {
                                pathUri = string.IsNullOrEmpty(path) ? "__EMPTY__" : path;
                            }
                        }
                        paramValue.Value = pathUri;
                        parentElem.addParameter(propertyName, paramValue);
                        break;
                    }
                // No parameter is added for these three cases. Only a trace line is written, and
                // connected assets are still followed after the switch.
                case Visual.AssetPropertyType.Reference:
                    Trace.WriteLine("PT_Reference: Unprocessed reference: " + pProperty.Name);
                    paramValue.Value = "Unknown reference";
                    break;
                case Visual.AssetPropertyType.Asset:
                    Trace.WriteLine("PT_Asset: Unprocessed property: " + pProperty.Name);
                    paramValue.Value = "Unknown Asset";
                    break;
                case Visual.AssetPropertyType.Properties:
                    Trace.WriteLine("PT_Properties: Unprocessed property: " + pProperty.Name);
                    paramValue.Value = "Unknown Properties";
                    break;
                case Visual.AssetPropertyType.List:
                    {
                        // Only the tiling appearance has allowed to use the multiple values
                        Visual.AssetPropertyList listProperty = pProperty as Visual.AssetPropertyList;
                        // An empty list adds nothing. Otherwise the type of the first item decides
                        // how every item is read, so mixed lists are not expected.
                        IList<Visual.AssetProperty> listValues = listProperty.GetValue();
                        if (listValues.Count == 0)
                            break;
                        string concatValue = string.Empty;
                        switch(listValues[0].Type)
                        {
                            case Visual.AssetPropertyType.Integer:
                                foreach(Visual.AssetProperty item in listValues)
                                {
                                    Visual.AssetPropertyInteger value = item as Visual.AssetPropertyInteger;
                                    // Integers are joined with trailing spaces, which are trimmed
                                    // at the end. For example, [1, 2, 3] becomes "1 2 3".
                                    concatValue += value.Value.ToString() + " ";
                                }
                                break;
                            case Visual.AssetPropertyType.Float:
                                foreach (Visual.AssetProperty item in listValues)
                                {
                                    Visual.AssetPropertyFloat value = item as Visual.AssetPropertyFloat;
                                    // Floats use invariant formatting, so 0.5 is written as "0.5"
                                    // even under a comma-decimal locale.
                                    concatValue += value.Value.ToString(s_numberCulture) + " ";
                                }
                                break;
                            case Visual.AssetPropertyType.Double1:
                                {
                                    // The array is sized for every item, but it is filled only for
                                    // TilingAppearance "vertices". Those go out as a float vector
                                    // instead of text.
                                    float[] values = new float[listValues.Count];
                                    int iItem = 0;
                                    foreach (Visual.AssetProperty item in listValues)
                                    {
                                        Visual.AssetPropertyDouble value = item as Visual.AssetPropertyDouble;
                                        if (parentElem.Type == "TilingAppearance" && pProperty.Name == "vertices")
                                        {
                                            values[iItem] = (float)value.Value;
                                            iItem++;
                                        }
                                        else
                                        {
                                            // Doubles are written with fixed six decimals. For
                                            // example, 0.5 becomes "0.500000".
                                            concatValue += string.Format(s_numberCulture, "{0:F6} ", value.Value);
                                        }
                                    }
                                    // Only tiling-appearance vertices are written at this point.
                                    // Any other Double1 list falls through to the text output
                                    // below, unless the element is a TilingAppearance.
                                    if (parentElem.Type == "TilingAppearance" && pProperty.Name == "vertices")
                                    {
                                        SPDParameterValue.Vecnf data = new SPDParameterValue.Vecnf(values);
                                        paramValue.Value = data;
                                        parentElem.addParameter(propertyName, paramValue);
                                    }
                                }
                                break;
                            case Visual.AssetPropertyType.Double4:
                                // Every 4-component item is flattened in order into one
                                // space-separated string. For example, two colours produce eight
                                // numbers.
                                foreach (Visual.AssetProperty item in listValues)
                                {
                                    Visual.AssetPropertyDoubleArray4d doubleArray4dProperty = item as Visual.AssetPropertyDoubleArray4d;
                                    IList<double> doubleArray4d = doubleArray4dProperty.GetValueAsDoubles();
                                    foreach(double value in doubleArray4d)
                                        concatValue += string.Format(s_numberCulture, "{0:F6} ", value);
                                }
                                break;
                            default:
                                // List item types beyond these four stop the whole translation
                                // with NotSupportedException.
                                throw new System.NotSupportedException("New supported member types are found.");
                        }
                        // TilingAppearance elements never get the joined text form. Their only
                        // list output is the vertices vector written above.
                        if (parentElem.Type != "TilingAppearance")
                        {
                            concatValue = concatValue.TrimEnd();
                            paramValue.Value = concatValue;
                            parentElem.addParameter(propertyName, paramValue);
                        }
                    }
                    break;
                case Visual.AssetPropertyType.Time:
                    break;
                case Visual.AssetPropertyType.Unknown:
                default:
                    {
                        Trace.WriteLine("UNKNOWN property: " + pProperty.Name);
                        paramValue.Value = "UNKNOWN";
                    }
                    break;
            }

            // Properties without connections are finished here. The steps below only deal with
            // linked sub-assets such as textures.
            if (pProperty.NumberOfConnectedProperties == 0)
                return;
            // Tiling elements may have several connected base materials or tiles per property, so
            // HandleTilingPattern processes all of them instead of just the first.
            if (parentElem.Type == "TilingPattern" || parentElem.Type == "TilingAppearance")
            {
                // Due to a defect of the new material library. Allow the list member has multiple pTilingBaseMaterialnnn material.
                // Only new imported materials of the imprved library will have multi member.
                ExporterUtility.HandleTilingPattern(pProperty, parentElem, pScene);
                return;
            }
            {
                // Only the first connection is followed for other elements. Connections that are
                // not assets are ignored.
                Visual.AssetProperty refProperty = pProperty.GetConnectedProperty(0);
                Visual.Asset connectedProperty = refProperty as Visual.Asset;

                if (connectedProperty != null)
                {
                    {
                        bool newCreated = false;
                        // For example, parent "Wall" with property "generic_diffuse" gives
                        // "Wall|generic_diffuse|Connected". The same parent and property always
                        // map to the same element, which is translated only on first creation.
                        string name = parentElem.UniqueName + "|" + propertyName + "|Connected";
                        SPDElement spdConnectedElem = pScene.getTexture(name, ref newCreated);
                        if (newCreated)
                        {
                            translateAsset(connectedProperty, spdConnectedElem, pScene);
                        }

                        SPDParameterValue linkValue = new SPDParameterValue(name);
                        linkValue.IsLink = true;
                        {
                            // The link parameter is added on every call, even when the connected
                            // element already existed, so each parent keeps its own reference.
                            parentElem.addParameter("ELEM_" + propertyName, linkValue);
                        }
                    }
                }
            }
        }
#endregion

        #region General Translator

        #region Environment
        /// <summary>
        /// Fills the current view's environment and background elements from the view's rendering
        /// and sun settings, and returns a sun-and-sky preset name. When the lighting source is
        /// lights only or custom lights, the method returns "SunAndSky-002" straight away and
        /// writes nothing. Otherwise it writes the illumination flags, then either a colour or
        /// image background or a hemispherical sky image with its preset, and then the sun position
        /// as angles or as location and time.
        /// </summary>
        public static string translateEnvironment(View3D theView, SPDScene spdScene)
        {
            RenderingSettings rs = theView.GetRenderingSettings();
            string environmentPreset = "SunAndSky-002";
            // Once the early return is taken, isOtherBackground is always false, so illuminationOn
            // and hazeOn below are always written as true.
            bool isOtherBackground = rs.LightingSource == LightingSource.LightingOnly || rs.LightingSource == LightingSource.CustomLights;
            if (isOtherBackground)
                return environmentPreset;

            SPDElement spdEnv = spdScene.getCurrentView().Environment;
            SPDElement spdBackground = spdScene.getCurrentView().Background;
            // The parameters are written in sequence and none is removed, so a second call for the
            // same view would add them again.
            spdEnv.addParameter("illuminationOn", new SPDParameterValue(!isOtherBackground));
            bool drawBackground = true;
            spdEnv.addParameter("backgroundOn", new SPDParameterValue(drawBackground));

            // Colour and image backgrounds are handled entirely by translateBackground. Both leave
            // the preset at its "SunAndSky-002" default.
            if (BackgroundStyle.Color == rs.BackgroundStyle || BackgroundStyle.Image == rs.BackgroundStyle)
            {
                translateBackground(theView, spdScene);
            }
            else
            {
                // These settings are not read further in this method. The sky case is described
                // only by the background style enum.
                SkyBackgroundSettings skyBackgroundSettings = rs.GetBackgroundSettings() as SkyBackgroundSettings;
                spdEnv.addParameter("visibility_distance", new SPDParameterValue(0.0f));

                // Every sky style uses a hemispherical lat-long sphere map, including NoSky and
                // CustomSky, even though those two get no image.
                spdBackground.Type = "SphereMap";
                spdBackground.addParameter("map_type", new SPDParameterValue("HemiLatLon"));
                // Each sky style chooses its own preset name and environment image, and links the
                // background element to the environment by its UniqueName.
                switch (rs.BackgroundStyle)
                {
                    case BackgroundStyle.ClearDay070:
                        environmentPreset = "SunAndSky-001";
                        spdBackground.addParameter("BIN_image", new SPDParameterValue("materials/textures/environments/sunandsky/presets/5/hemispherical_008_half_tiled.exr"));
                        spdEnv.addParameter("ELEM_background", new SPDParameterValue(spdBackground.UniqueName));
                        break;
                    case BackgroundStyle.IntermediateDay030:
                        environmentPreset = "SunAndSky-002";
                        spdBackground.addParameter("BIN_image", new SPDParameterValue("materials/textures/environments/sunandsky/presets/5/hemispherical_003_half_tiled.exr"));
                        spdEnv.addParameter("ELEM_background", new SPDParameterValue(spdBackground.UniqueName));
                        break;
                    case BackgroundStyle.OvercastDay100:
                        environmentPreset = "SunAndSky-003";
                        spdBackground.addParameter("BIN_image", new SPDParameterValue("materials/textures/environments/sunandsky/presets/5/hemispherical_002_half_tiled.exr"));
                        spdEnv.addParameter("ELEM_background", new SPDParameterValue(spdBackground.UniqueName));
                        break;
                    case BackgroundStyle.OvercastSky060:
                        environmentPreset = "SunAndSky-004";
                        spdBackground.addParameter("BIN_image", new SPDParameterValue("materials/textures/environments/sunandsky/presets/5/hemispherical_011_half_tiled.exr"));
                        spdEnv.addParameter("ELEM_background", new SPDParameterValue(spdBackground.UniqueName));
                        break;
                    // These two styles get preset "SunAndSky-005" and no BIN_image or
                    // ELEM_background parameter.
                    case BackgroundStyle.NoSky:
                    case BackgroundStyle.CustomSky:
                        // In these two cases, sky is not rendered.
                        environmentPreset = "SunAndSky-005";
                        break;
                    // An unexpected sky style stops the export with InvalidOperationException
                    // instead of guessing a preset.
                    default:
                        throw new System.InvalidOperationException("New Background style for sky cloudy is added.");
                }
            }

            spdEnv.addParameter("hazeOn", new SPDParameterValue(!isOtherBackground));

            // Read Sun Setting
            SunAndShadowSettings sunAndShadowSettings = theView.SunAndShadowSettings;
            // Only the still-image sun type gives explicit angles. Every other solar study type
            // writes a location, a date and a time instead.
            bool use_altitude_azimuth = SunAndShadowType.StillImage == sunAndShadowSettings.SunAndShadowType;
            spdEnv.addParameter("use_altitude_azimuth", new SPDParameterValue(use_altitude_azimuth));
            // The project position's angle is the rotation between project north and the model
            // axes. It is converted to degrees below, so π/4 radians is written as 45.
            double northAngle = theView.Document.ActiveProjectLocation.GetProjectPosition(XYZ.Zero).Angle;
            // The float cast applies to the quotient before the multiplication by 180, so the
            // degree value is computed in single precision.
            spdEnv.addParameter("north_offset_from_x", new SPDParameterValue((float)(northAngle / Math.PI) * 180.0f));


            if (use_altitude_azimuth)
            {
                double mSunAltitude = sunAndShadowSettings.Altitude;
                double mSunAzimuth = sunAndShadowSettings.Azimuth;
                // View-relative angles are turned into an absolute direction and then measured
                // again against the world axes, so the exported altitude and azimuth are
                // world-based either way.
                if (sunAndShadowSettings.RelativeToView)
                {
                    // The coordinate is view relative;
                    //The angle relationship: view_direction CrossProduc Up = Right; 
                    //                         Aximuth: rotate the ViewDir along axis Up.
                    //                         Altitude: rotate result vector of Aximuth rotation along axis Right.
                    XYZ direction = Transform.CreateRotation(theView.UpDirection, -mSunAzimuth).OfVector(theView.ViewDirection);
                    // The right axis is rebuilt from the up vector and the azimuth-rotated
                    // direction, so the altitude rotation tilts the vector within its own vertical
                    // plane.
                    XYZ rightAxis = theView.UpDirection.CrossProduct(direction);
                    // The altitude is applied about that right axis, and the result is normalised
                    // before it is measured below.
                    XYZ rotatedDir = Transform.CreateRotation(rightAxis, mSunAltitude).OfVector(direction);
                    rotatedDir = rotatedDir.Normalize();
                    // The azimuth is measured in the XY plane from the sun direction to -Y around
                    // Z, then corrected by the north angle so it is relative to true north.
                    mSunAzimuth = rotatedDir.AngleOnPlaneTo(XYZ.BasisY.Negate(), XYZ.BasisZ) - northAngle;
                    // The angle from +Z is shifted by π/2. A horizontal direction (angle π/2)
                    // gives an altitude of 0, and a straight-down direction (angle π) gives π/2.
                    mSunAltitude = rotatedDir.AngleTo(XYZ.BasisZ) - Math.PI / 2.0;
                }
                // Both angles leave in degrees. For example, π/6 radians is written as 30.
                spdEnv.addParameter("Altitude", new SPDParameterValue((float)(mSunAltitude / Math.PI) * 180.0f));
                spdEnv.addParameter("Azimuth", new SPDParameterValue((float)(mSunAzimuth / Math.PI) * 180.0f));
            }
            else
            {
                // Latitude and longitude are stored in radians and written in degrees. For
                // example, 0.7 radians is about 40.1 degrees.
                spdEnv.addParameter("Location", new SPDParameterValue(sunAndShadowSettings.ProjectLocationName));
                spdEnv.addParameter("Longitude", new SPDParameterValue((float)(sunAndShadowSettings.Longitude * 180 / Math.PI)));
                spdEnv.addParameter("Latitude", new SPDParameterValue((float)(sunAndShadowSettings.Latitude * 180 / Math.PI)));
                // Month and day come from ActiveFrameTime unconverted, while the hour below comes
                // from its local-time conversion.
                spdEnv.addParameter("Month", new SPDParameterValue(sunAndShadowSettings.ActiveFrameTime.Month));
                spdEnv.addParameter("Day", new SPDParameterValue(sunAndShadowSettings.ActiveFrameTime.Day));
                spdEnv.addParameter("TimeZoneOffset", new SPDParameterValue((float)sunAndShadowSettings.TimeZone));

                spdEnv.addParameter("DST", new SPDParameterValue(sunAndShadowSettings.UsesDST));
                // ToLocalTime uses the machine's time zone. The separate TimeZoneOffset and DST
                // parameters above carry the project's own settings.
                DateTime localTime = sunAndShadowSettings.ActiveFrameTime.ToLocalTime();
                // Hours and minutes are folded into decimal hours. For example, 14:30 becomes
                // 14.5.
                float time = (float)localTime.Hour + (float)localTime.Minute / 60.0f;
                spdEnv.addParameter("Time", new SPDParameterValue(time));
            }

            return environmentPreset;
        }

        /// <summary>
        /// Writes a colour or image background into the current view's Background element. A colour
        /// becomes a normalised RGBA vector. An image becomes a linked bitmap texture element with
        /// offsets, film size and a scale mode, or, when the file cannot be found, only a
        /// MissedTextures entry. Other background styles leave the element unchanged.
        /// </summary>
        public static void translateBackground(View3D theView, SPDScene spdScene)
        {
            SPDElement spdBackground = spdScene.getCurrentView().Background;

            //////////////////////////////////////////////
            // Setup scene environment
            RenderingSettings rs = theView.GetRenderingSettings();

            // Both sides are compared as integers. Only the Color and Image styles do anything
            // here.
            if ((int)BackgroundStyle.Color == (int)rs.BackgroundStyle) // Color style background
            {
                ColorBackgroundSettings colorBackgroundSettings = rs.GetBackgroundSettings() as ColorBackgroundSettings;
                // translate color
                Color clr = colorBackgroundSettings.Color;
                // Colour bytes are scaled from 0–255 to 0–1 with alpha fixed at 1. For example,
                // red 128 becomes about 0.502.
                SPDParameterValue.Vec4f colorValue = new SPDParameterValue.Vec4f(clr.Red / 255f, clr.Green / 255f, clr.Blue / 255f, 1.0f);
                spdBackground.addParameter("color", new SPDParameterValue(colorValue));
                // background color type
                spdBackground.Type = "BackgroundColor";
            }
            else if ((int)BackgroundStyle.Image == (int)rs.BackgroundStyle) // Image style background
            {
                // translate the bitmap.
                bool newCreated = false;
                // The bitmap texture name derives from the background's UniqueName. For example,
                // "Bg" gives "Bg_bitmap", so a repeated call reuses the same texture element.
                SPDElement spdTexture = spdScene.getTexture(spdBackground.UniqueName + "_bitmap", ref newCreated);
                // The type is set whether or not the texture was newly created, so an existing
                // element is retyped as UnifiedBitmap as well.
                spdTexture.Type = "UnifiedBitmap";
                ImageBackgroundSettings skyBackgroundSettings = rs.GetBackgroundSettings() as ImageBackgroundSettings;
                string path = skyBackgroundSettings.FilePath;
                string pathUri = "file://" + path;

                if (File.Exists(path) || SystemTextureManager.fileExistsAtAddtionalPath(path, ref pathUri))
                {
                    spdScene.addExternalFile(pathUri);
                    spdTexture.addParameter("unifiedbitmap_Bitmap", new SPDParameterValue(pathUri));
                    // move the texture position and size
                    SPDParameterValue.Unit matchUnit = SPDParameterValue.Unit.UNIT_FOOT;
                    // Offsets are tagged in feet, the same unit as the film size below.
                    SPDParameterValue offsetWidth = new SPDParameterValue(skyBackgroundSettings.OffsetWidth, matchUnit);
                    SPDParameterValue offsetHeight = new SPDParameterValue(skyBackgroundSettings.OffsetHeight, matchUnit);
                    spdBackground.addParameter("offset_width", offsetWidth);
                    spdBackground.addParameter("offset_height", offsetHeight);
                    float filmWidth = 0;
                    float filmHeight = 0;
                    // The return value is ignored. If the view's film size was never recorded,
                    // both sizes stay 0.
                    getFilmSize(theView, ref filmWidth, ref filmHeight);
                    SPDParameterValue filmSizeX = new SPDParameterValue(filmWidth, matchUnit);
                    SPDParameterValue filmSizeY = new SPDParameterValue(filmHeight, matchUnit);
                    spdBackground.addParameter("film_width", filmSizeX);
                    spdBackground.addParameter("film_height", filmSizeY);
                    spdBackground.addParameter("ELEM_bitmap", new SPDParameterValue(spdTexture.UniqueName));

                    // The image fit maps to scale_mode as follows: FillHeight gives "stretch",
                    // FillWidth gives "width", FitToScreen gives "height", and Original or any
                    // other value gives "original".
                    switch (skyBackgroundSettings.BackgroundImageFit)
                    {
                        case BackgroundImageFit.FillHeight:
                            spdBackground.addParameter("scale_mode", new SPDParameterValue("stretch"));
                            break;
                        case BackgroundImageFit.FillWidth:
                            spdBackground.addParameter("scale_mode", new SPDParameterValue("width"));
                            break;
                        case BackgroundImageFit.FitToScreen:
                            spdBackground.addParameter("scale_mode", new SPDParameterValue("height"));
                            break;
                        case BackgroundImageFit.Original:
                        default:
                            spdBackground.addParameter("scale_mode", new SPDParameterValue("original"));
                            break;
                    }
                }
                else
                {
                    // A missing image adds only a MissedTextures entry, with the full path. The
                    // texture element keeps its type but gets no bitmap parameter, and the
                    // background gets no link.
                    Trace.WriteLine("Cannot find the environment mapping file.");
                    spdScene.MissedTextures.Add(path);
                }
            }
        }

        /// <summary>
        /// Looks up a view's film size in SPDExporter's per-view cache. It returns false and leaves
        /// width and height untouched when the view has no entry, so callers should initialise both
        /// beforehand.
        /// </summary>
        public static bool getFilmSize(Autodesk.Revit.DB.View3D theView, ref float width, ref float height)
        {
            if (!SPDExporter.s_viewFilmSize.ContainsKey(theView.Id))
                return false;

            // Was exported before
            UV exportedSize = SPDExporter.s_viewFilmSize[theView.Id];
            // The cached UV holds width in U and height in V, and both are narrowed to float.
            width = (float)exportedSize.U;
            height = (float)exportedSize.V;
            return true;
        }
        #endregion

        /// <summary>
        /// Copies the view's solar study settings onto spdElem: the study type, the start and end
        /// date and time, the optional ground plane height, the frame count and the time interval.
        /// Nothing is written when the view has no sun settings.
        /// </summary>
        public static void exportSolarStudy(View3D theView, SPDElement spdElem)
        {
            SunAndShadowSettings sunAndShadowSettings = theView.SunAndShadowSettings;
            // A null settings object means no solar study. Without this check, every line that
            // follows would dereference null.
            if (null != sunAndShadowSettings)
            {
                spdElem.addParameter("solar_study_type", new SPDParameterValue((int)sunAndShadowSettings.SunAndShadowType));
                
                // Start and end are converted to the machine's local time before they are split
                // into year, month, day and decimal hour.
                DateTime startDateTime = sunAndShadowSettings.StartDateAndTime.ToLocalTime();
                spdElem.addParameter("start_year", new SPDParameterValue(startDateTime.Year));
                spdElem.addParameter("start_month", new SPDParameterValue(startDateTime.Month));
                spdElem.addParameter("start_day", new SPDParameterValue(startDateTime.Day));
                // Minutes become a fraction of an hour. For example, 08:45 becomes 8.75.
                float startTime = (float)startDateTime.Hour + (float)startDateTime.Minute / 60.0f;
                spdElem.addParameter("start_time", new SPDParameterValue(startTime));

                DateTime endDateTime = sunAndShadowSettings.EndDateAndTime.ToLocalTime();
                spdElem.addParameter("end_year", new SPDParameterValue(endDateTime.Year));
                spdElem.addParameter("end_month", new SPDParameterValue(endDateTime.Month));
                spdElem.addParameter("end_day", new SPDParameterValue(endDateTime.Day));
                float endTime = (float)endDateTime.Hour + (float)endDateTime.Minute / 60.0f;
                spdElem.addParameter("end_time", new SPDParameterValue(endTime));

                // The ground plane height is written only when the ground plane is in use, so its
                // absence signals that no ground plane is used.
                if (sunAndShadowSettings.UsesGroundPlane)
                {
                    spdElem.addParameter("ground_plane_height", new SPDParameterValue(sunAndShadowSettings.GroundPlaneHeight));
                }
                // The enum time interval is exported as its integer value, like the study type
                // above.
                spdElem.addParameter("frames", new SPDParameterValue(sunAndShadowSettings.NumberOfFrames));
                spdElem.addParameter("time_interval", new SPDParameterValue((int)sunAndShadowSettings.TimeInterval));
            }
        }
        #region Setup camera
        /// <summary>
        /// Builds the current view's camera and tone-map parameters. The view's right, up and view
        /// directions and its origin form the camera transform, pushed forward when the near
        /// distance is negative. Perspective views export a horizontal field of view, orthographic
        /// views export a width, and both get film size and offsets in inches. The view's exposure
        /// settings become the tone-map values.
        /// </summary>
        public static void translateCamera(View3D theView, CameraInfo cameraInfo, SPDScene spdScene)
        {
            // all distance are in feet in revit.
            Autodesk.Revit.DB.Transform trans = Autodesk.Revit.DB.Transform.Identity;
            // The columns are right, up and view direction, so the camera's local Z follows the
            // view direction from the view settings.
            trans.BasisX = theView.RightDirection;
            trans.BasisY = theView.UpDirection;
            trans.BasisZ = theView.ViewDirection;
            trans.Origin = theView.Origin;
            // cameraInfo is read here, so it must be non-null on entry.
            double farDistance = cameraInfo.FarDistance;
            double nearDistance = cameraInfo.NearDistance;
            Trace.WriteLine(string.Format("ViewName: {0}, near: {1}, far: {2}", theView.Name, nearDistance, farDistance));


            // the camera position is the "left bottom" of the clipping box
            if (nearDistance < 0)
            {
                // A negative near distance moves the camera along its Z axis by that amount. For
                // example, a near distance of -2 moves the origin 2 feet along ViewDirection.
                trans.Origin = trans.Origin - (trans.BasisZ * nearDistance);
            }
            // The transform is stored as a 4x4 matrix parameter named "transform" on the view's
            // camera element.
            SPDParameterValue.Mat4x4f value = new SPDParameterValue.Mat4x4f(trans);
            spdScene.getCurrentView().Camera.addParameter("transform", new SPDParameterValue(value));

            // cameraInfo could not be null
            if (cameraInfo == null)
            {
                Debug.Assert(false);
                throw new InvalidOperationException("The camera info data is null.");
            }

            // Now Translate Film setting
            if (theView.IsPerspective)
            {
                spdScene.getCurrentView().Camera.addParameter("is_ortho", new SPDParameterValue(false));
                // The horizontal field of view comes from half the horizontal extent over the
                // target distance. For example, an extent of 2 and a target distance of 1 give
                // 2·atan(1) = π/2, which is 90 degrees, written in radians.
                double fovInRadian = Math.Atan(0.5 * cameraInfo.HorizontalExtent /
                                            cameraInfo.TargetDistance) * 2.0;
                spdScene.getCurrentView().Camera.addParameter("fov", new SPDParameterValue((float)fovInRadian));
            }
            else
            {
                // Orthogonal camera in Revit does not have the concept of distance. projected screen width and height matters.
                spdScene.getCurrentView().Camera.addParameter("is_ortho", new SPDParameterValue(true));
                // Orthographic views have no field of view. The exported width is the horizontal
                // extent scaled by 2.54, so an extent of 10 becomes 25.4.
                double screenWidth = cameraInfo.HorizontalExtent; // 2.54 pixel = 1 inch;
                // Only the width is written for orthographic cameras. The vertical extent reaches
                // the output only through film_height below.
                spdScene.getCurrentView().Camera.addParameter("width", new SPDParameterValue((float)screenWidth * 2.54f));
            }

            //NOTE spdScene.CurrentSPDView.ViewName is the unique name;
            spdScene.getCurrentView().Camera.addParameter("user_defined_name", new SPDParameterValue(spdScene.getCurrentView().ViewName));

            // Film offsets and sizes are taken straight from cameraInfo and tagged as inches.
            double filmOffsetX = cameraInfo.RightOffset;
            double filmOffsetY = cameraInfo.UpOffset;
            double filmWidth = cameraInfo.HorizontalExtent;
            double filmHeight = cameraInfo.VerticalExtent;
            spdScene.getCurrentView().Camera.addParameter("film_width", new SPDParameterValue(filmWidth, SPDParameterValue.Unit.UNIT_INCH));
            spdScene.getCurrentView().Camera.addParameter("film_height", new SPDParameterValue(filmHeight, SPDParameterValue.Unit.UNIT_INCH));
            spdScene.getCurrentView().Camera.addParameter("film_x_offset", new SPDParameterValue(filmOffsetX, SPDParameterValue.Unit.UNIT_INCH));
            spdScene.getCurrentView().Camera.addParameter("film_y_offset", new SPDParameterValue(filmOffsetY, SPDParameterValue.Unit.UNIT_INCH));

            // The exposure values are cast to float and added to the view's Tonemap element,
            // together with a constant Midtones and the type "Revit".
            RenderingSettings rs = theView.GetRenderingSettings();
            RenderingImageExposureSettings rie = rs.GetRenderingImageExposureSettings();
            spdScene.getCurrentView().Tonemap.addParameter("ExposureValue", new SPDParameterValue((float)rie.ExposureValue));
            spdScene.getCurrentView().Tonemap.addParameter("Highlights", new SPDParameterValue((float)rie.Highlights));
            // Midtones is fixed at 1 because the view's exposure settings provide no value for it.
            spdScene.getCurrentView().Tonemap.addParameter("Midtones", new SPDParameterValue((float)1));//Not available in Revit, Revit is constant 1.0
            spdScene.getCurrentView().Tonemap.addParameter("Shadows", new SPDParameterValue((float)rie.Shadows));
            spdScene.getCurrentView().Tonemap.addParameter("WhitePoint", new SPDParameterValue((float)rie.WhitePoint));
            spdScene.getCurrentView().Tonemap.addParameter("Saturation", new SPDParameterValue((float)rie.Saturation));//Not available in Revit
            spdScene.getCurrentView().Tonemap.addParameter("type", new SPDParameterValue("Revit"));
        }
        #endregion
        /// <summary>
        /// Linear search of the cache that returns the first cached node IsSameGeometry accepts, or
        /// null when there is none, so callers can reuse an existing node instead of exporting a
        /// duplicate.
        /// </summary>
        public static SPDGeometryNode GetSameGeometry(List<SPDGeometryNode> cachedGeometryList, SPDGeometryNode currentGeometry)
        {
            foreach (SPDGeometryNode cachedGeometry in cachedGeometryList)
            {
                if (ExporterUtility.IsSameGeometry(cachedGeometry, currentGeometry))
                    return cachedGeometry;
            }
            return null;
        }

        /// <summary>
        /// Meshes match when both nodes agree on having a mesh and, if they have one, their
        /// material lists have the same length and equal entries at every position. Mesh data
        /// itself is not compared, and two nodes without a mesh always count as the same.
        /// </summary>
        public static bool IsSameMesh(SPDGeometryNode spGeo1, SPDGeometryNode spGeo2)
        {
            if (spGeo1.HasMesh != spGeo2.HasMesh)
                return false;
            if (spGeo1.HasMesh)
            {
                if (spGeo1.Materials.Count != spGeo2.Materials.Count)
                {
                    return false;
                }
                // Materials are compared by position, so the same materials in a different order
                // do not match.
                for (int i = 0; i < spGeo1.Materials.Count; i++)
                {
                    if (spGeo1.Materials[i] != spGeo2.Materials[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sub-nodes match when both nodes agree on having them and, if they have them, the link
        /// lists have the same length and the same geometry names in the same order. Two nodes
        /// without sub-nodes always count as the same.
        /// </summary>
        public static bool IsSameSubNodes(SPDGeometryNode spGeo1, SPDGeometryNode spGeo2)
        {
            ////Note: could the sub-geometries use same sub-instances but with different materials
            if (spGeo1.HasSubNodes != spGeo2.HasSubNodes)
                return false;
            if (spGeo1.HasSubNodes)
            {
                if (spGeo1.SubNodeLinkElements.Count != spGeo2.SubNodeLinkElements.Count)
                    return false;
                // Only the linked geometry names are compared, not any other data on the link
                // elements.
                for (int i = 0; i < spGeo1.SubNodeLinkElements.Count; i++)
                {
                    if (spGeo1.SubNodeLinkElements[i].GeometryName != spGeo2.SubNodeLinkElements[i].GeometryName)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Two nodes count as the same when their mesh and sub-node flags match and both IsSameMesh
        /// and IsSameSubNodes accept them. The flag check up front returns early before either
        /// helper runs.
        /// </summary>
        public static bool IsSameGeometry(SPDGeometryNode spGeo1, SPDGeometryNode spGeo2)
        {
            ////Note: could the sub-geometries use same sub-instances but with different materials
            if (spGeo1.HasMesh != spGeo2.HasMesh || spGeo1.HasSubNodes != spGeo2.HasSubNodes)
                return false;

            // IsSameMesh checks the material lists. IsSameSubNodes checks the linked geometry
            // names.
            if (!IsSameMesh(spGeo1, spGeo2))
                return false;

            if (!IsSameSubNodes(spGeo1, spGeo2))
                return false;

            return true;
        }

        /// <summary>
        /// Turns a decal appearance into a decal material plus the decal's surface material. Decals
        /// nested through surface_material recurse, so several decals stack on one decal element.
        /// The recursion ends at the first surface material that is not a DecalAppearance, which
        /// becomes the element's Material. Without a decalelementId nothing is written.
        /// </summary>
        public static void translateDecal(string materialId, Visual.Asset pAsset, SPDDecalElement decalElement, SPDScene spdScene)
        {
            // The decal id is searched anywhere under the asset, and the cast yields null unless
            // it is an integer property. Either case leads to the early return below.
            Visual.AssetPropertyInteger decalId = FindAssetByName(pAsset, "decalelementId") as Visual.AssetPropertyInteger;
            if (decalId != null)
            {
                // Names are keyed by the decal id alone. For example, id 42 gives "42_decal", so
                // the same decal is shared across materials.
                string name = (decalId.Value).ToString() + "_decal";
                bool created = false;
                // The corners and texture are translated only when getMaterial creates the
                // element. Later uses of the same id reuse it.
                SPDElement spdDecalElem = spdScene.getMaterial(name, ref created);
                if (created)
                {
                    // Each corner property is copied through TranslateProperty. A corner that
                    // cannot be found returns null, and TranslateProperty ignores null.
                    TranslateProperty(FindAssetByName(pAsset, "bottom_left-1"), string.Empty, spdDecalElem, spdScene);
                    TranslateProperty(FindAssetByName(pAsset, "top_left-1"), string.Empty, spdDecalElem, spdScene);
                    TranslateProperty(FindAssetByName(pAsset, "bottom_right-1"), string.Empty, spdDecalElem, spdScene);
                    TranslateProperty(FindAssetByName(pAsset, "top_right-1"), string.Empty, spdDecalElem, spdScene);
                    Visual.AssetProperty textureProperty = FindAssetByName(pAsset, "decal-1");

                    if (textureProperty != null)
                    {
                        // Only the first connected asset of the decal slot is translated, directly
                        // into the decal element itself.
                        if (textureProperty.NumberOfConnectedProperties > 0)
                        {
                            Visual.Asset connectedProperty = textureProperty.GetAllConnectedProperties()[0] as Visual.Asset;
                            if (connectedProperty != null)
                            {
                                translateAsset(connectedProperty, spdDecalElem, spdScene);
                            }
                        }
                    }
                }
                // The type is set after translation so that "Decal" replaces whatever
                // translateAsset assigned. The name is added to Decals on every call, including
                // for reused elements.
                spdDecalElem.Type = "Decal";
                decalElement.Decals.Add(name);
            }
            else
            {
                return;
            }
            // The surface material decides whether another decal lies underneath or the chain ends
            // in a real material.
            Visual.AssetProperty materialProperty = FindAssetByName(pAsset, "surface_material");
            if (materialProperty != null)
            {
                if (materialProperty.NumberOfConnectedProperties > 0)
                {
                    Visual.Asset connectedProperty = materialProperty.GetAllConnectedProperties()[0] as Visual.Asset;
                    if (connectedProperty != null)
                    {
                        // A surface that is itself a decal appearance recurses with the same decal
                        // element and material id, adding its own "_decal" entry to the same list.
                        if (GetAssetCategory(connectedProperty) == "DecalAppearance")
                        {
                            translateDecal(materialId, connectedProperty, decalElement, spdScene);
                        }
                        else
                        {
                            // Surface materials are keyed by both ids. For example, material "M7"
                            // with decal id 42 gives "M7_42_material".
                            string name = materialId + "_" + ((int)decalId.Value).ToString() + "_material";
                            bool created = false;
                            SPDElement spdMatElem = spdScene.getMaterial(name, ref created);
                            if (created)
                            {
                                translateAsset(connectedProperty, spdMatElem, spdScene);
                            }
                            // A preset material is referenced by its library path built from the
                            // asset name. Any other material is referenced by the exported
                            // element's name.
                            if (spdMatElem.Type == "Preset")
                            {
                                string presetName = connectedProperty.Name;
                                decalElement.Material = "ProteinLibrary://" + presetName;
                            }
                            else
                            {
                                decalElement.Material = name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a light element from a light asset. The properties are translated, the light is
        /// forced on at full dimmer, the type is set to GenericPhotometricLight, and the
        /// distribution is resolved. Profile-based lights get an extracted IES file when one
        /// exists, spotlights get their falloff and spread, and lights with no distribution or no
        /// profile file get distribution 0. The element is returned rather than added to the scene.
        /// </summary>
        public static SPDElement translateLight(string lightName, Visual.Asset lightAsset, SPDScene spdScene)
        {
            SPDElement spdLight = new SPDElement(lightName);
            // translateAsset assigns a category type first. It is replaced below by
            // GenericPhotometricLight, after the parameters have been filtered by that category.
            translateAsset(lightAsset, spdLight, spdScene);
            // Any translated "on" or "dimmer" values are removed and replaced, so the exported
            // light always starts on at full strength. View-specific states are obtained
            // separately through GetViewSpecificLightStatus.
            if (spdLight.getParameter("on") != null)
            {
                spdLight.removeParameter("on");
            }
            spdLight.addParameter("on", new SPDParameterValue(true));
            if (spdLight.getParameter("dimmer") != null)
            {
                spdLight.removeParameter("dimmer");
            }
            spdLight.addParameter("dimmer", new SPDParameterValue(1.0));
            // The type is set last, so it replaces the category name translateAsset gave the
            // element.
            spdLight.Type = "GenericPhotometricLight";

            Visual.AssetPropertyEnum distribution = FindAssetByName(lightAsset, "distribution") as Visual.AssetPropertyEnum;

            // When the asset has no distribution property, distribution 0 is written as a
            // fallback.
            if (distribution == null)
            {
                spdLight.addParameter("distribution", new SPDParameterValue(0));
            }
            else if (distribution.Value == 3) // External light profile
            {
                // option 1： using SystemFile
                string extFilePath = IESExtractor.extractSysIesFile(lightAsset);
                // Two extraction sources are tried in order: the system IES file first, then the
                // cached profile data. An empty result or a file that does not exist on disk
                // counts as a failure.
                if (string.IsNullOrEmpty(extFilePath) || !File.Exists(extFilePath))
                {
                    // option 2： using non-system file
                    extFilePath = IESExtractor.extractCachedIesFile(lightAsset);
                }

                // Write back to Scene as spd file
                if (string.IsNullOrEmpty(extFilePath) || !File.Exists(extFilePath))
                {
                    // If neither source yields a file, the distribution falls back to 0, so the
                    // light does not reference a missing profile.
                    spdLight.addParameter("distribution", new SPDParameterValue(0));
                }
                else
                {
                    // The profile path is written here, and translateAsset skipped the original
                    // lightProfileFileName, so exactly one profile reference comes from this code.
                    // The file is also registered as an external scene file.
                    spdLight.addParameter("lightProfileFileName", new SPDParameterValue("file://" + extFilePath));
                    spdScene.addExternalFile("file://" + extFilePath);
                }
            }
            else if (distribution.Value == 1) // Spot
            {
                // Spot values are read as floats and renamed on export: fallOff goes out as
                // "falloff" and hotSpot as "spread". Other distribution values add nothing
                // further.
                Visual.AssetPropertyFloat fallOff = FindAssetByName(lightAsset, "fallOff") as Visual.AssetPropertyFloat;
                spdLight.addParameter("falloff", new SPDParameterValue(fallOff.Value));
                Visual.AssetPropertyFloat hotSpot = FindAssetByName(lightAsset, "hotSpot") as Visual.AssetPropertyFloat;
                spdLight.addParameter("spread", new SPDParameterValue(hotSpot.Value));
            }

            return spdLight;
        }

        /// <summary>
        /// Reports whether a light is on in a view and its dimmer value. It starts from on and 1.0,
        /// then asks the document's light group manager, where the light's first group overrides
        /// the on state. Views whose queries once failed with ApplicationException are remembered
        /// in the static cache and skipped afterwards, returning the defaults.
        /// </summary>
        public static void GetViewSpecificLightStatus(Document doc, Autodesk.Revit.DB.ElementId viewId, Autodesk.Revit.DB.ElementId lightId,
            ref bool isLightOn, ref double lightDimmer)
        {
            // Defaults are set first, so every early return and every swallowed exception leaves
            // the caller with "on at full strength".
            isLightOn = true;
            lightDimmer = 1.0;

            // The manager is fetched before the cache check, so it is retrieved even for views
            // that will be skipped.
            LightGroupManager lgm = LightGroupManager.GetLightGroupManager(doc);

            // The cache is tied to the document through its hash code. Switching documents
            // discards every per-view flag.
            if (null ==  s_LGMStatus || s_LGMStatus.DocumentHashCode != doc.GetHashCode())
                s_LGMStatus = new LightGroupManagerStatus(doc);

            // A view seen before is skipped if it was marked unusable. A new view is
            // optimistically marked usable before it is first queried.
            if (s_LGMStatus.UsableForView.ContainsKey(viewId))
            {
                if (!s_LGMStatus.UsableForView[viewId])
                    return;
            }
            else
            {
                s_LGMStatus.UsableForView.Add(viewId, true);
            }

            // The dimmer is read before the on state. If the on query throws an ArgumentException,
            // the dimmer already fetched is kept and the light stays on by default.
            try
            {
                lightDimmer = lgm.GetLightDimmer(viewId, lightId);
                isLightOn = lgm.IsLightOn(viewId, lightId);
                if (isLightOn)
                {
                    // Groups are checked in the order GetGroups returns them. The first group
                    // containing the light decides the final on state, and the rest are ignored.
                    IList<LightGroup> lightGroups = lgm.GetGroups();
                    foreach (var item in lightGroups)
                    {
                        // Group state is consulted only when the light itself is on, so a light
                        // switched off individually stays off whatever its group says.
                        if (item.GetLights().Contains(lightId))
                        {
                            isLightOn = lgm.IsLightGroupOn(viewId, item.Id);
                            break;
                        }
                    }
                }
            }
            catch(Autodesk.Revit.Exceptions.ArgumentException)
            {
            }
            catch(Autodesk.Revit.Exceptions.ApplicationException)
            {
                // An ApplicationException disables the light group manager for this view until a
                // different document resets the cache. An ArgumentException is swallowed without
                // marking the view.
                s_LGMStatus.UsableForView[viewId] = false;
            }
        }

        #endregion

        /// <summary>
        /// Return the called place where the current assembly resides in.
        /// </summary>
        /// <returns>location of the assembly</returns>
        public static string GetCurrentAssemblyDirectory()
        {
            string codeBase = Assembly.GetExecutingAssembly().Location;
            return Path.GetDirectoryName(codeBase);
        }

        #region Matrix operators
        /// <summary>
        /// Combines a stack of nested transforms into one. Stack enumeration lists the top first,
        /// so the list is reversed and multiplied from the bottom up. For example, pushing A and
        /// then B gives A·B, which applies B to a point first and A second. An empty stack yields
        /// Identity.
        /// </summary>
        public static Autodesk.Revit.DB.Transform GetTransformByStack(System.Collections.Generic.Stack<Autodesk.Revit.DB.Transform> trfStack)
        {
            //From st product to bottom product
            System.Collections.Generic.List<Autodesk.Revit.DB.Transform> transforms = trfStack.ToList();
            // After the reversal the first pushed transform comes first and so ends up outermost
            // in the product.
            transforms.Reverse();

            // multiply
            Autodesk.Revit.DB.Transform matrix = Autodesk.Revit.DB.Transform.Identity;
            // Multiplying in pushed order makes each deeper transform act inside its parent's
            // frame.
            foreach (Autodesk.Revit.DB.Transform trf in transforms)
            {
                matrix = matrix.Multiply(trf);
            }
            return matrix;
        }
        #endregion Matrix operators
        #region File Operators

        /// <summary>
        /// Get a file path name for dump the mesh node information to this file.
        /// </summary>
        /// <returns>Abstract Path</returns>
        public static string GetMeshDumpFilePath(Document doc)
        {
            // The dump file sits next to the saved document, or in the user's Documents folder
            // under the document title when the file does not exist on disk. For example,
            // "C:\p\House.rvt" gives "C:\p\House.txt".
            string destPath = string.Empty;
            // Both checks are needed: an unsaved document has an empty PathName, and a saved path
            // may no longer exist on disk.
            if (!string.IsNullOrEmpty(doc.PathName) && File.Exists(doc.PathName)) // The document has been saved.
            {
                destPath = doc.PathName;
            }
            else
            {
                // Personal resolves to the user's Documents folder. The title supplies the file
                // name that is then given the .txt extension.
                string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                destPath = Path.Combine(folder, doc.Title);
            }
            // Change the extension name to the .txt
            destPath = Path.ChangeExtension(destPath, ".txt");

            return destPath;
        }
        #endregion

        #region Color space

        /// <summary>
        /// De-Gamma convertion.
        /// </summary>
        /// <param name="value">Value to be convert.</param>
        /// <returns>Value after convert.</returns>
        public static double Degamma(double value)
        {
            // Inputs are clamped to [0, 1] first, so out-of-range colour components become 0 or 1
            // before the sRGB decoding curve is applied.
            if (value < 0)
            {
                return 0;
            }
            else if (value > 1)
            {
                return 1;
            }

            // The sRGB curve is linear below 0.04045. For example, 0.02 becomes 0.02 / 12.92 ≈
            // 0.00155.
            if (value < 0.04045)
            {
                return value / 12.92;
            }
            // Above the threshold the power segment applies. For example, 0.5 becomes ((0.5 +
            // 0.055) / 1.055)^2.4 ≈ 0.214, and 1 stays 1.
            return Math.Pow((value + 0.055) / 1.055, 2.4);
        }
        #endregion Color space
    }
}
