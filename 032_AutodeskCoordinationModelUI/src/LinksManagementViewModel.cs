using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Collections.Generic;

using Autodesk.Revit.WPFFramework;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.CoordinationModelDB;
using System.Windows;

namespace Autodesk.CoordinationModelUI
{
    /// <summary>
    /// Represents the view model for the Links Management feature. Handles the interactions between the user interface elements on LinksManagementWindow and the backend database and document objects.
    /// </summary>
    public class LinksManagementViewModel : ViewModel, ILinksManagementViewModel
    {
        /// <summary>
        /// The Revit document containing the data that can be changed by interaction with LinksManagementWindow.
        /// </summary>
        private Document m_document;
        
        /// <summary>
        /// Collection of NavisworksLink objects, each represents a row in the LinksManagementWindow
        /// </summary>
        public ObservableCollection<NavisworksLink> Links
        {
            get{ return (ObservableCollection<NavisworksLink>)GetValue(LinksProperty); }
            set { SetValue(LinksProperty, value); }
        }

        /// <summary>
        /// The dependency property for binding of the Links property to the data grid collection source.
        /// </summary>
        public static readonly DependencyProperty LinksProperty = DependencyProperty.Register("Links", typeof(ObservableCollection<NavisworksLink>), typeof(LinksManagementViewModel));

        /// <summary>
        /// The constructor. Loads Navisworks link data from the document.
        /// </summary>
        /// <param name="revitDocument">The Revit document to read and modify</param>
        public LinksManagementViewModel(Document revitDocument)
        {
            m_document = revitDocument;
            Links = new ObservableCollection<NavisworksLink>();

            // Set Links to the list of Navisworks servers
            List<NavisworksServer> navisworksServers = NavisworksServerManagement.GetListOfServers(m_document);
            foreach (NavisworksServer navisworksServer in navisworksServers)
            {
                NavisworksLink navisworksLink = new NavisworksLink();
                // The link is attached to its server before UpdateLinkStatus so the server can
                // write status into this row.
                navisworksServer.Link = navisworksLink;
                navisworksServer.UpdateLinkStatus();
                // Editability depends on AbsolutePath, so it must be computed after
                // UpdateLinkStatus has filled that path in.
                navisworksLink.IsPathTypeEditable = allowEditingOfPathType(navisworksLink, m_document);

                // Rows built here get a non-negative Id from the shared counter, replacing the
                // negative placeholder from the constructor.
                navisworksLink.InitializeId();
                Links.Add(navisworksLink);
            }

            // Subscribed only after the initial rows are added, so loading the document's links
            // does not mark the dialog dirty; IsDirty is then reset explicitly.
            Links.CollectionChanged += OnLinksChanged;
            IsDirty = false;
        }

        private void OnLinksChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            IsDirty = true;
        }

        /// <summary>
        /// Lets the user pick a Navisworks file, adds a link to it and creates its server right away.
        /// </summary>
        public void AddFile(NavisworksLinkPositionType positioning)
        {
            string filePath;
            FileOpenDialog fileOpenDialog = new FileOpenDialog(Properties.Resources.String_NavisworksFileFilter + " (*.nwd, *.nwc)|*.nwd;*.nwc");
            if (fileOpenDialog.Show() == ItemSelectionDialogResult.Confirmed)
            {
                ModelPath selectedItemModelPath = fileOpenDialog.GetSelectedModelPath();
                filePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(selectedItemModelPath);

                // Test whether the new link resolves to an identical absolute path. If so then don't bother adding a second link, that would cause the server to load twice. Simply fail silently.
                bool hasMatchingPath = Links.Any(l => PathUtilities.AreThosePathsEquivalent(m_document, l.SavedPath, filePath));
                if (hasMatchingPath)
                    return;

                // The row is added to Links before the server is created, so a failed open still
                // leaves the row in the grid, marked dirty.
                NavisworksLink newLink = createLink(filePath, positioning);

                newLink.InitializeId();
                Links.Add(newLink);

                // Create the Navisworks server right away
                NavisworksServer server = null;
                // CreateServer can fail and still return a server; only an unloaded server
                // triggers the error dialog, and any other failure shows nothing.
                if (CoordinationModelDBManagement.CreateServer(m_document, newLink, out server))
                {
                    CoordinationModelUIApplication.UpdateAllViews(m_document);
                    server.UpdateLinkStatus();
                }
                else if (server != null && server.IsUnloaded)
                {
                    showFailedToOpenErrorDialog(newLink.SavedPath);
                    server.UpdateLinkStatus();
                }
            }
        }

