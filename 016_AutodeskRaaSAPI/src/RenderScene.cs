/*
 * One scene in a render request: a name, a file URI and the jobs to render from it.
 * CreateRenderInput replaces Renderings on the scene it is given, so any list set earlier is
 * dropped.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class RenderScene
    {
        private string mName;
        private string mFileUri;
        private List<JobParams> mRenderings;

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string FileUri
        {
            get { return mFileUri; }
            set { mFileUri = value; }
        }

        public List<JobParams> Renderings
        {
            get { return mRenderings; }
            set { mRenderings = value; }
        }
    }
}
