/*
 * Adapts a WPF TextBlock and ProgressBar to the label and bar interfaces that the progress engine
 * writes to. Each member checks for a null control, so a missing control reads as empty text, zero
 * or not visible, and writes to it are dropped. Progress creates these adapters for its own
 * controls and for the controls passed to ConnectExternal.
 */
using System.Windows;
using System.Windows.Controls;

namespace REX.UI.WPF
{
    class REXProgressLabelWpf : IREXProgressLabel
    {
        TextBlock _label;

        public REXProgressLabelWpf(TextBlock label)
        {
            _label = label;
        }

        public void Invalidate()
        {
            // UpdateLayout runs a layout pass at once, so the new text is measured straight away.
            if (_label != null)
                _label.UpdateLayout();
        }

        public void RefreshParent()
        {
        }

        public string Text
        {
            get
            {
                if (_label != null)
                    return _label.Text;
                else
                    return "";
            }

            set
            {
                if (_label != null)
                    _label.Text = value;
            }
        }
    }

    class REXProgressBarWpf : IREXProgressBar
    {
        ProgressBar _progress;
        bool _changeVisibility;

        /// <summary>
        /// changeVisibility is only stored and exposed through ChangeVisibility.
        /// </summary>
        public REXProgressBarWpf(ProgressBar progress, bool changeVisibility)
        {
            _progress = progress;
            _changeVisibility = changeVisibility;
        }

        public bool ChangeVisibility
        {
            get { return _changeVisibility; }
        }

        public void Invalidate()
        {
            if (_progress != null)
                _progress.UpdateLayout();
        }

        public int Maximum
        {
            get
            {
                // The range values are doubles and are truncated to int here, so 99.7 reads back
                // as 99.
                if (_progress != null)
                    return (int)_progress.Maximum;
                else
                    return 0;
            }
            set
            {
                if (_progress != null)
                    _progress.Maximum = value;
            }
        }

        public int Minimum
        {
            get
            {
                if (_progress != null)
                    return (int)_progress.Minimum;
                else
                    return 0;
            }
            set
            {
                if (_progress != null)
                    _progress.Minimum = value;
            }
        }

        public void Refresh()
        {
            if (_progress != null)
                _progress.UpdateLayout();
        }

        public int Value
        {
            get
            {
                if (_progress != null)
                    return (int)_progress.Value;
                else
                    return 0;
            }
            set
            {
                if (_progress != null)
                    _progress.Value = value;
            }
        }

        public bool Visible
        {
            get
            {
                if (_progress != null)
                    return _progress.IsVisible;
                else
                    return false;
            }
            set
            {
                if (_progress != null)
                {
                    // Hidden rather than Collapsed, so the bar keeps its space in the layout.
                    if (value)
                        _progress.Visibility = Visibility.Visible;
                    else
                        _progress.Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
