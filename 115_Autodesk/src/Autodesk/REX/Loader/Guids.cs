/*
 * Collects the string GUIDs of the REX COM interfaces and classes as constants. The class GUIDs
 * repeat the literal Guid attributes on Extension, Integrator, ApplicationProxy, ExtensionModule,
 * Manager, Modifier, Remover and Units, so changing one means changing the matching attribute too.
 */
namespace Autodesk.REX.Loader
{
    internal class Guids
    {
        //REX interface string GUIDs
        public const string IGUID_IRexLoader = "30E025DA-9AE2-4F5C-8FFC-446ECBD3111B";
        public const string IGUID_IRexLoaderEx = "3743EE02-5F75-43DB-AFDD-65BB5CEAD614";
        public const string IGUID_IRexExtension = "698DD7E2-4737-4D91-905D-97B697046989";
        public const string IGUID_IRexExtensionCommand = "D80311E5-05F3-47A3-966D-50E561DE01F5";
        public const string IGUID_IRexExtensionEvent = "A97BA3D7-0347-4860-A862-A4566D1791C1";
        public const string IGUID_IRexExtensionStatus = "099243C1-4440-4091-95D7-286D944A62ED";
        public const string IGUID_IRexExtensionModule = "7BF220DF-779A-4F58-B197-1DE95559B7A5";
        public const string IGUID_IRexApplicationProxy = "802E1291-207D-4CFE-AA36-0A82E981C693";
        public const string IGUID_IRexManager = "3D0017E9-7C25-4EA6-8F36-4814DB3F1D66";
        public const string IGUID_IRexManagerEx = "3F6322C1-BDCC-4AF3-B6A1-3F9749E71DD8";
        public const string IGUID_IRexModifier = "EAD8DAFA-58EF-4343-A652-7E966E25017C";
        public const string IGUID_IRexRemover = "4269D4C1-F924-4ED1-B631-FF70D27FDB1E";

        /// <summary>
        /// GUIDs for the COM-facing interface variants: Integrator implements IRexLoaderCOM and
        /// IRexLoaderExCOM, and Extension implements IRexExtensionCOM.
        /// </summary>
        public const string IGUID_IRexLoaderCOM = "2B317053-27FA-44E6-9598-B85FC6091C27";
        public const string IGUID_IRexLoaderExCOM = "153D4DBC-C959-4523-9ADC-027E28642FF7";
        public const string IGUID_IRexExtensionCOM = "2E135927-545C-4A74-9FDF-0C3B79173C10";

        public const string IGUID_IUnitsCOM = "D157C920-3CFA-41D4-8B34-EF3176B47BD7";

        //REX class string GUIDs
        public const string CGUID_Extension = "7C9DEB81-9EEA-4A38-BA29-9CD1B37FA328";
        public const string CGUID_Integrator = "0A2DDEA4-1016-4BD4-968B-D2F72416C87F";
        public const string CGUID_ApplicationProxy = "EF2AC88F-88F0-41B1-80DD-C659882CC0A6";
        public const string CGUID_ExtensionModule = "D6F66D65-726E-4D29-B5F4-708F71475183";

        /// <summary>
        /// Manager, Modifier and Remover forward their calls to REXComponent with their own class
        /// name.
        /// </summary>
        public const string CGUID_Manager = "2089B92F-F60A-4CDF-A24B-64189EFB1951";
        public const string CGUID_Modifier = "A3E8ED9A-CE4D-4E05-BDED-ED86A2FDE0A4";
        public const string CGUID_Remover = "7F391EC6-1238-42E7-8975-33E5480CAB5F";

        /// <summary>
        /// CGUID_Units matches the Guid attribute on the Units class.
        /// </summary>
        public const string CGUID_Units = "FCE78039-4148-4F86-8C40-75C2FC628809";
        public const string CGUID_UnitsFormatTypes = "E2D6A3DB-D2D6-4065-BB36-7F4C3A0BBC03";

    }
}
