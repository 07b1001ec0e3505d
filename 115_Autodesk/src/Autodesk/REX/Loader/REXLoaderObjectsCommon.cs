using System;
using System.Windows;
using System.Windows.Interop;
using System.Reflection;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Autodesk.REX.Framework;

namespace Autodesk.REX.Loader
{
   #region REX Loader IRexLoader

   // Rex Loader Results
   internal enum LoaderResults
   {  
      /// <summary>
      /// Negative values are failures, returned as int through IRexLoader.
      /// </summary>
      Success = 0,            // Loader Succeed
      Error = -1,             // General Error
      ModuleNotExists = -2,   // Module Does not exists, incorrect path
      ModuleLoadError = -3,   // Module could not be loaded
      ModuleCreateError = -4 // Module could not be created
   }

   // Rex Loader interface
   [ComVisible(true)]
   [Guid("30E025DA-9AE2-4F5C-8FFC-446ECBD3111B")]
   public interface IRexLoader
   {
      // Initialization - set root object
      int Init(ref Object root, int appHWND, String appName);

      // Execution
      int Run(String name, String context);

      // Dispose
      void Dispose();
   }

   // Rex Loader interface
   [ComVisible(true)]
   [Guid("2B317053-27FA-44E6-9598-B85FC6091C27")]
   public interface IRexLoaderCOM
   {
      // Initialization - set root object
      int Init(ref Object root, int appHWND, String appName);

      // Execution
      int Run(String name, String context);

      // Dispose
      void Dispose();
   }

   #endregion REX Loader IRexLoader
}
