/*
 * Wraps each Revit view as a bindable list row with an icon, title, active highlighting, an
 * included flag and a visibility test. Visibility mixes per-row state with static filters shared
 * by every entity (the 2D, 3D and sheet toggles, the search text and EnableVisble), so changing
 * one filter affects all rows. Each state change goes through Touch, which bumps a version
 * counter, and notifications stay silent while the entity is suspended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Model
{
    /// <summary>
    /// Orders by the ViewType enum value first and by title only for ties, so two floor plans
    /// titled B and A come out as A, B.
    /// </summary>
    public class ViewEntitySequenceComparer : IComparer<ViewEntity>
    {
        public int Compare(ViewEntity x, ViewEntity y)
        {
            int result = x.ViewType.CompareTo(y.ViewType);
            if (result == 0)
            {
                result = x.ViewTitle.CompareTo(y.ViewTitle);
            }

            return result;
        }
    }

    public class ViewEntity : INotifyPropertyChanged
    {
        private bool _included;
        private View _view;
        private bool _active;
        private bool _is2DView, _is3DView, _isSheet;
        private bool _suspended;
        /// <summary>
        /// Starts at zero, but the constructor's Suspended assignment runs Touch, so a new entity
        /// already reports Version 1.
        /// </summary>
        private int _version = 0;

        /// <summary>
        /// _regString is rebuilt from _searchString in the SearchString setter, and Visible matches
        /// against _regString only.
        /// </summary>
        private static string _searchString;
        private static string _regString;
        public static bool EnableVisble { get; set; } = true;

        private static Dictionary<ViewType, string> ViewIconMap { get; set; }

        /// <summary>
        /// Static, so one toggle hides or shows that kind of view for every entity; setting these
        /// raises no PropertyChanged, so bound lists see the change only when they read Visible
        /// again.
        /// </summary>
        public static bool Show2DViews { get; set; } = true;
        public static bool Show3DViews { get; set; } = true;
        public static bool ShowSheets { get; set; } = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached and the entity is not suspended.
        /// </summary>
        public void EmitPropertyChanged(string property)
        {
            if (PropertyChanged != null && !Suspended)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Builds a WPF pack URI for a resource in the executing assembly under Resources/Icons.
        /// </summary>
        private static string ProduceIconUri(string iconName)
        {
            return string.Format(
                "pack://application:,,,/{0};component/{1}",
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                "Resources/Icons/" + iconName);
        }
        /// <summary>
        /// Clearing the search first also leaves _regString empty; the icon table's keys then
        /// decide which view types the constructor accepts.
        /// </summary>
        static ViewEntity()
        {
            SearchString = string.Empty;
            ViewIconMap = new Dictionary<ViewType, string>();
            ViewIconMap[ViewType.FloorPlan] = ProduceIconUri("plan_view_create.ico");
            ViewIconMap[ViewType.CeilingPlan] = ProduceIconUri("ceiling_plan_view_create.ico");
            ViewIconMap[ViewType.Elevation] = ProduceIconUri("view_elevation_create.ico");
            ViewIconMap[ViewType.ThreeD] = ProduceIconUri("view_3d_orthographic_create.ico");
            ViewIconMap[ViewType.DrawingSheet] = ProduceIconUri("sheet.ico");
            ViewIconMap[ViewType.DraftingView] = ProduceIconUri("view_2d_drafting_create.ico");
            ViewIconMap[ViewType.EngineeringPlan] = ProduceIconUri("structural_plan_view_create.ico");
            ViewIconMap[ViewType.AreaPlan] = ProduceIconUri("area_scheme_create.ico");
            ViewIconMap[ViewType.Section] = ProduceIconUri("view_section_create.ico");
            ViewIconMap[ViewType.Detail] = ProduceIconUri("view_2d_callout_create.ico");
            ViewIconMap[ViewType.Rendering] = ProduceIconUri("ViewType_Rendering_16x16.png");
            ViewIconMap[ViewType.ColumnSchedule] = ProduceIconUri("graphical_column_schedule_create.ico");
            ViewIconMap[ViewType.Legend] = ProduceIconUri("legends_access.ico");
            ViewIconMap[ViewType.Walkthrough] = ProduceIconUri("walkthrough_export.ico");
        }

        /// <summary>
        /// Throws NotSupportedException for a view type with no icon entry, such as a plain
        /// schedule. Anything that is neither a View3D nor a ViewSheet counts as 2D, for instance
        /// sections, drafting views and legends.
        /// </summary>
        public ViewEntity(View view)
        {
            if (!ViewIconMap.ContainsKey(view.ViewType))
            {
                throw new NotSupportedException();
            }
            Suspended = false;
            this._included = false;
            this._view = view;
            this._active = false;
            _is3DView = view is View3D;
            _isSheet = view is ViewSheet;
            _is2DView = !_is3DView && !_isSheet;
        }

        public ElementId Id
        {
            get
            {
                return _view.Id;
            }
        }

        public string ViewTypeIconUri
        {
            get
            {
                return ViewIconMap[_view.ViewType];
            }
        }

        public ViewType ViewType
        {
            get
            {
                return _view.ViewType;
            }
        }

        public string ViewTypeString
        {
            get
            {
                return ViewType.ToString();
            }
        }

        public string ViewTitle
        {
            get
            {
                return _view.Title;
            }
        }

        public View View
        {
            get
            {
                return _view;
            }
        }

        public System.Windows.Media.Brush Color
        {
            get
            {
                return Active
                           ? System.Windows.Media.Brushes.Black
                           : System.Windows.Media.Brushes.Blue;
            }
        }

        public System.Windows.FontWeight FontWeight
        {
            get
            {
                return Active
                        ? System.Windows.FontWeight.FromOpenTypeWeight(800)
                        : System.Windows.FontWeight.FromOpenTypeWeight(400);
            }
        }

        public int Version => _version;

        /// <summary>
        /// Tests run in order: type toggles, then search words, then inclusion; with EnableVisble
        /// off, a row that passes the filters is visible even when not included.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (!Show2DViews && _is2DView) return false;
                if (!Show3DViews && _is3DView) return false;
                if (!ShowSheets && _isSheet) return false;
                // Filter by search string
                if (!string.IsNullOrWhiteSpace(SearchString)) // search box is not empty
                {
                    // Case-insensitive, culture-invariant lookahead match, so every search word
                    // must occur somewhere in the title, in any order.
                    var matched = System.Text.RegularExpressions.Regex.Match(ViewTitle, _regString, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                    if (!matched.Success)
                        return false;
                }
                return !EnableVisble || _included;
            }
        }

        /// <summary>
        /// Either assignment calls Touch; on suspending, its Version event is already muted, and on
        /// resuming it is raised.
        /// </summary>
        internal bool Suspended
        {
            get
            {
                return _suspended;
            }
            set
            {
                _suspended = value;
                Touch();
            }
        }

        /// <summary>
        /// Visible depends on _included, so it is announced too; an unchanged value raises nothing.
        /// </summary>
        public bool Included
        {
            get
            {
                return _included;
            }
            set
            {
                if (_included != value)
                {
                    _included = value;
                    Touch();
                    EmitPropertyChanged("Included");
                    EmitPropertyChanged("Visible");
                }
            }
        }

        /// <summary>
        /// Color and FontWeight derive from Active, so both are announced; an unchanged value
        /// raises nothing.
        /// </summary>
        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                if (_active != value)
                {
                    _active = value;
                    Touch();
                    EmitPropertyChanged("Color");
                    EmitPropertyChanged("FontWeight");
                }
            }
        }

        /// <summary>
        /// Splits on spaces, drops empty pieces and escapes each word into a lookahead. For example
        /// "floor 2" gives (?=.*?floor)(?=.*?2), which matches "Level 2 Floor". Whitespace alone
        /// gives an empty pattern, and Visible then skips the search test.
        /// </summary>
        public static string SearchString
        {
            get { return _searchString; }
            set
            {
                _searchString = value;
                char[] delimiterChars = { ' ' };
                string[] searchWords = _searchString.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                _regString = string.Empty;
                foreach (string searchWord in searchWords)
                    _regString += "(?=.*?" + System.Text.RegularExpressions.Regex.Escape(searchWord) + ")";
            }
        }

        /// <summary>
        /// Interlocked.Increment keeps the count consistent across threads; the Version event goes
        /// through EmitPropertyChanged, so it is skipped while suspended.
        /// </summary>
        public void Touch()
        {
            System.Threading.Interlocked.Increment(ref _version);
            EmitPropertyChanged("Version");
        }
    }
}
