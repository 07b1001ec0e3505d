/*
 * Converts IFC2X3 profile definitions from the in-memory model into entity handles in the export
 * file held by ASExporter, one overload per profile type. Each overload first looks the source
 * object up by its EIN in ASExporter's handle cache and returns the cached handle if one exists.
 * The general overloads test the runtime type and forward to a more specific overload, so a call
 * made with a base-typed reference still produces the most specific entity. The specific overloads
 * create the entity, copy each non-null attribute (scaling lengths with Utils.ToScaledLength),
 * fill the inherited attributes through the Set helper chain, and then register the new handle
 * under the source EIN.
 */
using System.Collections.Generic;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Autodesk.Revit.DB.IFC;


namespace Autodesk.SteelConnections.ASIFC.Converters
{
   /// <summary>
   /// Static extension class, so callers can write profile.ToIFCAnyHandle() on any IFC2X3 profile
   /// and C# picks the overload from the static type; the runtime type is then handled by the
   /// is-checks inside the general overloads.
   /// </summary>
   public static class ProfileDefConverter
   {
      /// <summary>
      /// Entry point for a profile known only as IfcProfileDef, for example each element of a
      /// composite profile's Profiles list. It forwards to one of five family overloads, and only
      /// builds a plain IfcProfileDef itself when none of them matches.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcProfileDef profileDef)
      {
         // A cache hit by EIN returns the existing handle, so a profile shared by several members
         // is written once and every reference points to the same entity.
         IFCAnyHandle result = ASExporter.GetHandleFromCache(profileDef.EIN);
         if (result != null)
            return result;

         // Each cast-and-call binds at compile time to the overload for the cast type, which
         // repeats the cache check and may dispatch further. The forwarded call registers the
         // handle, so these branches return without registering anything here.
         if (profileDef is IFC2X3.IfcParameterizedProfileDef)
            return (profileDef as IFC2X3.IfcParameterizedProfileDef).ToIFCAnyHandle();
         if (profileDef is IFC2X3.IfcArbitraryOpenProfileDef)
            return (profileDef as IFC2X3.IfcArbitraryOpenProfileDef).ToIFCAnyHandle();
         if (profileDef is IFC2X3.IfcArbitraryClosedProfileDef)
            return (profileDef as IFC2X3.IfcArbitraryClosedProfileDef).ToIFCAnyHandle();
         if (profileDef is IFC2X3.IfcCompositeProfileDef)
            return (profileDef as IFC2X3.IfcCompositeProfileDef).ToIFCAnyHandle();
         if (profileDef is IFC2X3.IfcDerivedProfileDef)
            return (profileDef as IFC2X3.IfcDerivedProfileDef).ToIFCAnyHandle();


         // Fallback for a profile whose runtime type is none of the five families above; the
         // entity gets only ProfileType and ProfileName through SetProfileDef and is then cached
         // under the same EIN.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProfileDef);
         SetProfileDef(profileDef, result);
         ASExporter.RegisterToCache(profileDef.EIN, result);

         return result;
      }

      /// <summary>
      /// Second dispatch level for parameterized profiles. I, circle and rectangle profiles go to
      /// overloads that do their own subtype test, so the asymmetric I, hollow circle, hollow
      /// rectangle and rounded rectangle variants are resolved one level lower.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcParameterizedProfileDef paramProfileDef)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(paramProfileDef.EIN);
         if (result != null)
            return result;

         // Trace for an IfcAsymmetricIShapeProfileDef passed in as IfcProfileDef: the base
         // overload matches IfcParameterizedProfileDef, this test matches IfcIShapeProfileDef, the
         // I-shape overload matches the asymmetric subtype, and that overload creates the entity
         // and registers it. The cache is checked with the same EIN at all four levels.
         if (paramProfileDef is IfcIShapeProfileDef)
            return (paramProfileDef as IfcIShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IfcLShapeProfileDef)
            return (paramProfileDef as IfcLShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcUShapeProfileDef)
            return (paramProfileDef as IFC2X3.IfcUShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcCShapeProfileDef)
            return (paramProfileDef as IFC2X3.IfcCShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcZShapeProfileDef)
            return (paramProfileDef as IFC2X3.IfcZShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcTShapeProfileDef)
            return (paramProfileDef as IFC2X3.IfcTShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcCraneRailFShapeProfileDef)
            return (paramProfileDef as IFC2X3.IfcCraneRailFShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcCraneRailAShapeProfileDef)
            return (paramProfileDef as IFC2X3.IfcCraneRailAShapeProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcCircleProfileDef)
            return (paramProfileDef as IFC2X3.IfcCircleProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcEllipseProfileDef)
            return (paramProfileDef as IFC2X3.IfcEllipseProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcRectangleProfileDef)
            return (paramProfileDef as IFC2X3.IfcRectangleProfileDef).ToIFCAnyHandle();
         if (paramProfileDef is IFC2X3.IfcTrapeziumProfileDef)
            return (paramProfileDef as IFC2X3.IfcTrapeziumProfileDef).ToIFCAnyHandle();



