using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using Autodesk.REX.Framework;

namespace REX.UI.WPF
{
    public partial class AboutWindow : Window, IREXAboutDialog
    {
        // Resources
        REXUIResources _resources;

        #region Constructors 
        public AboutWindow()
            : base()
        {
            // The named elements such as labelCopyright exist only after InitializeComponent, so
            // it must run before any label is set.
            InitializeComponent();

            this.SnapsToDevicePixels = true;

            // Initialize resources used
            _resources = new REXUIResources();

            // Correct licensee info...
            this.labelCopyright.Content = _resources.GetText("REXCopyrightInfo");
        }
        #endregion 


        #region		IREXAboutDialog Members 

        /// <summary>
        /// The brush is set on the grid and the picture on a separate image element, so a call with
        /// a missing path does not clear an image loaded by an earlier call.
        /// </summary>
        public void SetBackground(String FileName)
        {
            // Default
            gridBackground.Background = System.Windows.Media.Brushes.Black;  

            // A null, empty or missing path leaves only the black grid background. The Uri
            // constructor needs an absolute path, so the file name is made absolute first.
            if (FileName != null && FileName != "" && File.Exists(FileName))
            {
                Uri img = new Uri(Path.GetFullPath(FileName));
                imageBackground.Source = new BitmapImage(img);
            }
        }
        public void SetCopyrightYear(String Year)
        {
            labelCopyright.Content = labelCopyright.Content.ToString().Replace("2008", Year);
        }

        public void SetProduct(String Name)
        {
            this.labelProduct.Content = Name;
        }

        /// <summary>
        /// Overwrites the resource text set in the constructor, which also removes the "2008" that
        /// SetCopyrightYear looks for.
        /// </summary>
        public void SetCopyright(String Copyright)
        {
            this.labelCopyright.Content = Copyright;
        }
        public void SetDescription(String Description)
        {
            this.labelInformation.Content = Description;
        }

        public void SetCaption(String Caption)
        {
            Title = Caption;
        }

        /// <summary>
        /// The requested position is ignored, so placement comes from the window's own settings.
        /// </summary>
        public void SetStartPosition(EDialogStartPosition position)
        {
            // Do nothing
        }

        #endregion 


        #region		IREXSystemControls 

        public object GetIcon()
        {
            return this.Icon;
        }

        public bool GetVisible()
        {
            return IsVisible;
        }

        public void SetVisible(bool visible)
        {
            if (visible)
                Visibility = Visibility.Visible;
            else
                Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The as cast yields null for any object that is not an ImageSource, which clears the
        /// icon.
        /// </summary>
        public void SetIcon(object icon)
        {
            Icon = icon as ImageSource;
        }

        /// <summary>
        /// Without a parent the window is shown unowned.
        /// </summary>
        public void Show(object parent)
        {
            /// Set the current window as the window behind the dialog
            if (parent != null)
                WPFCommon.SetOwner(parent, this);

            // Display the window... this call doesn't suspend execution
            Show();
        }

        public void ShowDialog(object parent)
        {
            // Set the current window as the window behind the dialog
            if (parent != null)
                WPFCommon.SetOwner(parent, this);

            // Display the window... this call suspends execution until the window is closed
            ShowDialog();
        }

        #endregion 


        #region		IREXSystemControls.IREXSystemControls 

        /// <summary>
        /// Inside the class a parameterless ShowDialog call resolves to Window.ShowDialog, so this
        /// member neither sets an owner nor calls itself.
        /// </summary>
        void IREXSystemControls.ShowDialog()
        {
            ShowDialog();
        }

        void IREXSystemControls.Show()
        {
            Show();
        }

        #endregion 


        #region		IREXSystemControls 

        void IREXSystemControls.Hide()
        {
            this.Hide();
        }

        void IREXSystemControls.Close()
        {
            this.Close();
        }

        #endregion 
    }


    public partial class AboutHTMLWindow : Window , IREXAboutHTMLDialog
    {
        public AboutHTMLWindow()
            : base()
        {
            InitializeComponent();

            this.SnapsToDevicePixels = true;
        }

        #region		Implementation of IREXAboutHTMLDialog 
        /// <summary>
        /// Null until SetReplacementDictionary is called; it decides which branch SetHTML takes.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> dictionary;

        public void SetCaption(string caption)
        {
            this.Title = caption;
        }

        /// <summary>
        /// Without a dictionary the file is opened directly. With one, the text is read, each key
        /// is replaced everywhere in the dictionary's enumeration order, and the result is written
        /// out and shown. Because of that order, a value that contains another key is replaced
        /// again only if that key comes later.
        /// </summary>
        public void SetHTML(string fileName)
        {
            if (dictionary == null)
                webBrowser.Navigate("file://" + fileName);
            else
            {
                string input = System.IO.File.ReadAllText(fileName);
                foreach (string key in dictionary.Keys)
                {
                    input = input.Replace(key, dictionary[key]);
                }

                // The output name is fixed inside the temp folder, so each call overwrites the
                // page written by the previous one.
                string path = System.IO.Path.GetTempPath() + "about.html";
                System.IO.File.WriteAllText(path, input);
                webBrowser.Navigate("file://" + path);
            }
        }

        /// <summary>
        /// Stored by reference and read only inside SetHTML, so it must be set before SetHTML to
        /// take effect.
        /// </summary>
        public void SetReplacementDictionary(System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            this.dictionary = dictionary;
        }

        public void SetStartPosition(EDialogStartPosition position)
        {
            // Do nothing
        }
        #endregion 


        #region		IREXSystemControls 

        public object GetIcon()
        {
            return this.Icon;
        }

        public bool GetVisible()
        {
            return IsVisible;
        }

        public void SetVisible(bool visible)
        {
            if (visible)
                Visibility = Visibility.Visible;
            else
                Visibility = Visibility.Hidden;
        }

        public void SetIcon(object icon)
        {
            Icon = icon as ImageSource;
        }

        public void Show(object parent)
        {
            /// Set the current window as the window behind the dialog
            if (parent != null)
                WPFCommon.SetOwner(parent, this);

            // Display the window... this call doesn't suspend execution
            Show();
        }

        public void ShowDialog(object parent)
        {
            // Set the current window as the window behind the dialog
            if (parent != null)
                WPFCommon.SetOwner(parent, this);

            // Display the window... this call suspends execution until the window is closed
            ShowDialog();
        }

        #endregion 


        #region		IREXSystemControls.IREXSystemControls 

        void IREXSystemControls.ShowDialog()
        {
            ShowDialog();
        }

        void IREXSystemControls.Show()
        {
            Show();
        }

        #endregion 


        #region		IREXSystemControls 

        void IREXSystemControls.Hide()
        {
            this.Hide();
        }

        void IREXSystemControls.Close()
        {
            this.Close();
        }

        #endregion 
    }
}
