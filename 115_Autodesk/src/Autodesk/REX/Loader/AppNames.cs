/*
 * Groups short lower-case application name strings as compile-time constants in an internal
 * struct, so each use site gets the literal value inlined when compiled.
 */
using System.Windows;
using System.Windows.Interop;

using Microsoft.Win32;


using Autodesk.REX.Framework;
using REX.Common;

namespace Autodesk.REX.Loader
{
   #region REX AppName declaration

   // AppName Names struct
   internal struct AppNames
   {
      // common App names
      public const string Common = "common";
      public const string ASD = "rcad";
      public const string Robot = "robot";
   }

   #endregion REX AppName declaration
}
