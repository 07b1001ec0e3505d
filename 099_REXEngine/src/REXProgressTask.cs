/*
 * Shows a progress dialog on its own thread and lets callers configure it before and after it
 * exists. Until the dialog is published, every property and step call writes to StartSettings.
 * Show starts a thread running StartProgress, which builds the dialog from the UI factory, copies
 * those settings onto it, hooks its event and publishes it through SetProgress. The caller pumps
 * messages until that happens. From then on, each member forwards to the dialog, and Hide drops it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Autodesk.REX.Framework;
using REX.UI;
using REX.Common;

	namespace REX.Engine
	{
		public class REXProgressTask : REXSystemObject, IREXProgress2
		{
			public REXProgressTask(REXSystem System) : base(System)
			{
				ProgressRef = null;
			}
			
			/// <summary>
			/// Holds values set while no dialog exists; StartProgress copies them onto the new
			/// dialog.
			/// </summary>
			internal class ProgressStartSettings
			{
				public bool Visible;
				public int Steps;
                public int Position;
				public string Header;
				public string Text;
				public long Buttons;
				public object Parent;

				/// <summary>
				/// Keyed by button id, so a later SetButtonText for the same button replaces the
				/// earlier label.
				/// </summary>
				public Dictionary<long, string> ButtonTexts = new Dictionary<long, string>();
			}
			
			internal ProgressStartSettings StartSettings = new ProgressStartSettings();
			
			/// <summary>
			/// Written by the dialog thread through SetProgress and read by the calling thread;
			/// non-null switches every member from StartSettings to the dialog.
			/// </summary>
			IREXProgressDialog ProgressRef;
			Thread ThreadRef;
			
			/// <summary>
			/// Thread entry point; Obj is the owning task passed in by ThreadRef.Start(this). Any
			/// exception is caught and the thread simply ends, which also ends the wait loop in
			/// Show.
			/// </summary>
			private static void StartProgress(Object Obj)
			{
				REXProgressTask Owner = (REXProgressTask)Obj;
				
				try
				{
					// Runs on the new thread before the dialog is created, passing the control's
					// culture name.
					Autodesk.Common.AResourcesControlCultureManager.ReGet(Owner.System.Context.Control.CultureInfoName);

					IREXProgressDialog ProgressRef = Owner.UIFactory.CreateProgress();
					ProgressRef.Steps = Owner.StartSettings.Steps;
					ProgressRef.Position = Owner.StartSettings.Position;
					ProgressRef.Buttons = Owner.StartSettings.Buttons;
					ProgressRef.LabelHeader = Owner.StartSettings.Header;
					ProgressRef.LabelText = Owner.StartSettings.Text;
					ProgressRef.Steps = Owner.StartSettings.Steps;

					foreach (long button in Owner.StartSettings.ButtonTexts.Keys)
					{
						ProgressRef.SetButtonLabel(button, Owner.StartSettings.ButtonTexts[button]);
					}
					
					// Use Engine icon - until a special Progress icon is defined
					ProgressRef.SetIcon(Owner.System.Resources.EngineIcon() as System.Drawing.Icon);
					
					// The handler runs on the dialog thread and reaches the task that created
					// this dialog.
					ProgressRef.ProgressEventHandler += Owner.Progress_ProgressEventHandler;
					
					// Published before the dialog is shown, so the caller's wait loop in Show can
					// return as soon as the reference is set.
					Owner.SetProgress(ProgressRef);
                    // A null parent, including one cleared in Show for lacking a handle, makes the
                    // dialog create its own parent window.
                    if (Owner.StartSettings.Parent == null)
                    {
                        ProgressRef.ShowProgressAndCreateParent(true);
                    }
                    else
                    {
                        ProgressRef.ShowProgress(WindowHandle.GetParentWindow(Owner.StartSettings.Parent), true);
                    }
                }
                catch
                {
                }
			}

			/// <summary>
			/// Only Break is carried over, and the sender becomes this task; with no subscriber the
			/// dialog's event is dropped.
			/// </summary>
			private void Progress_ProgressEventHandler(object sender, ProgressEventArgs e)
			{
				if (ProgressEventHandler != null)
				{
					REXProgressEventArgs ProgressEventArgsVal = new REXProgressEventArgs();
					ProgressEventArgsVal.Break = e.Break;

					ProgressEventHandler(this, ProgressEventArgsVal);
				}
			}
			
			/// <summary>
			/// Like the other properties, reads and writes the dialog when it exists, else the
			/// pending start settings.
			/// </summary>
			public bool Visible
			{
				get{
					if (ProgressRef != null)
					{
						return ProgressRef.GetVisible();
					}
					else
					{
						return StartSettings.Visible;
					}               
				}
				set{
					if (ProgressRef != null)
					{
						ProgressRef.SetVisible(value);
					}
					else
					{
						StartSettings.Visible = value;
					}
				}
			}
			
			/// <summary>
			/// Does nothing if a dialog already exists, or if a non-null parent fails validation.
			/// </summary>
			public void Show(object Parent)
			{
				if (ProgressRef == null)
				{
					if (UIFactory.ValidateParent(WindowHandle.GetParentWindow(Parent)) || Parent == null)
					{
						// Adjust Parent = controlname - if it is a control and not a WPF holding container
						object ParentAdjusted = Parent;
						// A parent whose handle is 0 is treated as no parent.
						if (UIFactory.GetHandle(ParentAdjusted) == 0)
						{
                            ParentAdjusted = null;
						}
						
						StartSettings.Parent = ParentAdjusted;

						ThreadRef = new Thread(StartProgress);
                        // WPF windows need a single-threaded apartment thread, so the apartment is
                        // set before Start.
                        if (System.Technology == REXPresentationTechnologyType.WPF)
                        {
                            ThreadRef.SetApartmentState(ApartmentState.STA);
                        }
                        ThreadRef.Start(this);
						
						// Busy-waits, pumping the caller's messages, until the dialog thread has
						// published its dialog or has ended.
						while (ProgressRef == null && ThreadRef != null && ThreadRef.IsAlive)
						{
							UIFactory.DoEventsInApplication();
						}
					}
				}
			}

			/// <summary>
			/// Setting Steps also resets Position to 0 before the dialog starts.
			/// </summary>
			public void Show(int Steps)
			{
				this.Steps = Steps;
				Show(null);
			}
			
			public void Show(object Parent, int Steps)
			{
				this.Steps = Steps;
				Show(WindowHandle.GetParentWindow(Parent));
			}

			/// <summary>
			/// The dialog reference is cleared only when CloseProgress returns true; otherwise
			/// members keep forwarding to it. ThreadRef is dropped either way without waiting for
			/// the thread.
			/// </summary>
			public void Hide()
			{
				if (ProgressRef != null)
				{
					if (ProgressRef.CloseProgress())
					{
						ProgressRef = null;
					}
				}
				
				if (ThreadRef != null)
				{
					ThreadRef = null;
				}
			}
			
			/// <summary>
			/// Creates the dialog on the calling thread and binds it to existing controls; no
			/// thread is started. If verification fails the reference is reset, so settings go back
			/// to StartSettings.
			/// </summary>
			public void ConnectExternal(object ProgressBar, object HeaderLabel, object Label)
			{
				ProgressRef = UIFactory.CreateProgress();
				if (ProgressRef.VerifyExternal(ProgressBar, HeaderLabel, Label))
				{
					ProgressRef.ConnectExternal(ProgressBar, HeaderLabel, Label);
				}
				else
				{
					ProgressRef = null;
				}
			}

			public event REXProgressEventHandler ProgressEventHandler;

			public int Steps
			{
				get {
					if (ProgressRef != null)
					{
						return ProgressRef.Steps;
					}
					{
						return StartSettings.Steps;
					}
				}
				// Changing the step count always rewinds the position, e.g. Position 7 of 10, then
				// Steps = 20, gives Position 0 of 20.
				set {
					if (ProgressRef != null)
					{
					    ProgressRef.Steps = value;
					    ProgressRef.Position = 0;
					}
					else
					{
						StartSettings.Steps = value;
                        StartSettings.Position = 0;
					}
				}
			}
			
			public int Position
			{
				get {
					if (ProgressRef != null)
					{
						return ProgressRef.Position;
					}
					{
						return StartSettings.Position;
					}
				}
				set {
					if (ProgressRef != null)
					{
						ProgressRef.Position = value;
					}
					else
					{
						StartSettings.Position = value;
					}
				}
			}

			public string Header
			{
				get {
					if (ProgressRef != null)
					{
						return ProgressRef.LabelHeader;
					}
					{
						return StartSettings.Header;
					}
				}
				set {
					if (ProgressRef != null)
					{
						ProgressRef.LabelHeader = value;
					}
					else
					{
						StartSettings.Header = value;
					}
				}
			}
			
			public string Text
			{
				get {
					if (ProgressRef != null)
					{
						return ProgressRef.LabelText;
					}
					{
						return StartSettings.Text;
					}
				}
				set {
					if (ProgressRef != null)
					{
						ProgressRef.LabelText = value;
					}
					else
					{
						StartSettings.Text = value;
					}                    
				}
			}
			
			/// <summary>
			/// Before a dialog exists there is nothing to advance, so the step is lost; no count is
			/// kept in StartSettings.
			/// </summary>
			public void Step()
			{
				if (ProgressRef != null)
				{
					ProgressRef.Step();
				}
			}
			
			/// <summary>
			/// Without a dialog only the text is kept; the step itself is not recorded.
			/// </summary>
			public void Step(string Text)
			{
				if (ProgressRef != null)
				{
					ProgressRef.LabelText = Text;
					ProgressRef.Step();
				}
				else
				{
					StartSettings.Text = Text;
				}
			}

			public void Step(string Header, string Text)
			{
				if (ProgressRef != null)
				{
					ProgressRef.LabelHeader = Header;
					ProgressRef.LabelText = Text;
					ProgressRef.Step();
				}
				else
				{
					StartSettings.Header = Header;
					StartSettings.Text = Text;
				}
			}

			public void StepBack()
			{
				if (ProgressRef != null)
				{
					ProgressRef.StepBack();
				}
			}

			public void StepBack(string Text)
			{
				if (ProgressRef != null)
				{
					ProgressRef.LabelText = Text;
					ProgressRef.StepBack();
				}
				else
				{
					StartSettings.Text = Text;
				}
			}

			public void StepBack(string Header, string Text)
			{
				if (ProgressRef != null)
				{
					ProgressRef.LabelHeader = Header;
					ProgressRef.LabelText = Text;
					ProgressRef.StepBack();
				}
				else
				{
					StartSettings.Header = Header;
					StartSettings.Text = Text;
				}
			}

			public long Buttons
			{
				get {
					if (ProgressRef != null)
					{
						return ProgressRef.Buttons;
					}
					{
						return StartSettings.Buttons;
					}
				}
				set {
					if (ProgressRef != null)
					{
						ProgressRef.Buttons = value;
					}
					else
					{
						StartSettings.Buttons = value;					    
					}
				}
			}
			
			public void SetButtonText(long Button, string Text)
			{
				if (ProgressRef != null)
				{
					ProgressRef.SetButtonLabel(Button, Text);
				}
				else
				{
					if (StartSettings.ButtonTexts.ContainsKey(Button))
					{
						StartSettings.ButtonTexts[Button] = Text;

					}
					else
					{
						StartSettings.ButtonTexts.Add(Button, Text);						
					}
				}
			}

			/// <summary>
			/// Called from the dialog thread by StartProgress to publish the new dialog.
			/// </summary>
			public void SetProgress(IREXProgressDialog NewProgress)
			{
				ProgressRef = NewProgress;
			}
			
			internal REXSystem System
			{
				get {
					return SystemRef;
				}
			}
		}
	}
