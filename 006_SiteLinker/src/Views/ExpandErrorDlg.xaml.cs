/*
 * Shows a child dialog that lists surface names that could not be used, one bullet per line.
 * Assigning InvalidSurfaces first makes duplicate names unique, then rebuilds the text. The
 * expander handlers rebuild the text again when the user opens or closes the full list. Lists of
 * up to five names are shown in full with the expander hidden; longer lists show five names and an
 * ellipsis until expanded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Autodesk.UI.Windows;
using Autodesk.Revit.ApplicationServices;
using System.Diagnostics;

namespace SiteLinker.Views
{
    /// <summary>
    /// Interaction logic for ExpandErrorDlg.xaml
    /// </summary>
    public partial class ExpandErrorDlg : ChildWindow
    {
        private const int SHOW_INVALID_COUNT = 5;
        private const char BULLET = '•';

        private List<String> invalidSurfaces;

        public List<String> InvalidSurfaces
        {
            // The setter keeps a reference to the list, so the caller's own list is sorted and
            // renamed in place. Names are made unique before the text is built from them.
            set
            {
                invalidSurfaces = value;
                UpdateSurfaceNames();
                UpdateExpandedContent();
            }
        }

        public ExpandErrorDlg(Autodesk.Revit.ApplicationServices.Application app, String title)
        {
            InitializeComponent();
            SetParent(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            Title = title;
            Expander.Header = Expander.Header = SiteLinkerResources.InvalidSurfaceShowExpand;
            CloseBtn.Focus();
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander.Header = SiteLinkerResources.InvalidSurfaceHideExpand;
            UpdateExpandedContent();
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            Expander.Header = SiteLinkerResources.InvalidSurfaceShowExpand;
            UpdateExpandedContent();
        }

        /// <summary>
        /// Needs at least one name, because the first element is read unconditionally. Repeats of a
        /// name get (1), (2) and further suffixes. The pass runs again until nothing changes,
        /// because a new name can collide with an existing one: ["a","a","a(1)"] becomes
        /// ["a","a(1)","a(1)"] and then ["a","a(1)","a(1)(1)"].
        /// </summary>
        private void UpdateSurfaceNames()
        {
            bool isDuped = false;
            HashSet<string> alreadyDiffed = new HashSet<string>();
            do
            {
                isDuped = false;
                invalidSurfaces.Sort();
                int surfaceCounter = 0;
                string prevSurface = invalidSurfaces[0];
                for (int index = 1; index < invalidSurfaces.Count; index++)
                {
                    if (invalidSurfaces[index] == prevSurface)
                    {
                        invalidSurfaces[index] = $"{invalidSurfaces[index]}({++surfaceCounter})";
                        isDuped = true;
                    }
                    else
                    {
                        prevSurface = invalidSurfaces[index];
                        surfaceCounter = 0;
                    }
                }
            } while (isDuped);
        }

        /// <summary>
        /// Lines are joined with line breaks, with none after the last entry. With six names and
        /// the expander collapsed, the text shows names one to five followed by "...".
        /// </summary>
        private void UpdateExpandedContent()
        {
            StringBuilder detailInfo = new StringBuilder();

            if (invalidSurfaces.Count <= SHOW_INVALID_COUNT)
            {
                Expander.Visibility = System.Windows.Visibility.Hidden;
            }

            // Expand all regions
            if (invalidSurfaces.Count <= SHOW_INVALID_COUNT || Expander.IsExpanded)
            {
                int invalidSurfacesCount = invalidSurfaces.Count - 1;
                for (int index = 0; index < invalidSurfacesCount; index++)
                {
                    detailInfo.AppendLine($"{BULLET}  {invalidSurfaces[index]}");
                }
                detailInfo.Append($"{BULLET}  {invalidSurfaces[invalidSurfacesCount]}");
            }
            // Expand only top 5
            else
            {
                for (int index = 0; index < SHOW_INVALID_COUNT; index++)
                {
                    detailInfo.AppendLine($"{BULLET}  {invalidSurfaces[index]}");
                }
                detailInfo.Append("...");
            }

            ExpandedContent.Text = detailInfo.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
