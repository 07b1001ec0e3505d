// Stands in for the P&ID modeler engine's view models (namespace PnIDModeler.ViewModels): the panel and its
// pages, the drawing, line and part rows a P&ID project is browsed by, their XML exporters, and the
// command type the engine's views bind to. They hold data; the stand-in draws no page.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Autodesk.ProcessPower.P360.Data;
using PnIDModeler.Models;

namespace PnIDModeler.ViewModels
{
    /// <summary>A page or panel of the engine's browser.</summary>
    public class PageViewModel
    {
        /// <summary>How many times the page was asked to redraw.</summary>
        public int InvalidateCount { get; private set; }

        public void InvalidateView()
        {
            InvalidateCount++;
        }
    }

    /// <summary>The panel: one current page out of its pages, picked by index.</summary>
    public class ESWViewModel : ModelingViewModel
    {
        public string ProjectName { get; set; }

        public static Func<int, PageViewModel> PageFactory = index =>
        {
            switch (index)
            {
                case (int)Pivot2IndexType.eSignIn: return new WelcomeOrMessageViewModel();
                case (int)Pivot2IndexType.eDashBoard: return new PnIdProjectSyncViewModel();
                case (int)Pivot2IndexType.eDrawingSelection: return new DrawingSelectionViewModel();
                case (int)Pivot2IndexType.eViewerPanel: return new ViewerPanelViewModel();
                default: return new WelcomeOrMessageViewModel();
            }
        };

        public int CurrentPageIndex { get; private set; } = -1;

        public PageViewModel CurrentPage { get; private set; }

        public void SetCurrentPageByIndex(int index)
        {
            CurrentPageIndex = index;
            CurrentPage = PageFactory(index);
        }

        public void SetCurrentPageByIndex(ViewStep step)
        {
            SetCurrentPageByIndex((int)step);
        }
    }

    /// <summary>The panel while a project is open.</summary>
    public class ModelingViewModel : PageViewModel
    {
        public CloudDocProject SelectedProject { get; set; }
    }

    public class WelcomeOrMessageViewModel : PageViewModel { }

    /// <summary>The page shown while a project's data is synchronised.</summary>
    public class PnIdProjectSyncViewModel : PageViewModel
    {
        public int SyncProgress { get; set; }
    }

    /// <summary>The viewer page: one current panel (lines of a drawing, parts of a line).</summary>
    public class ViewerPanelViewModel : PageViewModel
    {
        public PageViewModel CurrentPanel { get; set; }
        public int CurrentPanelIndex { get; private set; }

        public void SetCurrentPanelByIndex(int index)
        {
            CurrentPanelIndex = index;
            CurrentPanel = index == 0 ? new LineSelectionViewModel() : (PageViewModel)new PartsListViewModel();
        }
    }

    public class DrawingSelectionViewModel : PageViewModel
    {
        public string ProjectName { get; set; }
        public ObservableCollection<DrawingInfoViewModelExporter> DrawingsListExporter { get; set; } = new ObservableCollection<DrawingInfoViewModelExporter>();
        public ObservableCollection<DrawingInfoViewModelExporter> DrawingCollectionExporter { get; set; } = new ObservableCollection<DrawingInfoViewModelExporter>();
        public ObservableCollection<LineInfoViewModelExporter> LineCollectionExporter { get; set; } = new ObservableCollection<LineInfoViewModelExporter>();
    }

    public class LineSelectionViewModel : PageViewModel
    {
        public string ProjectName { get; set; }
        public ObservableCollection<LineInfoViewModel> LinesList { get; set; } = new ObservableCollection<LineInfoViewModel>();

        /// <summary>How many times the drawing's progress was redrawn.</summary>
        public int DrawingProgressChanges { get; private set; }

        public void RaiseDrawingProgressChanged() => DrawingProgressChanges++;
        public DrawingInfoViewModel SelectedDrawing { get; set; }
        public ObservableCollection<LineInfoViewModelExporter> LineCollectionExporter { get; set; } = new ObservableCollection<LineInfoViewModelExporter>();
    }

    public class PartsListViewModel : PageViewModel
    {
        public string ProjectName { get; set; }
        public DrawingInfoViewModel SelectedDrawing { get; set; }
        public LineInfoViewModel SelectedLine { get; set; }
        public ObservableCollection<PartInfoViewModelExporter> PartsListExporter { get; set; } = new ObservableCollection<PartInfoViewModelExporter>();
    }

    /// <summary>A drawing of a P&amp;ID project.</summary>
    public class DrawingInfoViewModel
    {
        public string DrawingId { get; set; }
        public string DrawingName { get; set; }

        /// <summary>The drawing's thumbnail as base-64 image text (empty when it has none).</summary>
        public string ThumbnailImageString { get; set; }
    }

    /// <summary>A line group of a drawing.</summary>
    public class LineInfoViewModel
    {
        public string LineId { get; set; }
        public string LineTag { get; set; }

        /// <summary>The line's service (piping system) name.</summary>
        public string Service { get; set; }

        /// <summary>How many times the line's progress was redrawn.</summary>
        public int LineProgressChanges { get; private set; }

        public void RaiseLineProgressChange() => LineProgressChanges++;
    }

    /// <summary>A part row of a line (or the line's own row): its data row, type, tag and position.</summary>
    public class PartInfoViewModel
    {
        public enum PartEndType { undefined = -1, Start = 0, End, Line }

        public Row PartRow { get; set; }
        public PartRowType RowType { get; set; }
        public string PartId { get; set; }
        public string LineId { get; set; }
        public string PartTag { get; set; }
        public int Index { get; set; }
        public bool IsBranch { get; set; }
        public PartEndType EndType { get; set; } = PartEndType.undefined;

        /// <summary>The status shown for the row, as the host reported it last.</summary>
        public PartStatus? MappingStatus { get; set; }

        /// <summary>Forgets the row's shown mapping status, so the host is asked again.</summary>
        public void clearMappingStatus()
        {
            MappingStatus = null;
        }
    }

    public class DrawingInfoViewModelExporter
    {
        public string DrawingName { get; set; }
    }

    public class LineInfoViewModelExporter
    {
        public string LineTag { get; set; }
    }

    public class PartInfoViewModelExporter
    {
        public string PartTag { get; set; }
    }

    /// <summary>The search text typed in the engine's browser.</summary>
    public static class SearchText
    {
        private static string s_text = string.Empty;
        public static string getSearchText() => s_text;
        public static void setSearchText(string text) => s_text = text ?? string.Empty;
    }

    /// <summary>A command that runs an action (the engine's views bind buttons to it).</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(object parameter) => _execute(parameter);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
