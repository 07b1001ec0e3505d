using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RVT2LMV.MaterialReplacement
{
    //Use the globals class to keep track of variables that are used throughout the build process. 

    class Globals
    {
        //stores a list of materials to replace in the viewer with the paired values
        public static Dictionary<String, KeyValuePair<String, String>> userSuppliedMat = new Dictionary<string, KeyValuePair<string, string>>();
    }
}
