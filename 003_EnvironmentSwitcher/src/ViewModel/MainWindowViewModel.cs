/*
 * Drives the main window. It starts the IdSdk, reads whether the current environment is federal,
 * and exposes styling for two panels, one per environment: the current one looks selected and the
 * other offers a switch. SwitchEnvironment hands the current environment to SwitcherHelper, flips
 * Environment on success and reports the outcome in an alert dialog. Environment is stored in an
 * AutodeskEnvironmentSwitcherModel. Its setter drives change notification through the two colour
 * properties, which raise PropertyChanged for each dependent styling property.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using EnvironmentSwitcher.Command;
using EnvironmentSwitcher.Constants;
using EnvironmentSwitcher.Dialog;
using EnvironmentSwitcher.Helpers;
using EnvironmentSwitcher.Model;
using EnvironmentSwitcher.Properties;

namespace EnvironmentSwitcher.ViewModel
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private readonly AutodeskEnvironmentSwitcherModel _autodeskEnvironment;
        private readonly OutputFileAppender _outputFileAppender;
        private readonly SwitcherHelper _switcherHelper;
        /// <summary>
        /// Supplies the colours, border radii and button texts for the "current" look and the
        /// "available for selection" look.
        /// </summary>
        private readonly ButtonStyleConstants _buttonStyleConstants = new ButtonStyleConstants();
        private readonly IDialogService _dialogService;
        
        /// <summary>
        /// Builds the helper graph. BatchScriptHelper gets the JalranixIdentityManagerHelper,
        /// SwitcherHelper gets all the helpers, and every helper logs through the one appender
        /// instance.
        /// </summary>
        public MainWindowViewModel()
        {
            _dialogService = new DialogService();
            _isLoading = Visibility.Collapsed;
            _autodeskEnvironment = new AutodeskEnvironmentSwitcherModel();
            _outputFileAppender = OutputFileAppender.Instance;
            var revitHelper = new RevitHelper(_outputFileAppender);
            var revitAcceleratorHelper = new RevitAcceleratorHelper(_outputFileAppender);
            var jalranixIdentityManagerHelper = new JalranixIdentityManagerHelper(_outputFileAppender);
            var batchScriptHelper = new BatchScriptHelper(_outputFileAppender, jalranixIdentityManagerHelper);
            _switcherHelper = new SwitcherHelper(_outputFileAppender, revitHelper, revitAcceleratorHelper, batchScriptHelper);
            
            try
            {
                // Init runs before IdSdkGetEnvironment is called inside IsFederalEnvironment.
                // MainWindow calls IdSdkDeInit when it closes.
                var initResult = EnvironmentSwitcherCLR.IdSdkCSharp.IdSdkInit();
                _outputFileAppender.Append(string.Format("{0} - result='{1}'", "IdSdkInit", initResult));
                // Setting Environment here also sets both colour codes. If IdSdkInit throws,
                // Environment keeps the enum's default value and the colour codes stay null.
                Environment = IsFederalEnvironment() ? AutodeskEnvironments.FedRamp : AutodeskEnvironments.Commercial;
                // Runs only after the environment is known, and is skipped when IdSdkInit throws.
                _switcherHelper.SyncIdSdkWithRevitIni(Environment);
            }
            catch (Exception ex)
            {
                isFedRampEnabled = false;
                _outputFileAppender.Append("IdSdkInit - " + ex.Message + " - " + ex.StackTrace);
            }
            
            // Flushed whether or not init succeeded, so the startup lines reach the log before App
            // shows the window.
            _outputFileAppender.Flush();
            // Created last, after Environment is set, and given this view model.
            UpdateEnvCommand = new EnvUpdaterCommand(this);
        }

        /// <summary>
        /// The setter stores the value first and then the colour codes. The colour setters raise
        /// PropertyChanged for the dependent getters, which read Environment and so already see the
        /// new value. Environment itself raises no notification. For a value other than Commercial
        /// or FedRamp, the colours are left as they were.
        /// </summary>
        public AutodeskEnvironments Environment
        {
            get => _autodeskEnvironment.Environment;
            set
            {
                _autodeskEnvironment.Environment = value;
                switch (value)
                {
                    case AutodeskEnvironments.Commercial:
                        // For example, Commercial gives white (#FFFFFF) to the Commercial panel
                        // and light grey (#F2F2F2) to the FedRamp panel; FedRamp swaps the two.
                        CommercialStackBackgroundColorCode = "#FFFFFF";
                        FedrampStackBackgroundColorCode = "#F2F2F2";
                        break;
                    case AutodeskEnvironments.FedRamp:
                        CommercialStackBackgroundColorCode = "#F2F2F2";
                        FedrampStackBackgroundColorCode = "#FFFFFF";
                        break;
                }
            }
        }
        
        public Visibility IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        
        /// <summary>
        /// Besides itself, it notifies the Commercial panel's font colour, border radius, button
        /// text and button background, since all of them depend on Environment.
        /// </summary>
        public string CommercialStackBackgroundColorCode
        {
            get => _autodeskEnvironment.CommercialBackgroundColor;
            set
            {
                _autodeskEnvironment.CommercialBackgroundColor = value;
                OnPropertyChanged(nameof(CommercialStackBackgroundColorCode));
                OnPropertyChanged(nameof(CommercialFontColor));
                OnPropertyChanged(nameof(CommercialBorderRadius));
                OnPropertyChanged(nameof(CommercialButtonText));
                OnPropertyChanged(nameof(CommercialButtonBGColor));
            }
        }

        public string FedrampStackBackgroundColorCode
        {
            get => _autodeskEnvironment.FedrampBackgroundColor;
            set
            {
                _autodeskEnvironment.FedrampBackgroundColor = value;
                OnPropertyChanged(nameof(FedrampStackBackgroundColorCode));
                OnPropertyChanged(nameof(FedrampFontColor));
                OnPropertyChanged(nameof(FedrampBorderRadius));
                OnPropertyChanged(nameof(FedrampButtonText));
                OnPropertyChanged(nameof(FedrampButtonBGColor));
            }
        }
        
        /// <summary>
        /// The Commercial getters treat any value other than FedRamp like Commercial. The Fedramp
        /// getters below treat any value other than Commercial like FedRamp.
        /// </summary>
        public string CommercialButtonBGColor
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.CurrentEnvBGColor;
                    case AutodeskEnvironments.FedRamp:
                        return _buttonStyleConstants.AvailableForSelectionEnvBGColor;
                    default:
                        return _buttonStyleConstants.CurrentEnvBGColor;
                }
            }
        }
        
        public string FedrampButtonBGColor
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.AvailableForSelectionEnvBGColor;
                    default:
                        return _buttonStyleConstants.CurrentEnvBGColor;
                }
            }
        }        
        
        public string CommercialFontColor
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.CurrentFontColor;
                    case AutodeskEnvironments.FedRamp:
                        return _buttonStyleConstants.AvailableForSelectionFontColor;
                    default:
                        return _buttonStyleConstants.CurrentFontColor;
                }
            }
        }        
        
        public string FedrampFontColor
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.AvailableForSelectionFontColor;
                    default:
                        return _buttonStyleConstants.CurrentFontColor;
                }
            }
        }
        
        public int CommercialBorderRadius
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.CurrentEnvBorderRadius;
                    case AutodeskEnvironments.FedRamp:
                        return _buttonStyleConstants.AvailableForSelectionBorderRadius;
                    default:
                        return _buttonStyleConstants.CurrentEnvBorderRadius;
                }
            }
        }
        
        public int FedrampBorderRadius
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.AvailableForSelectionBorderRadius;
                    default:
                        return _buttonStyleConstants.CurrentEnvBorderRadius;
                }
            }
        }
        
        /// <summary>
        /// Unlike the colour and radius getters, both button texts are empty for a value that is
        /// neither Commercial nor FedRamp.
        /// </summary>
        public string CommercialButtonText
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.CurrentEnvButtonText;
                    case AutodeskEnvironments.FedRamp:
                        return _buttonStyleConstants.AvailableForSelectionButtonText;
                    default:
                        return string.Empty;
                }
            }
        }
        
        public string FedrampButtonText
        {
            get
            {
                switch (Environment)
                {
                    case AutodeskEnvironments.Commercial:
                        return _buttonStyleConstants.AvailableForSelectionButtonText;
                    case AutodeskEnvironments.FedRamp:
                        return _buttonStyleConstants.CurrentEnvButtonText;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Runs the switch synchronously on the calling thread. The label in env names the target
        /// environment, the opposite of the current one: starting from Commercial, it is the
        /// FedRamp label. Only ScriptSuccess flips Environment, which also updates all panel
        /// styling; every other result leaves Environment unchanged and only picks a message. The
        /// alert is shown after IsLoading is hidden again.
        /// </summary>
        public void SwitchEnvironment()
        {
            IsLoading = Visibility.Visible;
            var result = _switcherHelper.SwitchEnvironment(Environment);
            // The alert starts with an empty message, which each case below fills in.
            var alert = new AlertDialogViewModel(Resources.WindowTitleV2, string.Empty);
            var env = Environment == AutodeskEnvironments.FedRamp
                ? Resources.CommercialLabel
                : Resources.FedRampLabelV2;
            
            switch (result)
            {
                // Both Revit-related messages are formatted with the target label, so they refer
                // to the environment being switched to.
                case SwitcherExitCodes.RevitIniFileDoesNotExist:
                    alert.Message = string.Format(Resources.ErrorMessageRevitDidNotRunV2, env);
                    break;
                case SwitcherExitCodes.RevitIsRunning:
                    alert.Message = string.Format(Resources.CloseRevitV2, env);
                    break;
                case SwitcherExitCodes.ScriptSuccess:
                    IsLoading = Visibility.Hidden;
                    Environment = Environment == AutodeskEnvironments.Commercial
                        ? AutodeskEnvironments.FedRamp
                        : AutodeskEnvironments.Commercial;
                    alert.Message = string.Format(Resources.SwitchSuccessfulMessageV2, env);
                    break;
                default:
                    // Any other result, such as ScriptError or ScriptUnknown, gets the generic
                    // error text without the label.
                    alert.Message = Resources.ErrorMessage;
                    break;
            }
            
            IsLoading = Visibility.Hidden;
            _dialogService.ShowDialog<DialogResults>(alert, DialogType.Alert);
        }

        /// <summary>
        /// Null until IsFederalEnvironment sets it or the constructor's catch sets it to false.
        /// </summary>
        private bool? isFedRampEnabled;
        private Visibility _isLoading;

        /// <summary>
        /// Asks the SDK once and caches the answer in isFedRampEnabled. A result of 1 means federal
        /// and any other value means not federal. An exception is logged and cached as false, so
        /// this method does not throw.
        /// </summary>
        private bool IsFederalEnvironment()
        {
            if (isFedRampEnabled.HasValue)
            {
                return isFedRampEnabled.Value;
            }
            
            try
            {
                var environment = EnvironmentSwitcherCLR.IdSdkCSharp.IdSdkGetEnvironment();
                isFedRampEnabled = environment == 1;
                _outputFileAppender.Append(string.Format("{0} - result='{1}'", "IdSdkGetEnvironment", environment));
            }
            catch (Exception ex)
            {
                isFedRampEnabled = false;
                _outputFileAppender.Append("IdSdkGetEnvironment - " + ex.Message + " - " + ex.StackTrace);
            }
            
            return isFedRampEnabled.Value;
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised by the setters of IsLoading and of the two colour codes, once for each dependent
        /// property name.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Holds the EnvUpdaterCommand created in the constructor; the public setter lets it be
        /// replaced.
        /// </summary>
        private ICommand _envUpdater;
        public ICommand UpdateEnvCommand
        {
            get => _envUpdater;
            set => _envUpdater = value;
        }
    }
}