         // Reached only when the runtime type matches none of the listed shapes; a bare
         // IfcParameterizedProfileDef entity carries just Position, ProfileType and ProfileName.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcParameterizedProfileDef);
         SetParameterizedProfileDef(paramProfileDef, result);
         ASExporter.RegisterToCache(paramProfileDef.EIN, result);

         return result;
      }

      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcIShapeProfileDef iShapeProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(iShapeProfile.EIN);
         if (result != null)
            return result;

         // The asymmetric test has to come before the creation below; otherwise an asymmetric
         // profile would be written as a plain IfcIShapeProfileDef and lose its top-flange values.
         if (iShapeProfile is IFC2X3.IfcAsymmetricIShapeProfileDef)
            return (iShapeProfile as IFC2X3.IfcAsymmetricIShapeProfileDef).ToIFCAnyHandle();

         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcIShapeProfileDef);
         SetIShapeProfileDef(iShapeProfile, result);
         ASExporter.RegisterToCache(iShapeProfile.EIN, result);

         return result;
      }

      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcAsymmetricIShapeProfileDef asymIShapeProfDef)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(asymIShapeProfDef.EIN);
         if (result != null)
            return result;

         // Every optional value is copied only when non-null, so a missing value leaves the
         // attribute unset instead of writing a zero. Each length goes through
         // Utils.ToScaledLength so that it is in the export's length scale.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAsymmetricIShapeProfileDef);
         if (asymIShapeProfDef.TopFlangeWidth != null)
            IFCAnyHandleUtil.SetAttribute(result, "TopFlangeWidth", Utils.ToScaledLength(asymIShapeProfDef.TopFlangeWidth.Value));
         if (asymIShapeProfDef.TopFlangeThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "TopFlangeThickness", Utils.ToScaledLength(asymIShapeProfDef.TopFlangeThickness.Value));
         if (asymIShapeProfDef.TopFlangeFilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "TopFlangeFilletRadius", Utils.ToScaledLength(asymIShapeProfDef.TopFlangeFilletRadius.Value));
         if (asymIShapeProfDef.CentreOfGravityInY != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInY", Utils.ToScaledLength(asymIShapeProfDef.CentreOfGravityInY.Value));



         // SetIShapeProfileDef fills the shared I-shape dimensions, then Position, ProfileType and
         // ProfileName through the chain of Set helpers, so the entity is complete before it is
         // cached.
         SetIShapeProfileDef(asymIShapeProfDef, result);
         ASExporter.RegisterToCache(asymIShapeProfDef.EIN, result);

         return result;
      }

      /// <summary>
      /// Angle profile: copies leg dimensions, radii, slope and centre of gravity, then the
      /// inherited parameterized attributes.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcLShapeProfileDef lShapeProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(lShapeProfile.EIN);
         if (result != null)
            return result;


         // Like the other leaf overloads, this one creates the entity before any attribute is set.
         // Registering to the cache happens only after all attributes are written.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcLShapeProfileDef);
         if (lShapeProfile.Depth != null)
            IFCAnyHandleUtil.SetAttribute(result, "Depth", Utils.ToScaledLength(lShapeProfile.Depth.Value));
         if (lShapeProfile.Width != null)
            IFCAnyHandleUtil.SetAttribute(result, "Width", Utils.ToScaledLength(lShapeProfile.Width.Value));
         if (lShapeProfile.Thickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "Thickness", Utils.ToScaledLength(lShapeProfile.Thickness.Value));
         if (lShapeProfile.FilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "FilletRadius", Utils.ToScaledLength(lShapeProfile.FilletRadius.Value));
         if (lShapeProfile.EdgeRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "EdgeRadius", Utils.ToScaledLength(lShapeProfile.EdgeRadius.Value));
         // LegSlope is passed through without ToScaledLength, unlike the length attributes around
         // it, so a unit conversion applied to lengths does not change it.
         if (lShapeProfile.LegSlope != null)
            IFCAnyHandleUtil.SetAttribute(result, "LegSlope", lShapeProfile.LegSlope.Value);
         if (lShapeProfile.CentreOfGravityInX != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInX", Utils.ToScaledLength(lShapeProfile.CentreOfGravityInX.Value));
         if (lShapeProfile.CentreOfGravityInY != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInY", Utils.ToScaledLength(lShapeProfile.CentreOfGravityInY.Value));


         // L shapes have no shared Set helper of their own, so SetParameterizedProfileDef is
         // called directly to add Position, ProfileType and ProfileName.
         SetParameterizedProfileDef(lShapeProfile, result);
         ASExporter.RegisterToCache(lShapeProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Channel profile: the same copy-if-present pattern as the L shape, with flange and web
      /// attributes instead of legs.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcUShapeProfileDef uShapeProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(uShapeProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcUShapeProfileDef);
         if (uShapeProfile.Depth != null)
            IFCAnyHandleUtil.SetAttribute(result, "Depth", Utils.ToScaledLength(uShapeProfile.Depth.Value));
         if (uShapeProfile.FlangeWidth != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeWidth", Utils.ToScaledLength(uShapeProfile.FlangeWidth.Value));
         if (uShapeProfile.WebThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebThickness", Utils.ToScaledLength(uShapeProfile.WebThickness.Value));
         if (uShapeProfile.FlangeThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeThickness", Utils.ToScaledLength(uShapeProfile.FlangeThickness.Value));
         if (uShapeProfile.FilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "FilletRadius", Utils.ToScaledLength(uShapeProfile.FilletRadius.Value));
         if (uShapeProfile.EdgeRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "EdgeRadius", Utils.ToScaledLength(uShapeProfile.EdgeRadius.Value));
         // FlangeSlope is copied unscaled, the same way as the other slope attributes in this
         // class.
         if (uShapeProfile.FlangeSlope != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeSlope", uShapeProfile.FlangeSlope.Value);
         if (uShapeProfile.CentreOfGravityInX != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInX", Utils.ToScaledLength(uShapeProfile.CentreOfGravityInX.Value));


         // Inherited attributes and cache registration follow the same order as in every other
         // leaf overload: attributes first, then RegisterToCache.
         SetParameterizedProfileDef(uShapeProfile, result);
         ASExporter.RegisterToCache(uShapeProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// C profile: depth, width, wall thickness, girth, internal fillet radius and X centre of
      /// gravity, all of them scaled lengths.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCShapeProfileDef cShapeProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(cShapeProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCShapeProfileDef);
         if (cShapeProfile.Depth != null)
            IFCAnyHandleUtil.SetAttribute(result, "Depth", Utils.ToScaledLength(cShapeProfile.Depth.Value));
         if (cShapeProfile.Width != null)
            IFCAnyHandleUtil.SetAttribute(result, "Width", Utils.ToScaledLength(cShapeProfile.Width.Value));
         if (cShapeProfile.WallThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WallThickness", Utils.ToScaledLength(cShapeProfile.WallThickness.Value));
         // Girth is treated as a length and scaled like the other dimensions.
         if (cShapeProfile.Girth != null)
            IFCAnyHandleUtil.SetAttribute(result, "Girth", Utils.ToScaledLength(cShapeProfile.Girth.Value));
         if (cShapeProfile.InternalFilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "InternalFilletRadius", Utils.ToScaledLength(cShapeProfile.InternalFilletRadius.Value));
         if (cShapeProfile.CentreOfGravityInX != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInX", Utils.ToScaledLength(cShapeProfile.CentreOfGravityInX.Value));


         // Adds the parameterized and base attributes, then caches the handle by EIN.
         SetParameterizedProfileDef(cShapeProfile, result);
         ASExporter.RegisterToCache(cShapeProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Z profile: copies six optional length attributes. This overload sets no slope and no
      /// centre-of-gravity value.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcZShapeProfileDef zShapeProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(zShapeProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcZShapeProfileDef);
         if (zShapeProfile.Depth != null)
            IFCAnyHandleUtil.SetAttribute(result, "Depth", Utils.ToScaledLength(zShapeProfile.Depth.Value));
         if (zShapeProfile.FlangeWidth != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeWidth", Utils.ToScaledLength(zShapeProfile.FlangeWidth.Value));
         if (zShapeProfile.WebThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebThickness", Utils.ToScaledLength(zShapeProfile.WebThickness.Value));
         if (zShapeProfile.FlangeThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeThickness", Utils.ToScaledLength(zShapeProfile.FlangeThickness.Value));
         if (zShapeProfile.FilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "FilletRadius", Utils.ToScaledLength(zShapeProfile.FilletRadius.Value));
         if (zShapeProfile.EdgeRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "EdgeRadius", Utils.ToScaledLength(zShapeProfile.EdgeRadius.Value));



         // The inherited attributes are added before caching, so a later cache hit returns a fully
         // populated entity.
         SetParameterizedProfileDef(zShapeProfile, result);
         ASExporter.RegisterToCache(zShapeProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// T profile: lengths are scaled; WebSlope and FlangeSlope are written unscaled; only the Y
      /// centre of gravity is copied.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTShapeProfileDef tShapeProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(tShapeProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTShapeProfileDef);
         if (tShapeProfile.Depth != null)
            IFCAnyHandleUtil.SetAttribute(result, "Depth", Utils.ToScaledLength(tShapeProfile.Depth.Value));
         if (tShapeProfile.FlangeWidth != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeWidth", Utils.ToScaledLength(tShapeProfile.FlangeWidth.Value));
         if (tShapeProfile.WebThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebThickness", Utils.ToScaledLength(tShapeProfile.WebThickness.Value));
         if (tShapeProfile.FlangeThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeThickness", Utils.ToScaledLength(tShapeProfile.FlangeThickness.Value));
         if (tShapeProfile.FilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "FilletRadius", Utils.ToScaledLength(tShapeProfile.FilletRadius.Value));
         if (tShapeProfile.FlangeEdgeRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeEdgeRadius", Utils.ToScaledLength(tShapeProfile.FlangeEdgeRadius.Value));
         if (tShapeProfile.WebEdgeRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebEdgeRadius", Utils.ToScaledLength(tShapeProfile.WebEdgeRadius.Value));
         // Both slope values bypass ToScaledLength, so a change to the length scale factor never
         // affects them.
         if (tShapeProfile.WebSlope != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebSlope", tShapeProfile.WebSlope.Value);
         if (tShapeProfile.FlangeSlope != null)
            IFCAnyHandleUtil.SetAttribute(result, "FlangeSlope", tShapeProfile.FlangeSlope.Value);
         if (tShapeProfile.CentreOfGravityInY != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInY", Utils.ToScaledLength(tShapeProfile.CentreOfGravityInY.Value));


         // Completes the T profile with Position and the base attributes, then caches it.
         SetParameterizedProfileDef(tShapeProfile, result);
         ASExporter.RegisterToCache(tShapeProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// F-shaped crane rail: copies height, head, web and base dimensions, all scaled, plus the Y
      /// centre of gravity.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCraneRailFShapeProfileDef craneRailProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(craneRailProfile.EIN);
         if (result != null)
            return result;


         // The attribute names passed to SetAttribute have to match the entity's attribute names
         // exactly, because values are set by string name, not through typed members.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCraneRailFShapeProfileDef);
         if (craneRailProfile.OverallHeight != null)
            IFCAnyHandleUtil.SetAttribute(result, "OverallHeight", Utils.ToScaledLength(craneRailProfile.OverallHeight.Value));
         if (craneRailProfile.HeadWidth != null)
            IFCAnyHandleUtil.SetAttribute(result, "HeadWidth", Utils.ToScaledLength(craneRailProfile.HeadWidth.Value));
         if (craneRailProfile.Radius != null)
            IFCAnyHandleUtil.SetAttribute(result, "Radius", Utils.ToScaledLength(craneRailProfile.Radius.Value));
         if (craneRailProfile.HeadDepth2 != null)
            IFCAnyHandleUtil.SetAttribute(result, "HeadDepth2", Utils.ToScaledLength(craneRailProfile.HeadDepth2.Value));
         if (craneRailProfile.HeadDepth3 != null)
            IFCAnyHandleUtil.SetAttribute(result, "HeadDepth3", Utils.ToScaledLength(craneRailProfile.HeadDepth3.Value));
         if (craneRailProfile.WebThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebThickness", Utils.ToScaledLength(craneRailProfile.WebThickness.Value));
         if (craneRailProfile.BaseDepth1 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseDepth1", Utils.ToScaledLength(craneRailProfile.BaseDepth1.Value));
         if (craneRailProfile.BaseDepth2 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseDepth2", Utils.ToScaledLength(craneRailProfile.BaseDepth2.Value));
         if (craneRailProfile.CentreOfGravityInY != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInY", Utils.ToScaledLength(craneRailProfile.CentreOfGravityInY.Value));



         // Adds the inherited attributes and registers the handle under the rail's EIN.
         SetParameterizedProfileDef(craneRailProfile, result);
         ASExporter.RegisterToCache(craneRailProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// A-shaped crane rail: same pattern as the F shape, with extra base-width and base-depth
      /// values.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCraneRailAShapeProfileDef craneRailProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(craneRailProfile.EIN);
         if (result != null)
            return result;


         // Each of the twelve optional lengths is checked and scaled independently; any subset may
         // be missing without affecting the others.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCraneRailAShapeProfileDef);
         if (craneRailProfile.OverallHeight != null)
            IFCAnyHandleUtil.SetAttribute(result, "OverallHeight", Utils.ToScaledLength(craneRailProfile.OverallHeight.Value));
         if (craneRailProfile.BaseWidth2 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseWidth2", Utils.ToScaledLength(craneRailProfile.BaseWidth2.Value));
         if (craneRailProfile.Radius != null)
            IFCAnyHandleUtil.SetAttribute(result, "Radius", Utils.ToScaledLength(craneRailProfile.Radius.Value));
         if (craneRailProfile.HeadWidth != null)
            IFCAnyHandleUtil.SetAttribute(result, "HeadWidth", Utils.ToScaledLength(craneRailProfile.HeadWidth.Value));
         if (craneRailProfile.HeadDepth2 != null)
            IFCAnyHandleUtil.SetAttribute(result, "HeadDepth2", Utils.ToScaledLength(craneRailProfile.HeadDepth2.Value));
         if (craneRailProfile.HeadDepth3 != null)
            IFCAnyHandleUtil.SetAttribute(result, "HeadDepth3", Utils.ToScaledLength(craneRailProfile.HeadDepth3.Value));
         if (craneRailProfile.WebThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WebThickness", Utils.ToScaledLength(craneRailProfile.WebThickness.Value));
         if (craneRailProfile.BaseWidth4 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseWidth4", Utils.ToScaledLength(craneRailProfile.BaseWidth4.Value));
         if (craneRailProfile.BaseDepth1 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseDepth1", Utils.ToScaledLength(craneRailProfile.BaseDepth1.Value));
         if (craneRailProfile.BaseDepth2 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseDepth2", Utils.ToScaledLength(craneRailProfile.BaseDepth2.Value));
         if (craneRailProfile.BaseDepth3 != null)
            IFCAnyHandleUtil.SetAttribute(result, "BaseDepth3", Utils.ToScaledLength(craneRailProfile.BaseDepth3.Value));
         if (craneRailProfile.CentreOfGravityInY != null)
            IFCAnyHandleUtil.SetAttribute(result, "CentreOfGravityInY", Utils.ToScaledLength(craneRailProfile.CentreOfGravityInY.Value));

         // Inherited attributes, then cache registration, as in the other leaf overloads.
         SetParameterizedProfileDef(craneRailProfile, result);
         ASExporter.RegisterToCache(craneRailProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Solid circle profile; a hollow circle is forwarded so that its wall thickness is not lost.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCircleProfileDef circleProfileDef)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(circleProfileDef.EIN);
         if (result != null)
            return result;

         // The hollow overload sets WallThickness and then runs the same SetCircleProfileDef used
         // below, so Radius is written for both kinds.
         if (circleProfileDef is IfcCircleHollowProfileDef)
            return (circleProfileDef as IfcCircleHollowProfileDef).ToIFCAnyHandle();



         // Reached only for a plain circle; SetCircleProfileDef supplies Radius, Position and the
         // base attributes.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCircleProfileDef);

         SetCircleProfileDef(circleProfileDef, result);
         ASExporter.RegisterToCache(circleProfileDef.EIN, result);

         return result;
      }

      /// <summary>
      /// Hollow circle: the only attribute of its own is WallThickness; everything else comes
      /// through the circle helper chain.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCircleHollowProfileDef circleProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(circleProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCircleHollowProfileDef);
         if (circleProfile.WallThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WallThickness", Utils.ToScaledLength(circleProfile.WallThickness.Value));

         // SetCircleProfileDef sets Radius, then SetParameterizedProfileDef, then SetProfileDef,
         // so one call fills every inherited attribute.
         SetCircleProfileDef(circleProfile, result);
         ASExporter.RegisterToCache(circleProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Ellipse profile: the two semi-axes are scaled lengths, and there is no subtype dispatch.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcEllipseProfileDef ellipseProfileDef)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(ellipseProfileDef.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEllipseProfileDef);

         if (ellipseProfileDef.SemiAxis1 != null)
            IFCAnyHandleUtil.SetAttribute(result, "SemiAxis1", Utils.ToScaledLength(ellipseProfileDef.SemiAxis1.Value));
         if (ellipseProfileDef.SemiAxis2 != null)
            IFCAnyHandleUtil.SetAttribute(result, "SemiAxis2", Utils.ToScaledLength(ellipseProfileDef.SemiAxis2.Value));

         // Adds Position and the base attributes, then caches the handle.
         SetParameterizedProfileDef(ellipseProfileDef, result);
         ASExporter.RegisterToCache(ellipseProfileDef.EIN, result);

         return result;
      }

      /// <summary>
      /// Rectangle profile; the hollow and rounded variants are forwarded to their own overloads
      /// before a plain rectangle entity is created.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRectangleProfileDef rectangleProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(rectangleProfile.EIN);
         if (result != null)
            return result;

         // The two subtype tests must stay ahead of the creation below. Either variant would
         // otherwise be written as a plain rectangle without its wall-thickness or rounding-radius
         // values.
         if (rectangleProfile is IfcRectangleHollowProfileDef)
            return (rectangleProfile as IfcRectangleHollowProfileDef).ToIFCAnyHandle();
         if (rectangleProfile is IfcRoundedRectangleProfileDef)
            return (rectangleProfile as IfcRoundedRectangleProfileDef).ToIFCAnyHandle();


         // Plain rectangle: XDim and YDim come from SetRectangleProfileDef, together with the rest
         // of the chain.
         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRectangleProfileDef);
         SetRectangleProfileDef(rectangleProfile, result);
         ASExporter.RegisterToCache(rectangleProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Hollow rectangle: writes wall thickness and the inner and outer fillet radii, then the
      /// shared rectangle attributes.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRectangleHollowProfileDef rectangleProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(rectangleProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRectangleHollowProfileDef);
         if (rectangleProfile.WallThickness != null)
            IFCAnyHandleUtil.SetAttribute(result, "WallThickness", Utils.ToScaledLength(rectangleProfile.WallThickness.Value));
         if (rectangleProfile.InnerFilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "InnerFilletRadius", Utils.ToScaledLength(rectangleProfile.InnerFilletRadius.Value));
         if (rectangleProfile.OuterFilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "OuterFilletRadius", Utils.ToScaledLength(rectangleProfile.OuterFilletRadius.Value));

         // The shared helper adds XDim, YDim, Position, ProfileType and ProfileName before the
         // handle is cached.
         SetRectangleProfileDef(rectangleProfile, result);
         ASExporter.RegisterToCache(rectangleProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Rounded rectangle: only RoundingRadius is specific to it; the rest comes from the
      /// rectangle helper.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRoundedRectangleProfileDef rectangleProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(rectangleProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRoundedRectangleProfileDef);
         if (rectangleProfile.RoundingRadius != null)
            IFCAnyHandleUtil.SetAttribute(result, "RoundingRadius", Utils.ToScaledLength(rectangleProfile.RoundingRadius.Value));

         // Same helper chain as the other rectangle kinds, then registration under the EIN.
         SetRectangleProfileDef(rectangleProfile, result);
         ASExporter.RegisterToCache(rectangleProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Trapezium: bottom and top widths, height and top offset, all passed through
      /// ToScaledLength.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTrapeziumProfileDef trapezProfileDef)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(trapezProfileDef.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTrapeziumProfileDef);
         if (trapezProfileDef.BottomXDim != null)
            IFCAnyHandleUtil.SetAttribute(result, "BottomXDim", Utils.ToScaledLength(trapezProfileDef.BottomXDim.Value));
         if (trapezProfileDef.TopXDim != null)
            IFCAnyHandleUtil.SetAttribute(result, "TopXDim", Utils.ToScaledLength(trapezProfileDef.TopXDim.Value));
         if (trapezProfileDef.YDim != null)
            IFCAnyHandleUtil.SetAttribute(result, "YDim", Utils.ToScaledLength(trapezProfileDef.YDim.Value));
         if (trapezProfileDef.TopXOffset != null)
            IFCAnyHandleUtil.SetAttribute(result, "TopXOffset", Utils.ToScaledLength(trapezProfileDef.TopXOffset.Value));

         // Adds the inherited attributes and caches the handle.
         SetParameterizedProfileDef(trapezProfileDef, result);
         ASExporter.RegisterToCache(trapezProfileDef.EIN, result);

         return result;
      }

      /// <summary>
      /// Open arbitrary profile. A center-line profile gets its own entity type plus Thickness, and
      /// both kinds then share the Curve and base-attribute code below.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcArbitraryOpenProfileDef arbProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(arbProfile.EIN);
         if (result != null)
            return result;

         // Unlike the family overloads, the subtype here is handled inline, not by a separate
         // overload; the entity is created here, and the shared code below finishes it.
         if (arbProfile is IfcCenterLineProfileDef)
         {
            result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCenterLineProfileDef);
            var cneterlineProfile = arbProfile as IFC2X3.IfcCenterLineProfileDef;
            if ((cneterlineProfile != null) && (cneterlineProfile.Thickness != null))
               IFCAnyHandleUtil.SetAttribute(result, "Thickness", Utils.ToScaledLength(cneterlineProfile.Thickness.Value));
         }

         // After a cache miss, result is still null at this point only when the center-line branch
         // did not run, so exactly one entity is created on either path.
         if (result == null)
            result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcArbitraryOpenProfileDef);
         // The curve is converted by RepresentationItemConverter, which may return a cached handle
         // of its own, and is attached only when the conversion yields a handle with a value.
         if (arbProfile.Curve != null)
         {
            IFCAnyHandle pCurve = RepresentationItemConverter.ToIFCAnyHandle(arbProfile.Curve);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(pCurve))
               IFCAnyHandleUtil.SetAttribute(result, "Curve", pCurve);
         }

         SetProfileDef(arbProfile, result);
         ASExporter.RegisterToCache(arbProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Closed arbitrary profile. The with-voids subtype gets its entity type and inner curves
      /// inline, then both kinds share the outer-curve and base-attribute code.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcArbitraryClosedProfileDef closedProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(closedProfile.EIN);
         if (result != null)
            return result;

         // The entity is created inside this branch, so the later null test skips creating a
         // second one for profiles with voids.
         if (closedProfile is IFC2X3.IfcArbitraryProfileDefWithVoids)
         {
            result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcArbitraryProfileDefWithVoids);
            var profileWVoids = closedProfile as IFC2X3.IfcArbitraryProfileDefWithVoids;
            // A null or empty InnerCurves list leaves the attribute unset, not written as an empty
            // list.
            if ((profileWVoids != null) && (profileWVoids.InnerCurves != null) && (profileWVoids.InnerCurves.Count > 0))
            {
               var handles = new List<IFCAnyHandle>();
               foreach (var innerCurve in profileWVoids.InnerCurves)
               {
                  IFCAnyHandle curveHandle = RepresentationItemConverter.ToIFCAnyHandle(innerCurve);
                  if (!IFCAnyHandleUtil.IsNullOrHasNoValue(curveHandle))
                     handles.Add(curveHandle);
               }
               if (handles.Count > 0)
                  IFCAnyHandleUtil.SetAttribute(result, "InnerCurves", handles);
            }
         }
         // result is null here only for a closed profile without voids, because the cache lookup
         // missed and the branch above did not run.
         if (result == null)
            result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcArbitraryClosedProfileDef);
         // OuterCurve is attached only when its conversion returns a handle that has a value;
         // otherwise the attribute stays unset.
         if (closedProfile.OuterCurve != null)
         {
            IFCAnyHandle pCurve = RepresentationItemConverter.ToIFCAnyHandle(closedProfile.OuterCurve);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(pCurve))
               IFCAnyHandleUtil.SetAttribute(result, "OuterCurve", pCurve);
         }

         SetProfileDef(closedProfile, result);
         ASExporter.RegisterToCache(closedProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Composite profile: each member profile goes through the base overload, so members of any
      /// profile type are dispatched and cached on their own.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCompositeProfileDef compProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(compProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCompositeProfileDef);
         // Members whose conversion returns no handle are dropped. For example, with three members
         // of which one yields no value, a list of two handles is written, and Profiles is left
         // unset if none remain.
         if ((compProfile.Profiles != null) && (compProfile.Profiles.Count > 0))
         {
            var handles = new List<IFCAnyHandle>();
            foreach (var profile in compProfile.Profiles)
            {
               // Each member is cached under its own EIN during this call, so a member shared with
               // another composite or element maps to the same handle. The composite itself is
               // registered only after all members are done.
               IFCAnyHandle profileHandle = profile.ToIFCAnyHandle();
               if (!IFCAnyHandleUtil.IsNullOrHasNoValue(profileHandle))
                  handles.Add(profileHandle);
            }
            if (handles.Count > 0)
               IFCAnyHandleUtil.SetAttribute(result, "Profiles", handles);
         }

         // Label is copied as its raw value; no scaling applies to it.
         if (compProfile.Label != null)
            IFCAnyHandleUtil.SetAttribute(result, "Label", compProfile.Label.Value);


         SetProfileDef(compProfile, result);
         ASExporter.RegisterToCache(compProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Derived profile: converts the parent profile and the transformation operator, copies
      /// Label, then the base attributes.
      /// </summary>
      public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDerivedProfileDef derivedProfile)
      {
         IFCAnyHandle result = ASExporter.GetHandleFromCache(derivedProfile.EIN);
         if (result != null)
            return result;


         result = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDerivedProfileDef);
         if (derivedProfile.ParentProfile != null)
         {
            // This call binds to an overload by the static type of ParentProfile, and the parent
            // is converted and cached before this derived profile is registered.
            IFCAnyHandle parentProfile = ToIFCAnyHandle(derivedProfile.ParentProfile);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(parentProfile))
               IFCAnyHandleUtil.SetAttribute(result, "ParentProfile", parentProfile);
         }
         if (derivedProfile.Operator != null)
         {
            // The operator is converted by RepresentationItemConverter and is attached only when
            // that returns a handle with a value.
            IFCAnyHandle derivedOperator = RepresentationItemConverter.ToIFCAnyHandle(derivedProfile.Operator);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(derivedOperator))
               IFCAnyHandleUtil.SetAttribute(result, "Operator", derivedOperator);
         }
         if (derivedProfile.Label != null)
            IFCAnyHandleUtil.SetAttribute(result, "Label", derivedProfile.Label.Value);

         SetProfileDef(derivedProfile, result);
         ASExporter.RegisterToCache(derivedProfile.EIN, result);

         return result;
      }

      /// <summary>
      /// Bottom of the helper chain: writes the two attributes every profile entity has. Every
      /// overload in this class ends up calling it, directly or through another helper.
      /// </summary>
      public static void SetProfileDef(this IFC2X3.IfcProfileDef profileDef, IFCAnyHandle handle)
      {
         // With a null handle nothing is written, and the call returns without error.
         if (handle != null)
         {
            if (profileDef.ProfileType != null)
               IFCAnyHandleUtil.SetAttribute(handle, "ProfileType", EnumsConverters.ToIFCEnumeration(profileDef.ProfileType));
            if (profileDef.ProfileName != null)
               IFCAnyHandleUtil.SetAttribute(handle, "ProfileName", profileDef.ProfileName.Value);
         }
      }

      /// <summary>
      /// Adds Position and then the base attributes; every leaf overload for a parameterized shape
      /// calls this, directly or through the I, rectangle or circle helper.
      /// </summary>
      public static void SetParameterizedProfileDef(this IFC2X3.IfcParameterizedProfileDef paramProfileDef, IFCAnyHandle handle)
      {
         // The position placement is converted through RepresentationItemConverter and is attached
         // only when the result has a value, leaving Position unset otherwise.
         IFCAnyHandle position = RepresentationItemConverter.ToIFCAnyHandle(paramProfileDef.Position);
         if (!IFCAnyHandleUtil.IsNullOrHasNoValue(position))
            IFCAnyHandleUtil.SetAttribute(handle, "Position", position);

         // The base attributes are added last, so each helper level writes its own attributes and
         // then delegates up the chain.
         SetProfileDef(paramProfileDef, handle);
      }

      /// <summary>
      /// Shared by the symmetric and asymmetric I-shape overloads: writes the five common I-shape
      /// lengths, then the parameterized attributes.
      /// </summary>
      public static void SetIShapeProfileDef(this IFC2X3.IfcIShapeProfileDef iShapeProfile, IFCAnyHandle handle)
      {
         if (iShapeProfile.OverallWidth != null)
            IFCAnyHandleUtil.SetAttribute(handle, "OverallWidth", Utils.ToScaledLength(iShapeProfile.OverallWidth.Value));
         if (iShapeProfile.OverallDepth != null)
            IFCAnyHandleUtil.SetAttribute(handle, "OverallDepth", Utils.ToScaledLength(iShapeProfile.OverallDepth.Value));
         if (iShapeProfile.WebThickness != null)
            IFCAnyHandleUtil.SetAttribute(handle, "WebThickness", Utils.ToScaledLength(iShapeProfile.WebThickness.Value));
         if (iShapeProfile.FlangeThickness != null)
            IFCAnyHandleUtil.SetAttribute(handle, "FlangeThickness", Utils.ToScaledLength(iShapeProfile.FlangeThickness.Value));
         if (iShapeProfile.FilletRadius != null)
            IFCAnyHandleUtil.SetAttribute(handle, "FilletRadius", Utils.ToScaledLength(iShapeProfile.FilletRadius.Value));

         // Continues up the chain to Position, ProfileType and ProfileName.
         SetParameterizedProfileDef(iShapeProfile, handle);
      }

      /// <summary>
      /// Shared by all three rectangle overloads: writes the scaled XDim and YDim, then the
      /// parameterized attributes.
      /// </summary>
      public static void SetRectangleProfileDef(this IFC2X3.IfcRectangleProfileDef rectangleProfile, IFCAnyHandle handle)
      {
         if (rectangleProfile.XDim != null)
            IFCAnyHandleUtil.SetAttribute(handle, "XDim", Utils.ToScaledLength(rectangleProfile.XDim.Value));
         if (rectangleProfile.YDim != null)
            IFCAnyHandleUtil.SetAttribute(handle, "YDim", Utils.ToScaledLength(rectangleProfile.YDim.Value));

         SetParameterizedProfileDef(rectangleProfile, handle);
      }

      /// <summary>
      /// Shared by the solid and hollow circle overloads: writes the scaled Radius, then delegates
      /// up the chain.
      /// </summary>
      public static void SetCircleProfileDef(this IFC2X3.IfcCircleProfileDef circleProfile, IFCAnyHandle handle)
      {
         if (circleProfile.Radius != null)
            IFCAnyHandleUtil.SetAttribute(handle, "Radius", Utils.ToScaledLength(circleProfile.Radius.Value));

         SetParameterizedProfileDef(circleProfile, handle);
      }
   }
}
