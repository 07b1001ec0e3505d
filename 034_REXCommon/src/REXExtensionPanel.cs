/*
 * WPF panel bound to a REX extension that exposes its application, context, product type and run
 * context, each falling back to null or None when no extension is set. SetControl either adds a
 * control at once or, in one-instance mode, keeps it and shows it here only while a main control
 * is Visible. Refresh adds or removes that control on each visibility change of the main control.
 * REXRoutedUICommand is a routed UI command with an extra settable Name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXExtensionPanel : Panel, IREXThisExtension
    {
        private Control ControlMainRef;
        private Control ControlRef;
        private REXExtension ExtensionRef;

        public REXExtensionPanel() { }

        public REXExtensionPanel(REXExtension Ext)
        {
            ExtensionRef = Ext;
        }

        [Browsable(false)]
        public REXExtension ThisExtension
        {
            get { return ExtensionRef; }
            set { ExtensionRef = value; }
        }

        [Browsable(false)]
        public REXApplication ThisApplication
        {
            get
            {
                if (ExtensionRef != null)
                {
                    return ExtensionRef.ThisApplication;
                }
                return null;
            }
        }

        [Browsable(false)]
        public REXContext ThisContext
        {
            get
            {
                if (ExtensionRef != null)
                {
                    return ExtensionRef.ThisApplication.Context2;
                }
                return null;
            }
        }

        public REXInterfaceType ThisProduct
        {
            get
            {
                if (ThisContext != null)
                {
                    return ThisContext.Product.Type;
                }
                return REXInterfaceType.None;
            }
        }

        public REXExtensionContext.REXStandardRunContext ThisRunContext
        {
            get
            {
                if (ThisExtension != null)
                {
                    return ThisExtension.ExtensionContext.Control.StandardRunContext;
                }
                return REXExtensionContext.REXStandardRunContext.None;
            }
        }

        /// <summary>
        /// With OneInstance true, the control is not added here. It first appears when the main
        /// control's visibility next changes and Refresh finds it Visible. In that mode controlMain
        /// must be non-null.
        /// </summary>
        public void SetControl(Control control, Control controlMain, bool OneInstance)
        {
            if (OneInstance)
            {
                ControlRef = control;
                ControlMainRef = controlMain;
                ControlMainRef.IsVisibleChanged += new DependencyPropertyChangedEventHandler(ControlMainRef_IsVisibleChanged);
            }
            else
            {
                this.Children.Add(control);
            }
        }

        private void ControlMainRef_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Refresh();
        }

        private void ControlMainRef_ParentChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void Refresh()
        {
            this.BeginInit();
            if (ControlMainRef != null && ControlRef != null)
            {
                // Visibility is tested rather than IsVisible. A main control that is Visible but
                // sits inside a hidden parent therefore still keeps ControlRef in this panel.
                if (ControlMainRef.Visibility == Visibility.Visible)
                {
                    // The Contains checks stop repeated events from adding the control twice or
                    // removing it when it is absent.
                    if (!this.Children.Contains(ControlRef))
                    {
                        this.Children.Add(ControlRef);
                    }
                }
                else
                {
                    if (this.Children.Contains(ControlRef))
                    {
                        // Only ControlRef is taken out; other children stay.
                        this.Children.Remove(ControlRef);
                    }
                }
            }

            this.EndInit();
        }
    }

    public class REXRoutedUICommand : RoutedUICommand
    {
        public string Name { get; set; }
    }
}
