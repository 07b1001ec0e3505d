// Stand-in for the modules' HTML report document library (COM type library ROHTMLLib): the document
// interface a module fills its calculation notes into. Here an in-memory document keeps its language
// and the text written to it.
using System.Text;

namespace ROHTMLLib
{
    public interface IXHTMLDocument
    {
        short Language { get; set; }
        void Write(string Text);
        string Text { get; }
    }

    /// <summary>The document class of the library.</summary>
    public class XHTMLDocument : IXHTMLDocument
    {
        private readonly StringBuilder m_text = new StringBuilder();
        public short Language { get; set; }
        public void Write(string Text) { m_text.Append(Text); }
        public string Text { get { return m_text.ToString(); } }
    }
}
