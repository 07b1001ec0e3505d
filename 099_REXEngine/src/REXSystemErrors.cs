/*
 * Wraps an errors dialog from the UI factory that is created on first use and recreated after
 * disposal. Errors are added, counted, queried and cleared through that dialog, and its own events
 * are forwarded as ErrorsEventHandler with name, text and tag. For modal use, Show first hides any
 * visible progress windows. When exactly one error exists and OneErrorAsMessageBox is on, it shows
 * a message box instead of the dialog. Close closes or merely hides depending on the modal flag of
 * the last Show.
 */
using System;
using Autodesk.REX.Framework;
using REX.UI;
using REX.Common;
using REX.Communication;
using REX.Engine.Resources.Strings;

	namespace REX.Engine
	{
		public class REXSystemErrors : REXSystemObject, IREXSystemErrors4
		{
			public REXSystemErrors(REXSystem Sys) : base(Sys)
			{
				// Touching ErrorsFormRef here creates the dialog and subscribes once; ReCreate
				// then removes and re-adds, leaving exactly one subscription.
				ReCreate();
				SystemRef = Sys;
				ModalVal = true;
				// Set all to null to remove handler from event to instance! - see ErrorsEventHandler
				ErrorsEventHandler = null;
			}

			public event REXErrorsEventHandler ErrorsEventHandler;
			
			#region "ErrorsForm"
			/// <summary>
			/// Removing before adding keeps the handler from being attached twice to the same
			/// dialog.
			/// </summary>
			public void ReCreate()
			{
				ErrorsFormRef.ErrorsEventHandler -= new ErrorsEventHandler(ErrorsFormRef_ErrorsEventHandler);
				ErrorsFormRef.ErrorsEventHandler += new ErrorsEventHandler(ErrorsFormRef_ErrorsEventHandler);
			}
			
			/// <summary>
			/// Exceptions thrown by subscribers are logged under "Engine" and not passed back to
			/// the dialog.
			/// </summary>
			private void ErrorsFormRef_ErrorsEventHandler(object sender, ErrorEventArgs e)
			{
				try
				{
					// Call events
					this.CallEvent(e.Name, e.Text, e.Tag);
				}
				catch (Exception ex)
				{
					REX.Common.REXLogger.Set("Engine");
					REX.Common.REXLogger.Log(REXLogger.Level.ERROR, "Errors - ItemSelectionChanged exception!", ex);
				}
			}

			/// <summary>
			/// The event is raised with a null sender; with no subscriber the call does nothing.
			/// </summary>
			internal void CallEvent(string Name, string Description, object Tag)
			{
				if(ErrorsEventHandler!=null)
				{
					REXErrorsEventArgs ErrorsEventArgsVal = new REXErrorsEventArgs(); 
					ErrorsEventArgsVal.Name = Name;
					ErrorsEventArgsVal.Tag = Tag;
					ErrorsEventArgsVal.Description = Description;
					ErrorsEventHandler(null, ErrorsEventArgsVal);
				}
				// There is no sensible default so ignore
			}

			/// <summary>
			/// These overloads pass an empty string as the source.
			/// </summary>
			public void AddError(string Name, string Description, object Tag)
			{
				ErrorsFormRef.AddError("", Name, Description, Tag, null);
			}
			
			public void AddError(string Name, string Description, object Tag, object ErrorImage)
			{
				ErrorsFormRef.AddError("", Name, Description, Tag, ErrorImage as System.Drawing.Image);
			}
			
			public void AddError(string Name, string Description, object Tag, REXErrorLevel Level)
			{
				ErrorsFormRef.AddError("", Name, Description, Tag, Level);
			}
			
			/// <summary>
			/// ModalVal starts true from the constructor and is then set by each Show call.
			/// </summary>
			public void Close()
			{
				// Only Close if modal - other usage Create and Destroy window in event OnClick
				if(ModalVal){
					ErrorsFormRef.Close();
				}
				else
				{
					ErrorsFormRef.Hide();
				}
			}
			
			public void Clear()
			{
				ErrorsFormRef.Clear();
			}
			
			public string Caption
			{
				get {
					return ErrorsFormRef.Text;
				}
				set {
					ErrorsFormRef.Text = value;
					// Once set, the single-error message box uses this caption instead of the
					// default message title.
					CaptionModifiedVal = true;
				}
			}
			bool CaptionModifiedVal;
			
			public int Count
			{
				get {
					return ErrorsFormRef.Count();
				}
			}
			
			public bool Is
			{
				get {
					if(Count>0){
						return true;
					}
					return false;
				}
			}
			
			public string GetDescription(string Name)
			{
				return ErrorsFormRef.GetDescription(Name);
			}
			
			public object GetTag(string Name)
			{
				return ErrorsFormRef.GetTag(Name);
			}
			
			/// <summary>
			/// Does nothing for a non-null parent that fails validation. If the dialog is already
			/// visible, only the icon and modal flag are updated.
			/// </summary>
			public void Show(bool Modal, object Parent)
			{
				if (UIFactory.ValidateParent(WindowHandle.GetParentWindow(Parent)) || Parent == null)
				{
					object ForcedParent = Parent;
					ModalVal = Modal;
					ErrorsFormRef.SetIcon(SystemRef.Resources.EngineIcon());
					if(!ErrorsFormRef.GetVisible())
					{
						ErrorsFormRef.SetStartPosition(EDialogStartPosition.EDialogStartPositionCenterParent);
						if(ModalVal)
						{
							bool wasVisible = false;
							// Any visible progress window is hidden before the modal display and
							// is not shown again afterwards.
							REXProgress progress = (REXProgress)SystemRef.Tools.Prograss;
							if (progress != null)
							{
								wasVisible = progress.Visible;
							}
							if (wasVisible == true)
							{
								SystemRef.Tools.Prograss.Hide();
							}
							
							// Reading ProgressTask creates the task if none exists; its Visible
							// then comes from start settings.
							REXProgressTask progressTask = (REXProgressTask)SystemRef.Tools.ProgressTask;
							wasVisible = false;
							if (progressTask != null)
							{
								wasVisible = progressTask.Visible;
							}
							if (wasVisible == true)
							{
								SystemRef.Tools.ProgressTask.Hide();
							}
							// Check OneErrorAsMessageBox on or off before ShowDialog
							if(OneErrorAsMessageBoxVal && (Count==1))
							{
								if(ErrorsFormRef.Count()>0)
								{									
									UIFactory.ShowMessageBox(ErrorsFormRef.GetItemLevel(0), (CaptionModifiedVal==true)? ErrorsFormRef.Text: Texts.REXMessage, ErrorsFormRef.GetItemText(0), EMessageBoxButtons.EMessageBoxButtonsOK, WindowHandle.GetParentWindow(Parent));
									return;
								}
							}
							else
							{
								ErrorsFormRef.ShowDialog(WindowHandle.GetParentWindow(Parent));
							}
						}
						else
						{
							ErrorsFormRef.Show(WindowHandle.GetParentWindow(Parent));
						}						
					}
				}
			}
			#endregion
			/// <summary>
			/// Only stored and returned here.
			/// </summary>
			private REXErrorContext ContextVal;
			public REXErrorContext Context
			{
				get {
					return ContextVal;
				}
				set {
					ContextVal = value;
				}
			}

			public string Information
			{
				get {
					return ErrorsFormRef.Information;
				}
				set {
					ErrorsFormRef.Information = value;
				}
			}

			private bool OneErrorAsMessageBoxVal = true; 
			public bool OneErrorAsMessageBox
			{
				get {
					return OneErrorAsMessageBoxVal;
				}
				set {
					OneErrorAsMessageBoxVal = value;
				}
			}
			
			private IREXErrorsDialog ErrorsFormPrivRef;
			/// <summary>
			/// Recreated when missing or disposed, and each new dialog gets the forwarding handler
			/// attached.
			/// </summary>
			private IREXErrorsDialog ErrorsFormRef
			{
				get {
					if(ErrorsFormPrivRef==null || ErrorsFormPrivRef.IsDisposed){
						ErrorsFormPrivRef = UIFactory.CreateErrorsDialog();
						ErrorsFormPrivRef.ErrorsEventHandler += new ErrorsEventHandler(ErrorsFormRef_ErrorsEventHandler);
					}
					return ErrorsFormPrivRef;
				}
			}
			bool ModalVal; 
			
			/// <summary>
			/// The new instance holds its own dialog, separate from this one's error list.
			/// </summary>
			public IREXSystemErrors3 CreateNewInstance()
			{
				return new REXSystemErrors(SystemRef);
			}
			
			public void AddError(string Source, string Name, string Description, object Tag)
			{
				ErrorsFormRef.AddError(Source, Name, Description, Tag, null);
			}
			public void AddError(string Source, string Name, string Description, object Tag, object ErrorImage)
			{
				ErrorsFormRef.AddError(Source, Name, Description, Tag, ErrorImage as System.Drawing.Image);
			}
			public void AddError(string Source, string Name, string Description, object Tag, REXErrorLevel Level)
			{
				ErrorsFormRef.AddError(Source, Name, Description, Tag, Level);
			}
			
			public void Clear(string Source)
			{
				ErrorsFormRef.Clear(Source);
			}
			
			public bool IsError(string Source)
			{
				return ErrorsFormRef.IsError(Source);
			}
			
			public void RemoveError(string Name)
			{
				ErrorsFormRef.RemoveError(Name);
			}
			
		}
	}
