using System;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
   #region REX IRexModifier

   // Rex Modifier interface
   [ComVisible(true)]
   [Guid("EAD8DAFA-58EF-4343-A652-7E966E25017C")]
   public interface IRexModifier
   {
      // application
      void Modify(String ApplicationName, String VersionName, Object Application);
   }

   #endregion REX IRexModifier

   #region REX IRexRemover

   // Rex Remover interface
   [ComVisible(true)]
   [Guid("4269D4C1-F924-4ED1-B631-FF70D27FDB1E")]
   public interface IRexRemover
   {
      // application
      void Remove(String ApplicationName, String VersionName, Object Application);
   }
   #endregion REX IRexRemover

   #region REX IRexManager

   // Rex Manager interface
   [ComVisible(true)]
   [Guid("3D0017E9-7C25-4EA6-8F36-4814DB3F1D66")]
   public interface IRexManager
   {
      // Show
      void Show(String ApplicationName, String VersionName, Object Application);
   }

   // Rex Manager interface
   [ComVisible(true)]
   [Guid("3F6322C1-BDCC-4AF3-B6A1-3F9749E71DD8")]
   public interface IRexManagerEx
   {
      // Show
      Object[] Extensions(String ApplicationName, String VersionName, Object Application);
   }

   #endregion REX IRexManager
}
