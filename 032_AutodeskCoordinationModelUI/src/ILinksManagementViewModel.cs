/*
 * Declares the contract for a view model that manages Navisworks links: it exposes the list of
 * links and the operations to add, remove, reload, unload, place and save them.
 */
using Autodesk.CoordinationModelDB;
using Autodesk.Revit.WPFFramework;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.CoordinationModelUI
{
    public interface ILinksManagementViewModel : IViewModel
    {
        /// <summary>
        /// Because this is an ObservableCollection, adding or removing items raises change
        /// notifications that bound WPF lists can follow.
        /// </summary>
        ObservableCollection<NavisworksLink> Links { get; set; }

        void AddFile(NavisworksLinkPositionType positioning);
        void RemoveFiles(IList<NavisworksLink> files);
        void Save();
        void OnSavedPathTypeChanged(NavisworksLink selectedItem, NavisworksLinkPathType newPathType);
        void Reload(NavisworksLink file);
        void ReloadFrom(NavisworksLink file);
        void Unload(NavisworksLink file);
        void PlaceInstance(NavisworksLink file, NavisworksLinkPositionType positioning);
    }
}
