/*
 * Loads the assembly's embedded bitmaps and texts by key, using the names listed in Keys. Bitmaps
 * can be returned as objects or as GDI handles for native image lists; REXErrorsEngine registers
 * the four level bitmaps as handles. A static shared instance is available through NewResources,
 * and direct construction is also allowed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace REX.UI
{
    public class REXUIResources
    {
        /// <summary>
        /// Each constant is an entry name in the Texts or Images resources; a wrong name makes the
        /// lookups return null or an empty string.
        /// </summary>
        public class Keys
        {
            // Dialogs
            public const string TextErrorFileFilter = "REXErrorFileFilter";
            public const string TextMessagesList = "REXMessagesList";
            public const string TextErrors = "REXErrors";
            public const string TextWarnings = "REXWarnings";
            public const string TextMessages = "REXMessages";
            public const string TextClose = "REXClose";
            public const string TextCopyrightInfo = "REXCopyrightInfo";
            public const string TextBreakDot = "REXBreakDot";

            // Bitmaps
            public const string BitmapError = "ERR_Error";
            public const string BitmapCritical = "ERR_Critical";
            public const string BitmapInfo = "ERR_Info";
            public const string BitmapWarning = "ERR_Warning";
            public const string BitmapSaveAs = "TOOLBAR_save_as";
        }

        /// <summary>
        /// Shared instance, created on the first NewResources call and reused afterwards.
        /// </summary>
        private static REXUIResources _resources;

        public REXUIResources()
        {

        }

        public static REXUIResources NewResources()
        {
            if (_resources == null)
                _resources = new REXUIResources();

            return _resources;
        }

        /// <summary>
        /// Creates a new GDI bitmap handle on each call, with magenta as the background colour;
        /// returns IntPtr.Zero when the key finds no bitmap.
        /// </summary>
        public IntPtr GetBitmapIntPtr(string key)
        {
            var bitmap = GetBitmap(key);

            if (bitmap != null)
                return bitmap.GetHbitmap(Color.Magenta);
            else
                return IntPtr.Zero;
        }

        public Bitmap GetBitmap(string key)
        {
            // A new ResourceManager is built on every call, over the executing assembly's Images
            // resources.
            ResourceManager rmanager = new ResourceManager("REX.UI.Resources.Other.Images", Assembly.GetExecutingAssembly());

            // Returns null when the key is missing or the object is not a Bitmap.
            return rmanager.GetObject(key) as Bitmap;
        }

        public string GetText(string key)
        {
            // Reads from the executing assembly's Texts resources; a missing key yields an empty
            // string.
            ResourceManager rmanager = new ResourceManager("REX.UI.Resources.Strings.Texts", Assembly.GetExecutingAssembly());
            object obj = rmanager.GetObject(key);

            if (obj != null)
                return obj.ToString();

            return "";
        }
    }
}