        /// <summary>
        /// Removal only edits the in-memory collection; the document changes when Save applies the
        /// dialog's list.
        /// </summary>
        public void RemoveFiles(IList<NavisworksLink> links)
        {
            foreach (NavisworksLink link in links)
            {
                Links.Remove(link);
            }
        }

        public void Save()
        {
            // IsDirty is cleared only after ApplyDialogChanges returns, so an exception leaves the
            // dialog dirty.
            CoordinationModelDBManagement.ApplyDialogChanges(m_document, Links);
            IsDirty = false;
        }

        /// <summary>
        /// The combo box has already written newPathType into SavedPathType through its two-way
        /// binding; this method either rewrites SavedPath to match or sets the type back.
        /// </summary>
        public void OnSavedPathTypeChanged(NavisworksLink selectedLink, NavisworksLinkPathType newPathType)
        {
            if (selectedLink == null)
                return;

            if (newPathType == NavisworksLinkPathType.Absolute)
            {
                // Convert the saved path to absolute
                string absolutePath = PathUtilities.MakeAbsolutePathFromDocument(m_document, selectedLink.SavedPath);
                // A result that is still not rooted means the path could not be resolved against
                // the document, so the change is rejected.
                if(!Path.IsPathRooted(absolutePath))
                {
                    selectedLink.SavedPathType = NavisworksLinkPathType.Relative; // This will revert the selection to relative again, so that the new absolute path won't be off hanging in the air without having saved it, and wouldn't actually get saved if user pressed cancel
                }
                else
                {
                    selectedLink.SavedPath = absolutePath;
                    IsDirty = true;
                }
            }
            else // The user selected to convert to relative path
            {
                string relativePath = PathUtilities.MakeRelativePathToDocument(m_document, selectedLink.SavedPath);
                // A relative conversion that stays rooted happens when the file is on another
                // drive than the document, e.g. D:\m.nwd from C:\p.rvt.
                if (Path.IsPathRooted(relativePath))
                {
                    selectedLink.SavedPathType = NavisworksLinkPathType.Absolute; // This will revert the selection to absolute again, so that the new relativee path won't be off hanging in the air without having saved it, and wouldn't actually get saved if user pressed cancel
                    return;
                }
                else
                {
                    selectedLink.SavedPath = relativePath;
                    IsDirty = true;
                }
            }
        }

        public void Reload(NavisworksLink selectedLink)
        {
            // ReloadServer looks up the server by SavedPath; the out value can be set even when
            // the call returns false.
            NavisworksServer index = null;
            if (CoordinationModelDBManagement.ReloadServer(m_document, selectedLink.SavedPath, out index))
            {
                index.UpdateLinkStatus();
            }
            else if (index != null && index.IsUnloaded)
            {
                showFailedToOpenErrorDialog(selectedLink.SavedPath);
                index.UpdateLinkStatus();
            }

            // Views are refreshed whether or not the reload succeeded.
            CoordinationModelUIApplication.UpdateAllViews(m_document);
        }


