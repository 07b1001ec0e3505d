using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.WPFFramework;
using BIM.Numbering.UI.Properties;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using UI;

namespace BIM.Numbering.UI.Partitioning
{
	/// <summary>
	/// View model for the partitions dialog; m_allPartitions holds every stored partition,
	/// Partitions only the ones passing the current search filter.
	/// </summary>
	public class ReinfPartitionsViewModel : ViewModel, IReinfPartitionsViewModel
	{
		private Document m_revitDocument;

		/// <summary>
		/// Full unfiltered list, sorted by name on load; every partition here carries the change
		/// handlers hooked up in Load.
		/// </summary>
		private List<ReinforcementPartition> m_allPartitions = new List<ReinforcementPartition>();

		#region Public Properties

		public ObservableCollection<ReinforcementPartition> Partitions
		{
			get { return (ObservableCollection<ReinforcementPartition>)GetValue(PartitionsProperty); }
			set { SetValue(PartitionsProperty, value); }
		}

		public static readonly DependencyProperty PartitionsProperty =
			DependencyProperty.Register("Partitions", typeof(ObservableCollection<ReinforcementPartition>),
				typeof(ReinfPartitionsViewModel));

		/// <summary>
		/// Value read from the document on load; NewMinimumNumberOfDigits differs from it only when
		/// the user has changed the digit count, which is what makes the dialog dirty.
		/// </summary>
		private int CurrentMinimumNumberOfDigits { get; set; }

		public int NewMinimumNumberOfDigits
		{
			get { return (int)GetValue(MinimumNumberOfDigitsProperty); }
			set { SetValue(MinimumNumberOfDigitsProperty, value); }
		}

		public static readonly DependencyProperty MinimumNumberOfDigitsProperty =
			DependencyProperty.Register("NewMinimumNumberOfDigits", typeof(int),
				typeof(ReinfPartitionsViewModel));


		public string SearchFilter
		{
			get { return (string)GetValue(SearchFilterProperty); }
			set { SetValue(SearchFilterProperty, value); }
		}

		public static readonly DependencyProperty SearchFilterProperty =
			DependencyProperty.Register("SearchFilter", typeof(string), typeof(ReinfPartitionsViewModel));

		public bool HasGaps
		{
			get { return (bool)GetValue(HasGapsProperty); }
			set { SetValue(HasGapsProperty, value); }
		}

		public static readonly DependencyProperty HasGapsProperty =
			DependencyProperty.Register("HasGaps", typeof(bool),
				typeof(ReinfPartitionsViewModel));

		/// <summary>
		/// Three-state: true when every partition with gaps is set to close them, false when none
		/// is, null when the settings are mixed.
		/// </summary>
		public bool? IsClosingAllGaps
		{
			get { return (bool?)GetValue(IsClosingAllGapsProperty); }
			set { SetValue(IsClosingAllGapsProperty, value); }
		}

		public static readonly DependencyProperty IsClosingAllGapsProperty =
			DependencyProperty.Register("IsClosingAllGaps", typeof(bool?),
				typeof(ReinfPartitionsViewModel));

		#endregion // Public Properties

		#region Menu commands
		public ICommand ClearSearchStringCommand { get; private set; }
		#endregion

		public ReinfPartitionsViewModel(Document revitDocument)
		{
			m_revitDocument = revitDocument;
			ClearSearchStringCommand = new DelegateCommand(param => SearchFilter = null);
			Load();
		}

		/// <summary>
		/// Any property change recomputes the dirty flag, so edits to the digit count are noticed
		/// here without a dedicated handler.
		/// </summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			if(ReferenceEquals(e.Property, SearchFilterProperty))
			{
				// Filtering builds a new collection, so the header checkbox state is recomputed
				// against only the visible partitions.
				Partitions = FilterPartitions(e.NewValue as string);
				UpdateIsClosingAllGaps();
			}

			// A null value comes from UpdateIsClosingAllGaps reporting a mixed state; pushing it
			// down would overwrite the user's individual choices, so only true or false is
			// applied.
			if(ReferenceEquals(e.Property, IsClosingAllGapsProperty) &&
				e.NewValue != null)
			{
				bool isClosingAllGaps = (bool)e.NewValue;
				// Only visible partitions with gaps are changed; rows hidden by the filter keep
				// their setting.
				foreach(ReinforcementPartition partition in Partitions.Where(x => x.HasGaps))
				{
					partition.IsClosingGaps = isClosingAllGaps;
				}
			}

