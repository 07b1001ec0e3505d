/*
 * Wraps one Dynamo NodeViewModel as an overlay item whose size and position are worked out from
 * the node on every read, while Status and ZIndex are held locally with change notification.
 * Property changes from the node view model and its NodeLogic are forwarded under the overlay's
 * own property names so bindings refresh.
 */
using Dynamo.Core;
using Dynamo.ViewModels;
using GenerativeDesign.Dynamo.GraphModel.Enums;
using System.ComponentModel;

namespace GenerativeDesign.Dynamo.Visualization.ViewModels
{
    public class ExampleViewViewModel : NotificationObject, IVisualizationViewModel
    {
        // Fields
        public static int borderThickness => 10;

        /// <summary>
        /// Starts at 1; an overlay view can raise it while visible and restore the value it first
        /// read.
        /// </summary>
        private double zIndex = 1;

        // Properties
        public bool Frozen => nodeViewModel.IsFrozen;

        /// <summary>
        /// The border is added on both sides: a node 100 by 50 gives an overlay 120 by 70.
        /// </summary>
        public double Width => nodeViewModel.NodeLogic.Width + borderThickness * 2;
        public double Height => nodeViewModel.NodeLogic.Height + borderThickness * 2;

        /// <summary>
        /// borderThickness / 2 is integer division, giving 5, so a node at Left 200, Top 300 puts
        /// the overlay at Left 190, Top 295, leaving 5 above and 15 below.
        /// </summary>
        public double Top => nodeViewModel.Top - (borderThickness / 2);
        public double Left => nodeViewModel.Left - borderThickness;
        public NodeStatus Status
        {
            get => status; set
            {
                status = value;
                RaisePropertyChanged("Status");
            }
        }
        public double ZIndex
        {
            get => zIndex; set
            {
                zIndex = value;
                RaisePropertyChanged("ZIndex");
            }
        }

        public string GUID => nodeViewModel.NodeLogic.GUID.ToString();

        // Fields
        private readonly NodeViewModel nodeViewModel;

        private NodeStatus status;

        // Methods
        public ExampleViewViewModel(NodeViewModel nodeViewModel, NodeStatus status)
        {
            this.nodeViewModel = nodeViewModel;
            nodeViewModel.PropertyChanged += PropertyChangedHandler;
            nodeViewModel.NodeLogic.PropertyChanged += PropertyChangedHandler;
            Status = status;
            this.RaisePropertyChanged("Status");
        }

        /// <summary>
        /// Redirect property changes to more applicable ones for the overlay
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The node view model and its NodeLogic both feed this handler, so a matching name
            // from either is forwarded; a node ZIndex change only makes bindings re-read this
            // overlay's own value.
            switch (e.PropertyName)
            {
                case "Top":
                    this.RaisePropertyChanged("Top");
                    break;

                case "Left":
                    this.RaisePropertyChanged("Left");
                    break;

                case "IsFrozen":
                    this.RaisePropertyChanged("Frozen");
                    break;

                case "ZIndex":
                    this.RaisePropertyChanged("ZIndex");
                    break;

                // Position changes re-announce Width and Height so size bindings refresh.
                case "Position":
                    this.RaisePropertyChanged("Width");
                    this.RaisePropertyChanged("Height");
                    break;
            }
        }
    }
}
