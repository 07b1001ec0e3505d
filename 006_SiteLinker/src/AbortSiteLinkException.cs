/*
 * Exception used to abort the site link operation, created with or without a message.
 */
using System;
using SiteLinker.ADP;

namespace SiteLinker
{
    internal class AbortSiteLinkException : Exception
    {
        public AbortSiteLinkException()
        {
        }

        public AbortSiteLinkException(string msg) : base(msg)
        {
        }
    }
}
