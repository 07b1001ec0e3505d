// The common library's holder of a module's HTML report document (REX.Common.ROHTML, REX.Common.HTML),
// missing from its sources: creates the report library's document, gives its interface, releases it.
namespace REX.Common.ROHTML
{
    public class XHTMLDocumentClass
    {
        private object ObjectRef = new ROHTMLLib.XHTMLDocument();

        /// <summary>The document object.</summary>
        public object Object { get { return ObjectRef; } }

        /// <summary>The document's interface (null once released).</summary>
        public ROHTMLLib.IXHTMLDocument Interface { get { return ObjectRef as ROHTMLLib.IXHTMLDocument; } }

        public void Release()
        {
            ObjectRef = null;
        }
    }
}

namespace REX.Common.HTML
{
    public static class ROHTMLAccess
    {
        /// <summary>Starts a new, empty document: the library's document starts empty, so nothing is written.</summary>
        public static bool NewDocument(object Document)
        {
            return Document is ROHTMLLib.IXHTMLDocument;
        }
    }
}
