using System;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Autodesk.Internal.InfoCenter;
using Autodesk.Private.InfoCenter;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using Autodesk.RaaS.RevitAddin.Properties;

namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// This class exists to shuffle between different ribbon menu item states
    /// and to control the animation of the info-center-globe icon.
    /// </summary>
    internal class RevitRibbonUIUtils
    {
        /// <summary>
        /// Created only by registerEvensForRevitRibbonUI. Before that, the show and hide methods
        /// throw, and the update methods cannot work.
        /// </summary>
        private static CustomMenuItem _renderProgress;

        /// <summary>
        /// Set a harbor menu item visible, assuming that native
        /// Revit sets f to being invisible (which is the default).
        /// </summary>
        internal static void makeRenderProgressVisible()
        {
            if (null == _renderProgress)
            {
                throw new InvalidOperationException("Cannot make the render progress visible before it is initialized.");
            }
            _renderProgress.makeItemVisible();
        }

        /// <summary>
        /// Make the RenderProgress harbor RibbonItem invisible if it's visible.
        /// </summary>
        internal static void makeRenderProgressInvisible()
        {
            if (null == _renderProgress)
            {
                throw new InvalidOperationException("Cannot make the render progress invisible before it is initialized.");
            }
            _renderProgress.makeItemInvisible();
        }

        /// <summary>
        /// Generic static function for showing and configuring call-backs for web-services
        /// balloons.
        /// </summary>
        /// <param name="message"></param>
        internal static void showBalloon(
            string Id, // typically a Bitmap.
            string title,    // title of the balloon
            string message,  // the message in the body of the notification
            string action,   // the action to take when the body is cliked
            BalloonFunctionClickedEventHandler balloonFunctionClickedEventHandler) // The handler.
        {
            // Balloons need the info-center palette manager. Without it this throws rather than
            // silently dropping the message.
            PaletteMgr pm = ComponentManager.InfoCenterPaletteManager;
            if (null == pm)
            {
                throw new InvalidOperationException(
                    "Cannot show balloon with the invalid Palette manager.");
            }
            pm.ShowBalloon(
                    Id, // identifierer against bitmap
                    "All",
                    title,
                    message,
                    action,
                    balloonFunctionClickedEventHandler);
        }

        internal static void defaultBalloonFunctionsHandler(
            object sender, 
            BalloonFunctionClickedEventArgs e)
        {
            AdWebServicesBase adws = AdWebServicesBase.GetInstance();
            // Clicking the balloon opens the gallery only with a current sign-in. Otherwise the
            // click does nothing.
            if (!adws.IsLoggedIn() || adws.IsLoginExpired())
            {
                return;
            }
            else 
            {
                RenderServiceEntry.Go2MyGallery();
            }
        }
        /// <summary>
        /// This function shows our customized "Render Complete!" balloon
        /// notification.
        /// </summary>
        /// <param name="message">The deisred notification</param>
        internal static void showBalloon(string message)
        {
            PaletteMgr pm = ComponentManager.InfoCenterPaletteManager;
            if (null == pm)
            {
                throw new InvalidOperationException(
                    "Cannot show balloon with the invalid Palette manager.");
            }
            // Uses the fixed id "Render Complete" and the gallery click handler.
            pm.ShowBalloon(
                    "Render Complete", // identifierer against bitmap
                    "All",
                    Resources.STR_RENDER_COMPLETE,  // title
                    message,  // message for body
                    Resources.STR_VIEW_IMAGES_NOW,   // action for body
                    defaultBalloonFunctionsHandler);
        }

        /// <summary>
        /// Start the rendering-in-progress animation.
        /// </summary>
        internal static void startRenderInProgressAnimation()
        {
            // Requires the info-center toolbar. Call this only when registration found it.
            InfoToolbar infoToolbar = ComponentManager.InfoCenterToolBar;
            WebServicesLoginButton weblogin = infoToolbar.WebServicesLoginButton;
            weblogin.StartAnimation(WebServicesAnimationType.Continuous);
        }

        /// <summary>
        /// Stop the rendering-in-progress animation.
        /// </summary>
        internal static void stopRenderInProgressAnimation()
        {
            InfoToolbar infoToolbar = ComponentManager.InfoCenterToolBar;
            WebServicesLoginButton weblogin = infoToolbar.WebServicesLoginButton;
            weblogin.StopAnimation(WebServicesAnimationType.Continuous);
        }


        internal static void registerEvensForRevitRibbonUI(UIControlledApplication application)
        {
            // Get the WebLoginButton
            InfoToolbar infoToolbar = ComponentManager.InfoCenterToolBar;
            // Without the toolbar nothing is registered and _renderProgress stays null, so later
            // progress calls throw.
            if (null == infoToolbar)
            {
                return;
            }
            WebServicesLoginButton webLoginBtn = infoToolbar.WebServicesLoginButton;
            // The progress item is added when the drop-down opens, not here, so its visible flag
            // is checked each time.
            webLoginBtn.DropDownOpened += WebServicesLoginButton_DropDownOpened;

            // Add the RenderProgress item into the harbor folder
            _renderProgress = new CustomMenuItem();
            _renderProgress.Text = Resources.STR_BUTTON_RENDERPROGRESS;
            // The ribbon needs a WPF BitmapSource, so the icon resource is converted from a GDI
            // bitmap.
            _renderProgress.Image = Imaging.CreateBitmapSourceFromHBitmap(
                Resources.renderOnline_16.ToBitmap().GetHbitmap(),
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
            // updateProgress2Uploading and viewCompleteRenderings cast this back to
            // CustomCommandHandler, so it must stay that type.
            _renderProgress.CommandHandler = new CustomCommandHandler();
        }

        internal static void WebServicesLoginButton_DropDownOpened(object sender, EventArgs e)
        {
            WebServicesLoginButton weblogin = sender as WebServicesLoginButton;
            if (null == weblogin)
            {
                return;
            }
            // Adds a separator and the item only while the item is flagged visible.
            if ((null != _renderProgress) && (_renderProgress.getVisibleStatus()))
            {
                RibbonSeparator sepr = new RibbonSeparator();
                weblogin.Items.Add(sepr);
                weblogin.Items.Add(_renderProgress);
            }
        }

        internal static void updateProgress2Uploading(bool isUploading)
        {
            if (isUploading)
            {                
                // In uploading mode, clicking the item shows the upload dialog instead of opening
                // the gallery.
                _renderProgress.Text = Resources.STR_UPLOADING;
                CustomCommandHandler ctrlComandHandler = _renderProgress.CommandHandler as CustomCommandHandler;
                ctrlComandHandler.UploadingProcess = true;
            }
            else
            {
                // Restore the render progress text
                _renderProgress.Text = Resources.STR_BUTTON_RENDERPROGRESS;
                CustomCommandHandler ctrlComandHandler = _renderProgress.CommandHandler as CustomCommandHandler;
                ctrlComandHandler.UploadingProcess = false;
            }
        }

        internal static void viewCompleteRenderings()
        {
            // The completed state keeps the gallery action and only changes the label.
            _renderProgress.Text = Resources.STR_VIEW_COMPLETED_RENDERINGS;
            CustomCommandHandler ctrlComandHandler = _renderProgress.CommandHandler as CustomCommandHandler;
            ctrlComandHandler.UploadingProcess = false;
        }
    }
}
