/*
 * Adapts a ribbon command to WPF's ICommand: it always reports itself as executable and passes
 * execution on to a CustomRibbonItemHandler it creates, but only when invoked with a
 * CustomRibbonButton as the parameter.
 */
using System;
using System.Windows.Input;
using Autodesk.Windows;
using UIFramework;

namespace Autodesk.RaaS.RevitAddin
{
    internal class ControlledCommandHandler : ICommand
    {
        private CommandType m_commandType;
        private CustomRibbonItemHandler m_proxyHandler;

        public ControlledCommandHandler(CommandType ct)
        {
            m_commandType = ct;
            m_proxyHandler = new CustomRibbonItemHandler();
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Subscriptions are dropped, so no handler is ever notified and CanExecute stays true
        /// regardless.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public void Execute(object parameter)
        {
            CustomRibbonButton button = (parameter as CustomRibbonButton);
            // Any other parameter, including null, is silently ignored.
            if (null != button)
            {
                m_proxyHandler.Execute(parameter);
            }
        }
        #endregion
    }
}
