using System;
using Autodesk.Revit.DB;

namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// A printable 3D view offered for rendering: its id, its name and whether it is a solar study.
    /// </summary>
    internal class ViewNameID
    {
        internal ViewNameID(ElementId viewId, string viewName)
        {
            ViewId = viewId;
            ViewName = viewName;
        }

        internal ElementId ViewId { get; }
        internal string ViewName { get; }
        internal bool IsSolarStudy { get; set; }
    }

    /// <summary>
    /// A submitted render job: the service's job id and the camera (view) it renders.
    /// </summary>
    internal class JobIdNamePair
    {
        internal string id;
        internal string name;
    }

    /// <summary>
    /// The image size read for a view.
    /// </summary>
    internal class RenderResolution
    {
        internal RenderResolution(ElementId viewId, int x, int y)
        {
            ViewId = viewId;
            RenderResolutionX = x;
            RenderResolutionY = y;
        }

        internal ElementId ViewId { get; }
        internal int RenderResolutionX { get; }
        internal int RenderResolutionY { get; }
    }

    /// <summary>The user is not signed in, or the sign-in has expired.</summary>
    internal class AuthenticationException : Exception
    {
    }

    /// <summary>The render service could not be reached.</summary>
    internal class NetWorkException : Exception
    {
    }

    /// <summary>The render service does not work for this account.</summary>
    internal class NitrogenException : Exception
    {
    }

    /// <summary>The exported scene could not be uploaded.</summary>
    internal class UploadException : Exception
    {
        internal UploadException(string message) : base(message)
        {
        }
    }

    /// <summary>The account has no rendering quota left.</summary>
    internal class QuotaUnavailableException : Exception
    {
    }
}