        public void ReloadFrom(NavisworksLink selectedLink)
        {
            string updatedAbsoluteFilePath;
            FileOpenDialog fileOpenDialog = new FileOpenDialog(Properties.Resources.String_NavisworksFileFilter + " (*.nwd, *.nwc)|*.nwd;*.nwc");
            if (fileOpenDialog.Show() == ItemSelectionDialogResult.Confirmed)
            {
                ModelPath selectedItemModelPath = fileOpenDialog.GetSelectedModelPath();
                updatedAbsoluteFilePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(selectedItemModelPath);

                // Test whether the new link resolves to an identical absolute path. If so then reload from would be impossible to distinguish from regular reload, so abort
                bool pathsAreEqual = Links.Any(l => PathUtilities.AreThosePathsEquivalent(m_document, l.SavedPath, updatedAbsoluteFilePath));
                if (pathsAreEqual)
                    return;

                string newSavedPath = updatedAbsoluteFilePath;
                bool changedPathType = false; ;
                // A relative link keeps a relative path where possible; otherwise it falls back to
                // an absolute path and its type is switched.
                if (selectedLink.SavedPathType == NavisworksLinkPathType.Relative)
                {
                    string relativePath = PathUtilities.MakeRelativePathToDocument(m_document, updatedAbsoluteFilePath);
                    bool isPathNotPossibleToMakeRelative = Path.IsPathRooted(relativePath); // In case of different disk drives
                    if (isPathNotPossibleToMakeRelative)
                    {
                        changedPathType = true;
                    }
                    else
                    {
                        newSavedPath = relativePath;
                    }
                }

                // Reload the server for the updated path.
                NavisworksServer server = null;
                // The old SavedPath identifies the server; the new saved and absolute paths are
                // passed so the server is rebound to the new file.
                if (CoordinationModelDBManagement.ReloadServer(m_document, selectedLink.SavedPath, out server, newSavedPath, updatedAbsoluteFilePath))
                {
                    // The row's path and type are only updated after a successful reload, so a
                    // failed open leaves the row pointing at the old file.
                    if (changedPathType)
                    {
                        selectedLink.SavedPathType = NavisworksLinkPathType.Absolute;
                        IsDirty = true;
                    }
                    selectedLink.SavedPath = newSavedPath;
                    selectedLink.AbsolutePath = updatedAbsoluteFilePath;
                    server.UpdateLinkStatus();
                }
                else if (server != null && server.IsUnloaded)
                {
                    showFailedToOpenErrorDialog(updatedAbsoluteFilePath);
                    server.UpdateLinkStatus();
                }

                CoordinationModelUIApplication.UpdateAllViews(m_document);
            }
        }

        public void Unload(NavisworksLink selectedLink)
        {
            if (CoordinationModelDBManagement.UnloadServer(m_document, selectedLink.SavedPath))
            {
                CoordinationModelUIApplication.UpdateAllViews(m_document);
            }
        }

        public void PlaceInstance(NavisworksLink selectedLink, NavisworksLinkPositionType positioning)
        {
            if (CoordinationModelDBManagement.CreateInstanceForServer(m_document, selectedLink.SavedPath, positioning))
            {
                CoordinationModelUIApplication.UpdateAllViews(m_document);
            }
        }

        private static bool allowEditingOfPathType(NavisworksLink link, Document document)
        {
            // Path type is editable only when both paths are known and share a root, since a
            // relative path cannot cross drives.
            return !String.IsNullOrEmpty(link.AbsolutePath) && !String.IsNullOrEmpty(document.PathName) && Path.GetPathRoot(link.AbsolutePath) == Path.GetPathRoot(document.PathName);
        }

        private NavisworksLink createLink(string filePath, NavisworksLinkPositionType positioning)
        {
            NavisworksLink newLink = new NavisworksLink();

            newLink.LinkName = Path.GetFileName(filePath);
            newLink.SavedPathType = Path.IsPathRooted(filePath) ? NavisworksLinkPathType.Absolute : NavisworksLinkPathType.Relative;
            newLink.SavedPath = filePath;
            newLink.Status = NavisworksLinkStatusType.NotLoaded; //Default status
            newLink.FileSize = "";
            newLink.Positioning = positioning;
            // A new link is created with one instance, matching the server created right after it
            // in AddFile.
            newLink.InstancesCount = 1;

            newLink.AbsolutePath = PathUtilities.MakeAbsolutePathFromDocument(m_document, filePath);
            newLink.IsPathTypeEditable = allowEditingOfPathType(newLink, m_document);

            // A missing or unreadable file leaves Status NotLoaded and the default FileSize; any
            // exception is swallowed here.
            try
            {
                FileInfo fileInfo = new FileInfo(newLink.AbsolutePath);
                newLink.SetFormattedSize(fileInfo.Length);
                newLink.Status = NavisworksLinkStatusType.Found;
            }
            catch (Exception)
            {
                //Controlled failure, but as this is just for initialization, may default - will be properly set from user interaction on window
            }

            return newLink;
        }

        private static void showFailedToOpenErrorDialog(string filePath)
        {
            var showMessage = new TaskDialog(Properties.Resources.String_ErrorDialogTitle);
            showMessage.MainInstruction = Properties.Resources.String_FailedToOpenErrorMessagePart1 + filePath + Properties.Resources.String_FailedToOpenErrorMessagePart2;
            showMessage.AllowCancellation = false;
            showMessage.CommonButtons = TaskDialogCommonButtons.Ok;
            showMessage.DefaultButton = TaskDialogResult.Ok;
            showMessage.TitleAutoPrefix = false;
            showMessage.Show();
        }
    }
}
