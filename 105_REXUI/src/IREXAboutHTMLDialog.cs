/*
 * Contract for an about dialog that renders an HTML file and substitutes text from a replacement
 * dictionary.
 */
using System.Collections.Generic;

namespace REX.UI
{
    public interface IREXAboutHTMLDialog : IREXSystemControls
    {
        void SetHTML(string FileName);
        /// <summary>
        /// Holds the text substitutions that the dialog applies to the HTML content.
        /// </summary>
        void SetReplacementDictionary(Dictionary<string, string> dictionary);
        void SetCaption(string Caption);
    }
}
