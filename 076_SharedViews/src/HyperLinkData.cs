/*
 * Pairs a hyperlink's display text with the parameterless delegate to run when it is clicked.
 */
namespace SharedViews
{
    public class HyperLinkData
    {
        /// <summary>
        /// Handlers take no arguments and return nothing, so any click context has to be captured
        /// by the delegate itself.
        /// </summary>
        public delegate void ClickEvent();

        private ClickEvent onClick;

        public HyperLinkData(string displayText, ClickEvent e)
        {
            DisplayText = displayText;
            OnClick = e;
        }

        public ClickEvent OnClick
        {
            get
            {
                return onClick;
            }
            set
            {
                onClick = value;
            }
        }

        private string displayText = "";
        public string DisplayText
        {
            get
            {
                return displayText;
            }
            set
            {
                displayText = value;
            }
        }
    }
}
