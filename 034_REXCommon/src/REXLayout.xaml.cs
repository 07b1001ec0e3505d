/*
 * Keeps an ordered list of REXLayoutItem entries (groups and dialog/view layouts) for a REXUI
 * window and mirrors that list into the UI's toolbox. The AddLayout_* methods append entries, each
 * with its own fixed options mask. Setup and ToolboxSetup then rebuild the toolbox categories and
 * items from the list, size the form from the entries' controls and apply the selected entry
 * through REXUI.SetupControl, using its options ORed with ConstOptions. Switching entries calls
 * RememberControl for the old one before SetupControl for the new one, and CurrentLayoutItem holds
 * the active entry between calls. DisableEvents stays raised while ToolboxSetup sets the
 * selection, so the toolbox handlers ignore it.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using REX.Controls.WPF;


namespace REX.Common
{
	/// <summary>
	/// Zakładka strony
	/// </summary>
	public class REXLayout
	{
		private REXUI UIRef; // Referencja do obiektu interfejsu
		private REXLayoutItem CurrentLayoutItem; // Aktualnie wybrany Layout
		/// <summary>
		/// Passed to SetupControl only when the rebuilt toolbox ends up with no categories and no
		/// items.
		/// </summary>
		private long DefaultOptionsFlags; // Domyślne opcje
		/// <summary>
		/// ORed into every entry's options before SetupControl and RememberControl, and used as the
		/// starting mask in CalculateMainControlSize.
		/// </summary>
		private long ConstOptionsFlags; // Stałe opcje
		/// <summary>
		/// True only during the selection phase of ToolboxSetup; ToolboxSelect and ToolboxDeSelect
		/// return early while it is set.
		/// </summary>
		private bool DisableEventsVal; // Wyłączenie zdarzeń
		private long CommandsOptionsFlags;   
		// Spis layout
		private List<REXLayoutItem> LayoutItems = new List<REXLayoutItem>();

		/// <summary>
		/// Konstruktor
		/// </summary>
		public REXLayout(REXUI UI)
		{
			this.UIRef = UI;
			// The meaning of this mask is not interpreted here; it matters only when the toolbox
			// has nothing to show.
			this.DefaultOptionsFlags = 641L;
			this.ConstOptionsFlags = 0;
			this.DisableEventsVal = false;
			this.CommandsOptionsFlags = 0;
		}

		/// <summary>
		/// Usuwanie referencji do controlek
		/// </summary>
		public void DisposeControls()
		{
			for (int i = 0; i < Count; i++)
			{
				if (LayoutItems[i].Dialog != null)
				{				
					LayoutItems[i].Dialog = null;
				}

				if (LayoutItems[i].View != null)
				{
					LayoutItems[i].View = null;
				}
			}

			if (UIRef.MainControl != null)
			{
				UIRef.MainControl = null;
			}

			if (UIRef.MainWindow != null)
			{
				UIRef.MainWindow = null;
			}
		}

		/// <summary>
		/// Czyszczenie opcji Layout
		/// </summary>
		public void Clear()
		{
			LayoutItems.Clear();
		}

		/// <summary>
		/// Domyślne opcje
		/// </summary>
		public long DefaultOptions
		{
			get
			{
				return DefaultOptionsFlags;
			}
			set
			{
				DefaultOptionsFlags = value;
			}
		}

		/// <summary>
		/// Stałe opcje
		/// </summary>
		public long ConstOptions
		{
			get
			{
				return ConstOptionsFlags;
			}
			set
			{
				ConstOptionsFlags = value;
			}
		}

		/// <summary>
		/// Shares one storage field with ConstOptions, so a value written through either property
		/// is read back through the other.
		/// </summary>
		public REXUI.SetupOptions ConstOptionsByEnum
		{
			get
			{
				return (REXUI.SetupOptions)ConstOptionsFlags;
			}
			set
			{
				ConstOptionsFlags = (long)value;
			}
		}

		public long CommandsOptions
		{
			get { return CommandsOptionsFlags; }
			set { CommandsOptionsFlags = value; }
		}

		/// <summary>
		/// Shares one storage field with CommandsOptions, so a value written through either
		/// property is read back through the other.
		/// </summary>
		public REXUI.CommandOptions CommandsOptionsByEnum
		{
			get { return (REXUI.CommandOptions)CommandsOptionsFlags; }
			set { CommandsOptionsFlags = (long)value; }
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_Dialog(string Name, string GroupName,
			string Description, Control Dialog, ImageSource LayoutImage)
		{
			// Each AddLayout_* method differs only in the options mask and in which controls fill
			// the Dialog and View slots of the new item.
			LayoutItems.Add(new
				REXLayoutItem(
					REXLayoutItem.LayoutType.Layout,
					Name,
					GroupName,
					Description,
					2L,
					Dialog,
					null,
					LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_Dialog_Menu(string Name, string GroupName,
			string Description, Control Dialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				66L,
				Dialog,
				null,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_Dialog_ToolBarMenu_ToolBar(string Name,
			string GroupName,
			string Description, Control Dialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				642L,
				Dialog,
				null,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_OptionsList_Menu_RightDialog(string Name,
			string GroupName,
			string Description, Control Dialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				67L,
				Dialog,
				null,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_OptionsList_Menu_RightDialogAndViewOnTabs(
			string Name,
			string GroupName,
			string Description, Control Dialog, Control View,
			ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				71L,
				Dialog,
				View,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_OptionsList_Menu_RightDialogAndViewAndHtmlNoteOnTabs(
			string Name,
			string GroupName,
			string Description,
			Control Dialog,
			Control View, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				79L,
				Dialog,
				View,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_OptionsList_Menu_BottomDialog_RightDialog(
			string Name,
			string GroupName,
			string Description, Control Dialog, Control BottomDialog,
			ImageSource LayoutImage)
		{
			// In the bottom-dialog variants the bottom control goes into the item's Dialog slot
			// and the right dialog into its View slot, which is the order CalculateMainControlSize
			// measures them in.
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				85L,
				BottomDialog,
				Dialog,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void
			AddLayout_OptionsList_Menu_BottomDialog_RightDialogAndHtmlNoteOnTabs(
			string Name,
			string GroupName,
			string Description,
			Control Dialog,
			Control BottomDialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				93L,
				BottomDialog,
				Dialog,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_OptionsList_ToolBarMenu_ToolBar_RightDialog(
			string Name,
			string GroupName,
			string Description, Control Dialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				643L,
				Dialog,
				null,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void
			AddLayout_OptionsList_ToolBarMenu_ToolBar_RightDialogAndViewOnTabs(
			string Name,
			string GroupName,
			string Description, Control Dialog, Control View,
			ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				647L,
				Dialog,
				View,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout_OptionsList_ToolBarMenu_ToolBar_BottomDialog_RightDialog(
			string Name,
			string GroupName,
			string Description,
			Control Dialog,
			Control BottomDialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				661L,
				BottomDialog,
				Dialog,
				LayoutImage));
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void
			AddLayout_OptionsList_ToolBarMenu_ToolBar_BottomDialog_RightDialogAndHtmlNoteOnTabs(
			string Name,
			string GroupName,
			string Description,
			Control BottomDialog,
			Control Dialog, ImageSource LayoutImage)
		{
			LayoutItems.Add(new REXLayoutItem(REXLayoutItem.LayoutType.Layout,
				Name,
				GroupName,
				Description,
				669L,
				BottomDialog,
				Dialog,
				LayoutImage));
		}

		/// <summary>
		/// Pobiera index Layout
		/// </summary>
		public int GetLayoutIndex(string LayoutName)
		{
			// Uses ordinal string equality and returns the first match, so with duplicate names
			// the later items are never found.
			for (int i = 0; i < LayoutItems.Count; i++)
			{
				if (LayoutItems[i].Name == LayoutName)
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout(REXLayoutItem LayoutItem, string PreviousLayoutName)
		{
			int Index = GetLayoutIndex(PreviousLayoutName);

			// The new item is inserted only when the named item is not last; when it
			// is last or not found (-1), the new item is added at the end.
			if (Index >= 0 && Index < LayoutItems.Count - 1)
			{
				LayoutItems.Insert(Index + 1, LayoutItem);
			}
			else
			{
				AddLayout(LayoutItem);
			}
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout(REXLayoutItem LayoutItem, int PreviousLayoutIndex)
		{
			// PreviousLayoutIndex -1 inserts at position 0; any value of Count or more makes
			// Insert throw ArgumentOutOfRangeException, because the target position exceeds Count.
			LayoutItems.Insert(PreviousLayoutIndex + 1, LayoutItem);
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void InsertLayout(REXLayoutItem LayoutItem, int Index)
		{
			LayoutItems.Insert(Index, LayoutItem);
		}

		/// <summary>
		/// Dodaj sam interfejs
		/// </summary>
		public void AddLayout(REXLayoutItem LayoutItem)
		{
			LayoutItems.Add(LayoutItem);
		}

		/// <summary>
		/// Odświeża Toolbox
		/// </summary>
		public void ToolboxUpdate()
		{
			ToolboxSetup(true);
		}

		/// <summary>
		/// Toolbox Setup-procedure
		/// </summary>
		public void ToolboxSetup()
		{
			ToolboxSetup(false);
		}

		/// <summary>
		/// Toolbox Setup-procedure
		/// </summary>
		public void ToolboxSetup(bool update)
		{
			// Without a toolbox, neither the list, the current item nor the form is touched.
			REX.Controls.WPF.REXToolbox TS = UIRef.GetToolbox();
			if (TS == null)
			{
				return;
			}

			//Usuń previousItems 
			TS.Categories.Clear();
			TS.Items.Clear();

			// Resizing happens only on a full setup; ToolboxUpdate passes true and keeps the
			// current form size.
			if (!update)
			{
				UIRef.SetFormSize(CalculateMainControlSize());
			}

			if (Count > 0)
			{
				// A current item that was removed from the list, or never set, is replaced by the
				// first entry of type Layout; if no such entry exists, it is left as it was.
				if (!LayoutItems.Contains(CurrentLayoutItem) ||
					CurrentLayoutItem == null)
				{
					foreach (REXLayoutItem LayoutItem in LayoutItems)
					{
						if (LayoutItem.Type == REXLayoutItem.LayoutType.Layout)
						{
							CurrentLayoutItem = LayoutItem;
							break;
						}
					}
				}
			}

			//Dodaj items
			for (int i = 0; i < Count; i++)
			{
				//Dodaj grupe
				if (LayoutItems[i].Type == REXLayoutItem.LayoutType.Group &&
					LayoutItems[i].Visible)
				{
					// A Group entry becomes a category; an entry placed later with that GroupName
					// is put into it.
					REXToolboxCategory TSC = new REXToolboxCategory();
					TSC.Description = LayoutItems[i].Description;
					TSC.Name = LayoutItems[i].Name;
					TSC.Tag = LayoutItems[i];
					TSC.Items.Clear();
					TS.Categories.Add(TSC);
				}
				else if (LayoutItems[i].Visible)
				{
					REXToolboxCategory TSC = null;

					REXToolboxItem TSI = new REXToolboxItem();
					TSI.Description = LayoutItems[i].Description;
					TSI.Name = LayoutItems[i].Name;

					// The search only covers categories added so far, so a group must come before
					// its items in the list; otherwise, or with an empty GroupName, the item goes
					// to the top level.
					if (LayoutItems[i].GroupName != "")
					{
						foreach (REXToolboxCategory RTC in TS.Categories)
						{
							if (RTC.Name == LayoutItems[i].GroupName)
							{
								TSC = RTC;
								break;
							}
						}
					}

					if (null != LayoutItems[i].LayoutImage)
					{
						TSI.Image = LayoutItems[i].LayoutImage;
					}

					// The Tag keeps the link back to the layout entry; ToolboxSelect,
					// GetLayoutItem and the code below cast it back to REXLayoutItem.
					TSI.Tag = LayoutItems[i];

					if (TSC == null)
					{
						TS.Items.Add(TSI);
					}
					else
					{
						TSC.Items.Add(TSI);
					}
				}
			}

			// Setting SelectedItem below may raise the toolbox selection handlers, and this flag
			// makes them return early so the entry is set up only once, here.
			DisableEventsVal = true;

			if (TS.Items.Count > 0 || TS.Categories.Count > 0)
			{
				//Ustaw podświetlenie
				REXToolboxItem RTL = null;

				if (CurrentLayoutItem != null)
				{
					RTL = ToolboxGetItem(CurrentLayoutItem.Name);
					TS.SelectedItem = RTL;
				}

				// Fallback when the current item has no toolbox entry: the first top-level item,
				// or, when there are none, the first item of the first non-empty category.
				// CurrentLayoutItem itself is not changed by this fallback.
				if (null == RTL)
				{
					if (TS.Items.Count == 0)
					{
						foreach (REXToolboxCategory RTC in TS.Categories)
						{
							if (RTC.Items.Count > 0)
							{
								TS.SelectedItem = RTC.Items[0];
								RTL = RTC.Items[0];
								break;
							}
						}
					}
					else
					{
						TS.SelectedItem = TS.Items[0];
						RTL = TS.Items[0];
					}
				}

				if (null != RTL)
				{
					REXLayoutItem RTLI = ((REXLayoutItem)RTL.Tag);
					if (RTLI != null)
					{
						UIRef.SetupControl(RTLI.Options | ConstOptions, RTLI);
					}
				}
			}
			else
			{
				// Reached when every entry is hidden or the list is empty.
				UIRef.SetupControl(DefaultOptions);
			}

			DisableEventsVal = false;
		}

		/// <summary>
		/// Wylicza wielkość okna
		/// </summary>
		public REXSetFormStruct CalculateMainControlSize()
		{
			REXSetFormStruct Values;
			// Starts from ConstOptions and ORs in every entry's options, groups and hidden ones
			// included; the combined mask is returned to SetFormSize.
			Values.Options = ConstOptions;
			Values.AllControlsSize = new Size(0, 0);
			Values.BottomAllControlsSize = new Size(0, 0);

			for (int i = 0; i < Count; i++)
			{
				REXLayoutItem RTLI = LayoutItems[i];
				Values.Options = Values.Options | RTLI.Options;

				if (RTLI.Type != REXLayoutItem.LayoutType.Group &&
					LayoutItems[i].Visible)
				{
					Control[] Controls = new Control[2];

					// Once bit 16 is in the accumulated mask, every later entry's Dialog is
					// measured into BottomAllControlsSize by ActualHeight and ActualWidth instead.
					// For example, with ConstOptions 0, an entry without bit 16 whose Dialog has
					// Height 300 sets AllControlsSize.Height to 300; a following entry with bit 16
					// whose Dialog has ActualHeight 120 sets BottomAllControlsSize.Height to 120.
					if ((Values.Options & 16L) == 0)
					{
						Controls[0] = RTLI.Dialog;
					}
					else
					{
						if ((RTLI.Options & 16L) !=
							0 || (Values.Options & 16L) !=
							0)
						{
							if (RTLI.Dialog != null)
							{
								if (RTLI.Dialog.ActualHeight >
									Values.BottomAllControlsSize.Height)
								{
									Values.BottomAllControlsSize.Height =
										RTLI.Dialog.ActualHeight;
								}
								if (RTLI.Dialog.ActualWidth >
									Values.BottomAllControlsSize.Width)
								{
									Values.BottomAllControlsSize.Width =
										RTLI.Dialog.ActualWidth;
								}
							}
						}
						else
						{
							Controls[0] = null;
						}
					}

					// The View slot always counts toward AllControlsSize, whatever the bit-16
					// state.
					Controls[1] = RTLI.View;

					for (int k = 0; k < Controls.Length; k++)
					{
						if (Controls[k] != null)
						{
							// Height and Width here are the explicitly set values; in WPF an unset
							// one is NaN, every comparison with NaN is false, and so that control
							// does not raise the maximum.
							if (Controls[k].Height >
								Values.AllControlsSize.Height)
							{
								Values.AllControlsSize.Height =
									Controls[k].Height;
							}
							if (Controls[k].Width >
								Values.AllControlsSize.Width)
							{
								Values.AllControlsSize.Width =
									Controls[k].Width;
							}
						}
					}
				}
			}

			return Values;
		}

		/// <summary>
		/// Zdarzenia toolbox
		/// </summary>		
		public void ToolboxSelect(REXToolboxItem TBI)
		{
			// Ignored while ToolboxSetup is applying its own selection.
			if (DisableEvents)
			{
				return;
			}

			REXLayoutItem LI = (REXLayoutItem)TBI.Tag;
			Select(LI);
			REXToolbox TS = UIRef.GetToolbox();
			if (TS == null)
			{
				return;
			}
			// Focus returns to the toolbox after SetupControl has rebuilt the controls.
			TS.Focus();
		}

		public void ToolboxDeSelect(REXToolboxItem TBI)
		{
			if (DisableEvents)
			{
				return;
			}

			REXLayoutItem LI = (REXLayoutItem)TBI.Tag;
			DeSelect(LI);
		}

		public REXLayoutItem GetLayoutItem(REXToolboxItem TBI)
		{
			return (REXLayoutItem)TBI.Tag;
		}

		public void Select(REXToolboxItem TBI)
		{
			ToolboxSelect(TBI);
		}

		public void DeSelect(REXToolboxItem TBI)
		{
			ToolboxDeSelect(TBI);
		}

		/// <summary>
		/// Null and empty names count as equal; any other pair is compared with ordinal equality.
		/// </summary>
		private bool CompareNames(string Name1, string Name2)
		{
			if (string.IsNullOrEmpty(Name1) && string.IsNullOrEmpty(Name2))
			{
				return true;
			}
			else
			{
				return Name1 == Name2;
			}
		}

		/// <summary>
		/// Zdarzenia toolbox
		/// </summary>
		public void ToolboxSelectLayout(string Name)
		{
			REXToolbox TS = UIRef.GetToolbox();

			if (TS == null)
			{
				return;
			}

			// Nothing happens when the requested entry is already current. Both DeSelect and
			// GetItem are typed on REXLayoutItem, so the REXLayoutItem overloads of DeSelect and
			// Select are the ones called.
			if (Current == null || Current.Name != Name)
			{
				//Odznacz
				DeSelect(Current);

				//Zaznacz nowy
				Select(GetItem(Name));

				// Has no break, so with duplicate names the last match wins; top-level items are
				// checked after categories and override a category match.
				foreach (REXToolboxCategory RTC in TS.Categories)
				{
					foreach (REXToolboxItem RTL in RTC.Items)
					{
						if (CompareNames(RTL.Name, Name))
						{
							TS.SelectedItem = RTL;
						}
					}
				}

				foreach (REXToolboxItem RTL in TS.Items)
				{
					if (CompareNames(RTL.Name, Name))
					{
						TS.SelectedItem = RTL;
					}
				}
			}
		}

		/// <summary>
		/// Zdarzenia toolbox
		/// </summary>
		public void ToolboxRemoveLayout(string Name)
		{
			REXToolbox TS = UIRef.GetToolbox();

			if (TS == null)
			{
				return;
			}

			foreach (REXToolboxCategory RTC in TS.Categories)
			{
				foreach (REXToolboxItem RTL in RTC.Items)
				{
					if (CompareNames(RTL.Name, Name))
					{
						RTC.Items.Remove(RTL);
						// Leaving the loop right after Remove stops the enumeration from
						// continuing over the changed collection; only the first match in each
						// category and at the top level is removed.
						break;
					}
				}
			}

			foreach (REXToolboxItem RTL in TS.Items)
			{
				if (CompareNames(RTL.Name, Name))
				{
					TS.Items.Remove(RTL);
					break;
				}
			}
		}

		/// <summary>
		/// Zdarzenia toolbox
		/// </summary>
		public REXToolboxItem ToolboxGetItem(string Name)
		{
			// Categories are searched before top-level items, and the first match is returned.
			REXToolbox TS = UIRef.GetToolbox();

			if (TS == null)
			{
				return null;
			}

			foreach (REXToolboxCategory RTC in TS.Categories)
			{
				foreach (REXToolboxItem RTL in RTC.Items)
				{
					if (CompareNames(RTL.Name, Name))
					{
						return RTL;
					}
				}
			}

			foreach (REXToolboxItem RTL in TS.Items)
			{
				if (CompareNames(RTL.Name, Name))
				{
					return RTL;
				}
			}

			return null;
		}

		/// <summary>
		/// Update
		/// </summary>
		public void Update()
		{
			REXToolbox TS = UIRef.GetToolbox();
			// A hidden toolbox is left unrebuilt until it becomes visible and Update is called
			// again.
			if (TS != null && TS.Visibility == Visibility.Visible)
			{
				ToolboxUpdate();
			}
		}

		/// <summary>
		/// Set REXLayout for the interface window
		/// </summary>
		public void Setup()
		{
			// When the toolbox is visible, Update then rebuilds it a second time without resizing
			// the form.
			if (UIRef.GetToolbox() != null)
			{
				ToolboxSetup();
			}

			Update();
		}

		/// <summary>
		/// Select changes only
		/// </summary>
		public void SelectLayout(string Name)
		{
			if (UIRef.GetToolbox() != null)
			{
				ToolboxSelectLayout(Name);
			}
		}

		/// <summary>
		/// Remove layout 
		/// </summary>
		public void RemoveLayout(string Name)
		{
			// Only the first entry with this name is removed. CurrentLayoutItem is not cleared;
			// the next ToolboxSetup replaces it because it is no longer in the list.
			for (int i = 0; i < Count; i++)
			{
				if (LayoutItems[i].Name == Name)
				{
					LayoutItems.RemoveAt(i);
					break;
				}
			}

			if (UIRef.GetToolbox() != null)
			{
				ToolboxRemoveLayout(Name);
			}
		}

		/// <summary>
		/// Zaznacza aktualny obiekt REXLayout
		/// </summary>
		public void Select(REXLayoutItem LI)
		{
			// RememberControl for the old entry runs before SetupControl for the new one, so REXUI
			// can save the old entry's state before its controls are replaced.
			if (CurrentLayoutItem != null)
			{
				DeSelect(CurrentLayoutItem);
			}

			if (LI != null)
			{
				UIRef.SetupControl(LI.Options | ConstOptions, LI);
			}

			// Passing null still calls RememberControl for the old entry, then leaves no current
			// entry.
			CurrentLayoutItem = LI;
		}

		/// <summary>
		/// Odznacza obiekt
		/// </summary>
		public void DeSelect(REXLayoutItem LI)
		{
			// Uses the same mask as SetupControl, with ConstOptions ORed into the item's options.
			if (LI != null)
			{
				UIRef.RememberControl(LI.Options | ConstOptions, LI);
			}
		}

		/// <summary>
		/// Ilość informacji w Layout
		/// </summary>
		public int Count
		{
			get
			{
				return LayoutItems.Count;
			}
		}

		/// <summary>
		/// Aktualny
		/// </summary>
		public REXLayoutItem Current
		{
			get
			{
				return CurrentLayoutItem;
			}
		}

		/// <summary>
		/// Disable events REXLayout
		/// </summary>
		public bool DisableEvents
		{
			get
			{
				return DisableEventsVal;
			}
		}

		/// <summary>
		/// Returns the first entry with this name, using ordinal equality, or null; unlike
		/// CompareNames, a null name does not match an empty one.
		/// </summary>
		public REXLayoutItem GetItem(string Name)
		{
			for (int i = 0; i < Count; i++)
			{
				if (LayoutItems[i].Name == Name)
				{
					return LayoutItems[i];
				}
			}

			return null;
		}
	}
}
