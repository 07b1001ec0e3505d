using System;
using System.Windows;
using System.Windows.Controls;


using REX.UI;
using Autodesk.REX;
using Autodesk.REX.Framework;

namespace REX.Engine
{
	public class REXProgress : REXSystemObject, IREXProgress
	{
		private IREXProgressDialog ProgressRef = null;
	
		/// <summary>
		/// Each instance owns one dialog from UIFactory from construction on, and Visible, Steps
		/// and the labels all forward to it.
		/// </summary>
		public REXProgress(REXSystem System):base(System)
		{
			ProgressRef = UIFactory.CreateProgress() ;
		}
			
		~REXProgress()
		{
		}
			
		/// <summary>
		/// used to show/hide the progress, or return it's check status
		/// </summary>
		public bool Visible
		{
			get {  return ProgressRef.GetVisible();}
			set {  ProgressRef.SetVisible(value);}
		}
	
		/// <summary>
		/// When this interface is used all the above variables/methods will
		/// function according to functionality of external connected progress
	    /// </summary>
		/// <param name="ProgressBar"></param>
		/// <param name="HeaderLabel"></param>
		/// <param name="Label"></param>
		public void ConnectExternal(object ProgressBar, object HeaderLabel, object Label)
		{
			ProgressRef.	ConnectExternal(ProgressBar,HeaderLabel,Label);
		}
		
		/// <summary>
		/// Shows the progress dislog. When complete, dialog will close
		/// automaticlly. if clcled will throw ECasncel exception, which should
		/// be captured using the try/catch method. you need to set Steps and iterate
		/// Step method for the for the Progress to show it's going forward
		/// </summary>
		public void Show(object Parent)
		{
			// The icon is set on every Show because Hide replaces a closed dialog with a new one.
			// That new dialog carries none of the earlier Steps, labels, Buttons or icon, so set
			// them again before showing.
			ProgressRef.SetIcon(SystemRef.Resources.EngineIcon());
			ProgressRef.ShowProgress(WindowHandle.GetParentWindow(Parent));
		}
	
		/// <summary>
		/// an overload of Show, which also sets the steps in one call
		/// </summary>
		/// <param name="Steps"></param>
		public void Show(int Steps)
		{
			// Steps is assigned before showing, so Position starts at 0. The parent passed on to
			// WindowHandle.GetParentWindow is null.
			this.Steps = Steps;
			this.Show(null);
		}

		public void Show(object Parent, int Steps)
		{
			this.Steps = Steps;
			this.Show(WindowHandle.GetParentWindow(Parent));
		}

		/// <summary>
		/// Closes and destroys the actual progress dialog
		/// </summary>
		public void Hide()
		{
			//if ProgressRef is closed, it will be Disposed automatically
			if (ProgressRef.CloseProgress())
                ProgressRef = UIFactory.CreateProgress() ;
		}

		public int Steps
		{
			get { return ProgressRef.Steps;}
			set 
			{

				// Changing Steps also moves Position back to 0, so setting it during a run
				// restarts the bar. Set Steps before Position.
				ProgressRef.Steps = value;

				//and get back to zero
                ProgressRef.Position = 0;
			}
		}

		public int Position
		{
			get { return ProgressRef.Position;}
			set { ProgressRef.Position = value;}
		}

		/// <summary>
		/// The label atop the progress bar, usually used for very large tasks
		/// </summary>
		public string Header
		{
			get { return ProgressRef.LabelHeader;}
			set { ProgressRef.LabelHeader = value;}
		}

		/// <summary>
		/// The (step-dependent) label, stating what is going on
		/// </summary>
		public string Text
		{
			get { return ProgressRef.LabelText;}
			set { ProgressRef.LabelText = value;}
		}

		/// <summary>
		/// Adds one step on top of the current progress.
		/// if Progress.Steps is set to 10, and this method will be
		/// called 10 times, the progress will reach full.
		/// </summary>
		public void Step()
		{
			ProgressRef.Step();
		}

		/// <summary>
		/// Same as Step(), except it also sets Text at the same time
		/// </summary>
		/// <param name="Text"></param>
		public void Step(string Text)
		{
			// The label is written before stepping, so the new text is in place when the position
			// advances.
			ProgressRef.LabelText = Text;
			Step();
            
		}
	
		/// <summary>
		/// Same as Step(), except it also sets Text, and Header at the same time
		/// </summary>
		/// <param name="Header"></param>
		/// <param name="Text"></param>
		public void Step(string Header, string Text)
		{
			ProgressRef.LabelHeader = Header;
			ProgressRef.LabelText = Text;
			this.Step();
		}

		public void StepBack()
		{
			ProgressRef.StepBack();
		}

		public void StepBack(string Text)
		{
			ProgressRef.LabelText = Text;
			this.StepBack();
		}

		public void StepBack(string Header, string Text)
		{
			ProgressRef.LabelHeader = Header;
			ProgressRef.LabelText = Text;
			this.StepBack();
		}

		public long Buttons
		{
			get { return ProgressRef.Buttons;}
			set { ProgressRef.Buttons = value;}
		}

		public event REXProgressEventHandler ProgressEventHandler;
	}//class
}//ns
