/*
 * Contract for the unhandled exception dialog: it holds a source, title text and detail text, and
 * can be forced to the front.
 */
namespace REX.UI
{
    public interface IREXUnhandledExceptionDialog : IREXSystemControls
    {
        void Initialize();
        void SetSource(string src);
        void ForceForward();
        bool Visible { get; set; }
        void ClearDetailedText();
        void AppendDetailedText(string txt);
        void SetDetailedText(string txt);
        void AppendTitleText(string txt);
    }
}
