/*
 * Serializable pair of strings naming a geometry file URL and a transform; JobParams holds a list
 * of these in Assemblies, and neither value is parsed or checked here.
 */
using System;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class GeometryAssembly
    {
        private string mFileUrl;
        private string mTransform;

        public string FileUrl
        {
            get { return mFileUrl; }
            set { mFileUrl = value; }
        }

        public string Transform
        {
            get { return mTransform; }
            set { mTransform = value; }
        }
    }
}
