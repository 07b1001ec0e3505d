/*
 * Declares two COM-visible loader interfaces with the same single method, which returns an
 * extension by name and context; they differ only by GUID, so each has its own COM identity.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
   #region REX Loader Ex

   // Rex Loader interface
   [ComVisible(true)]
   [Guid("3743EE02-5F75-43DB-AFDD-65BB5CEAD614")]
   public interface IRexLoaderEx
   {
      IRexExtensionCOM Extension(String name, String context);
   }

   // Rex Loader interface
   [ComVisible(true)]
   [Guid("153D4DBC-C959-4523-9ADC-027E28642FF7")]
   public interface IRexLoaderExCOM
   {
      IRexExtensionCOM Extension(String name, String context);
   }

   #endregion REX Loader Ex
}
