using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace SharedViews
{
    /// <summary>
    /// Interaction logic for ErrorNotificationDialog.xaml
    /// </summary>
    public partial class ErrorNotificationDialog : NotificationDialog
    {
        public ErrorNotificationDialog()
        {
            InitializeComponent();
            // Binding to itself lets the XAML bind Head, Description and LinkList directly. They
            // raise no change notifications, so set them before the dialog is shown.
            this.DataContext = this;
        }

        /// <summary>
        /// message content of this notification
        /// </summary>
        public string Description { set; get; }

        /// <summary>
        /// message header of this notification
        /// </summary>
        public string Head { set; get; }

        /// <summary>
        /// List of hyperlinks inside the notification
        /// </summary>
        public List<SharedViewHyperlink> LinkList => links;
        /// <summary>
        /// Created once per dialog. setLinkDataList appends to it, so a second call adds links
        /// after those from the first.
        /// </summary>
        private List<SharedViewHyperlink> links = new List<SharedViewHyperlink>();

        /// <summary>
        /// Set the list of links in notification
        /// </summary>
        /// <param name="linkDataList">list of data composing a link</param>
        public void setLinkDataList(List<HyperLinkData> linkDataList)
        {
            // A null list leaves the existing links unchanged.
            if (linkDataList == null) return;

            foreach (var linkData in linkDataList)
            {
                links.Add(new SharedViewHyperlink(linkData.DisplayText, linkData.OnClick));
            }
        }
    }
}