			UpdateDirtyFlag();
			base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Loads the partitions stored in the document and the minimum number of digits.
		/// </summary>
		public void Load()
		{
			IReinforcementPartitionSerializer serializer = new ReinforcementPartitionSerializer(m_revitDocument);
			m_allPartitions.Clear();
			m_allPartitions.AddRange(serializer.DeserializePartitions().OrderBy(x => x.Name));

			foreach(ReinforcementPartition partition in m_allPartitions)
			{
				partition.IsClosingGapsChanged += (sender, args) => { UpdateIsClosingAllGaps(); };
				partition.IsDirtyChanged += (s, e) => UpdateDirtyFlag();
			}

			// Keeps the current search text across a reload after Apply.
			Partitions = FilterPartitions(SearchFilter);
			HasGaps = Partitions.Any(x => x.HasGaps);
			// Set before IsDirty is reset, because setting it runs OnPropertyChanged, which
			// recomputes the dirty flag.
			IsClosingAllGaps = false;
			CurrentMinimumNumberOfDigits = NewMinimumNumberOfDigits = NumberingSchema.GetMinimumNumberOfDigits(m_revitDocument);
			// Cleared last so the property writes above do not leave the dialog marked dirty after
			// a fresh load.
			IsDirty = false;
		}

		/// <summary>
		/// Checks m_allPartitions, so an edited row hidden by the filter still counts.
		/// </summary>
		private void UpdateDirtyFlag()
		{
			IsDirty = m_allPartitions.Any(x => x.IsDirty) ||
				NewMinimumNumberOfDigits != CurrentMinimumNumberOfDigits;
		}

		private void UpdateIsClosingAllGaps()
		{
			// Partitions without gaps are ignored, so their IsClosingGaps value never affects the
			// header checkbox.
			IEnumerable<ReinforcementPartition> closingPartitions = Partitions.Where(x => x.HasGaps);

			HasGaps = closingPartitions.Count() > 0;

			if(closingPartitions.Any(x => x.IsClosingGaps))
			{
				if(closingPartitions.Any(x => !x.IsClosingGaps))
				{
					IsClosingAllGaps = null;
				}
				else
				{
					IsClosingAllGaps = true;
				}
			}
			else
			{
				IsClosingAllGaps = false;
			}
		}

		/// <summary>
		/// Runs both checks first; either one can stop the save, with the rename check going first.
		/// Both changes are written inside one transaction, so a single undo reverts them together.
		/// Returns true only when the transaction commits.
		/// </summary>
		public bool Save()
		{
			bool status = false;

			if(AreAllRenamesPermitted() &&
				CheckDuplicateNames())
			{
				using(Transaction transaction = new Transaction(m_revitDocument, Resources.String_ReinforcementNumbers))
				{
					transaction.Start();
					IReinforcementPartitionSerializer serializer = new ReinforcementPartitionSerializer(m_revitDocument);
					// Writes m_allPartitions, so edits to rows hidden by the filter are kept.
					serializer.SerializePartitions(m_allPartitions);
					NumberingSchema.SetMinimumNumberOfDigits(m_revitDocument, NewMinimumNumberOfDigits);
					status = (transaction.Commit() == TransactionStatus.Committed);
				}
			}

			return status;
		}

		/// <summary>
		/// Performs a filter on the full list of available partitions.
		/// </summary>
		/// <param name="searchString">String used for filtering.</param>
		/// <returns>Observable collection after filter has been applied.</returns>
		private ObservableCollection<ReinforcementPartition> FilterPartitions(string searchString)
		{
			// If no filter, return original list
			if(string.IsNullOrEmpty(searchString))
			{
				return new ObservableCollection<ReinforcementPartition>(m_allPartitions);
			}

			// Otherwise copy all items that contain the seach string
			return new ObservableCollection<ReinforcementPartition>(m_allPartitions.Where(x => x.Name.ToUpper().Contains(SearchFilter.ToUpper())));
		}

		/// <summary>
		/// Replaces an empty partition name with a readable placeholder.
		/// </summary>
		/// <param name="name"></param>
		private static string FixUnassignedPartitionName(string name)
		{
			if(string.IsNullOrEmpty(name))
			{
				return string.Format("<{0}>", Resources.String_Unassigned);
			}

			return name;
		}

