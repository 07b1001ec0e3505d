/*
 * Names text resources by key and gives one helper that fetches a text through a system object's
 * resources. Each constant's value equals its own name, so the key passed to the resources matches
 * the identifier used in code.
 */
using System;

using Autodesk.REX.Framework;

namespace REX.Common
{
   internal static class REXTexts
   {
      public const string REXRSAProtectionFail              = "REXRSAProtectionFail";           
      public const string REXMainContextBadVersion          = "REXMainContextBadVersion";       
      public const string REXMainContextNotSupported        = "REXMainContextNotSupported";     
      public const string REXProgressLoad                   = "REXProgressLoad";                
      public const string REXParametersBinding              = "REXParametersBinding";           
      public const string REXMessageNewerExtensionData      = "REXMessageNewerExtensionData";   
      public const string REXLevelLow                       = "REXLevelLow";                    
      public const string REXLevelHi                        = "REXLevelHi";                     
      public const string REXLevelFree                      = "REXLevelFree";                   
      public const string REXInitialization                 = "REXInitialization";              
      public const string REXFileFilter                     = "REXFileFilter";                  
      public const string REXErrorFileFilter                = "REXErrorFileFilter";

      /// <summary>
      /// Passes TextName directly to System.Resources.Text and returns the result; the parameter
      /// named System hides the System namespace inside this method, so a qualified System type
      /// name here would resolve against the parameter.
      /// </summary>
      public static String GetSystemText(IREXSystem System, String TextName)
      {
         return System.Resources.Text(TextName);
      }
   }
}
