/*
 * Top-level request object that RenderServiceAPI serializes: a description, the submitting user
 * and a list of scenes, each holding its jobs. All three start null until the CreateRenderInput
 * overloads fill them.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class RenderInput
    {
        private List<RenderScene> mScenes;
        private User mUserInfo;
        private string mDescription;

        public List<RenderScene> Scenes
        {
            get { return mScenes; }
            set { mScenes = value; }
        }

        public User UserInfo
        {
            get { return mUserInfo; }
            set { mUserInfo = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }
    }
}