		/// <summary>
		/// Check if any partition uses the new name of another existing partition.
		/// </summary>
		private bool AreAllRenamesPermitted()
		{
			// Get all partitions with new names
			IEnumerable<ReinforcementPartition> uncheckedPartitions =
				m_allPartitions.Where(x => x.Name != x.NewName.Trim());

			// Build name find mapping of trimmed names, no whitespace
			Dictionary<string, string> newNameToOldNameMap =
				uncheckedPartitions.ToDictionary(x => x.Name, x => x.NewName.Trim());

			// See if any FromName's match any ToName's and collect exceptions
			bool badRename = false;

			string sDetail = Resources.String_IllegalPartitionRename_Expanded + Environment.NewLine;

			HashSet<string> savedNames = new HashSet<string>();
			foreach(ReinforcementPartition checkingPartition in uncheckedPartitions)
			{
				string oldName = checkingPartition.Name;
				string newName = checkingPartition.NewName.Trim();

				if(newNameToOldNameMap.ContainsKey(newName))
				{
					// savedNames lists each conflicting pair only once; for the swap A to B and B
					// to A, one line covers both directions.
					if(!savedNames.Contains(checkingPartition.Name))
					{
						savedNames.Add(oldName);
						savedNames.Add(newName);

						string sFromTargetName = FixUnassignedPartitionName(checkingPartition.Name);
						string sToTargetName = FixUnassignedPartitionName(newName);
						string sFromConflictName = FixUnassignedPartitionName(newName);
						string sToConflictName = FixUnassignedPartitionName(newNameToOldNameMap[newName]);
						sDetail += Environment.NewLine;
						sDetail += "    ";
						sDetail += string.Format(Resources.String_IllegalPartitionRename_PairFormat, sFromTargetName, sToTargetName, sFromConflictName, sToConflictName);
					}

					badRename = true;
				}
			}

			if(badRename)
			{
				TaskDialog taskDialog = new TaskDialog(Resources.String_IllegalPartitionRename_Title);
				taskDialog.TitleAutoPrefix = false;
				taskDialog.MainInstruction = Resources.String_IllegalPartitionRename_Main;
				taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
				taskDialog.ExpandedContent = sDetail;
				taskDialog.Show();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Lists merges (several partitions renamed to one name, or a rename onto any existing
		/// name, including names hidden by the filter) and deletions (a blank new name), then asks
		/// for confirmation. Returns false only when the user cancels.
		/// </summary>
		private bool CheckDuplicateNames()
		{
			// get all partitions which are currently picked for renaming
			IList<ReinforcementPartition> pickedPartitions =
				m_allPartitions.Where(x => !x.Name.Equals(x.NewName.Trim()))
				.ToList();

			// get a set of all partition names, including unpicked partitions
			HashSet<string> allPartitionNames = new HashSet<string>(m_allPartitions.Select(x => x.Name));

			// Build a dictionary of all names and partition we have
			// This dictionary maps new names to a list of partitions which currently carry the new name
			IDictionary<string, List<string>> newNameToPartitionNamesDictionary = new Dictionary<string, List<string>>();
			foreach(ReinforcementPartition partition in pickedPartitions)
			{
				string newName = partition.NewName.Trim();

				// add the new name to the dictionary, or if it already exists add the current name to the old mapping
				if(newNameToPartitionNamesDictionary.ContainsKey(newName))
				{
					newNameToPartitionNamesDictionary[newName].Add(partition.Name);
				}
				else
				{
					newNameToPartitionNamesDictionary[newName] = new List<string> { partition.Name };
				}
			}

			// create a data structure to hold detail strings
			string sDetail = Resources.String_DuplicatePartitionNamesDetail + Environment.NewLine;
			bool bDuplicatesPresent = false;

			// build up the detail string
			foreach(string newName in newNameToPartitionNamesDictionary.Keys)
			{
				// More than one source name, or a target that already exists, means the partitions
				// will be merged.
				if(newNameToPartitionNamesDictionary[newName].Count > 1 ||
					allPartitionNames.Contains(newName))
				{
					string origPartitionsString =
						newNameToPartitionNamesDictionary[newName]
							.Select(x => FixUnassignedPartitionName(x))
							.Aggregate((x, y) => x + Resources.String_PartitionDelimiter + y);

					string targetPartitionString = FixUnassignedPartitionName(newName);
					sDetail += Environment.NewLine;
					sDetail += "    ";
					sDetail += string.Format(Resources.String_PartitionMerge_PairFormat, origPartitionsString, targetPartitionString);
					bDuplicatesPresent = true;
				}
			}

			// build the list of non-picked partitions names
			List<string> deletedPartitions = pickedPartitions.Where(x => string.IsNullOrEmpty(x.NewName.Trim())).Select(x => x.Name).ToList();

			// return true if we can apply the changes
			bool canApply = true;

			if((deletedPartitions.Count > 0) || bDuplicatesPresent)
			{
				string sSummary = string.Empty;
				if(deletedPartitions.Count > 0)
				{
					sSummary += Resources.String_DeletedPartitionNamesDetail + Environment.NewLine;
					foreach(string partitionName in deletedPartitions.OrderBy(x => x))
					{
						sSummary += Environment.NewLine;
						sSummary += "    ";
						sSummary += partitionName;
					}

					if(bDuplicatesPresent)
					{
						sSummary += Environment.NewLine;
						sSummary += Environment.NewLine;
					}
				}

				if(bDuplicatesPresent)
				{
					sSummary += sDetail;
				}

				TaskDialog taskDialog = new TaskDialog(Resources.String_PartitionMerge);
				taskDialog.TitleAutoPrefix = false;
				taskDialog.MainInstruction = Resources.String_DuplicatePartitionNamesMessage;
				taskDialog.CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel;
				taskDialog.ExpandedContent = sSummary;

				canApply = (taskDialog.Show() == TaskDialogResult.Ok);
			}

			return canApply;
		}
	}
}
