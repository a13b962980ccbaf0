using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace VelneNo.Demo.Common
{
    /// <summary>
    /// Static class containing functions that help to use monospace and/or Windows 7+ modern
    /// fonts.
    /// </summary>
    public static class FontsHelper
    {
        /// <summary>
        /// SystemInformation.FontSmoothingType reports 2 when ClearType is the active smoothing
        /// method.
        /// </summary>
        private const int FE_FONTSMOOTHINGCLEARTYPE = 2;

        private static readonly bool _isWindowsXPOrHigher;
        private static readonly Dictionary<string, bool> _fontAvailabilityCache;

        static FontsHelper()
        {
            _fontAvailabilityCache = new Dictionary<string, bool>(2);

            System.Version osVer = System.Environment.OSVersion.Version;
            int major = osVer.Major;
            int minor = osVer.Minor;

            // Version 5.0 gives false, 5.1 gives true, and 6.x or later gives true whatever the
            // minor number.
            _isWindowsXPOrHigher =
                (major == 5 && minor >= 1) || // Windows XP
                major > 5; // Vista or above
        }

        /// <summary>
        /// Set the control font to the modern Segoe UI if it is available.
        /// </summary>
        public static void SetModernFont(Control control)
        {
            using (Font menuFont = SystemFonts.MenuFont)
            {
                if (menuFont.FontFamily.Name == "Segoe UI")
                {
                    // The instance checked above is disposed when the using block ends, so a
                    // separate MenuFont instance is fetched for the control to keep.
                    control.Font = SystemFonts.MenuFont;
                }
            }
        }

        /// <summary>
        /// Sets the control font to a monospace font of the control's current font size.
        /// </summary>
        public static void SetMonospaceFont(Control control)
        {
            Font fnt = GetMonospaceFont(control.Font.Size);

            if (fnt != null)
            {
                control.Font = fnt;
            }
        }

        /// <summary>
        /// Gets the name of the monospace font family that will be used. This will be Consolas if
        /// ClearType (font smoothing) is enabled and it is available; otherwise will default to
        /// Courier New;
        /// </summary>
        public static string MonospaceFontName
        {
            get
            {
                // The smoothing setting is read on every access, but Consolas availability is
                // cached after the first lookup.
                if (_isWindowsXPOrHigher &&
                    SystemInformation.FontSmoothingType == FE_FONTSMOOTHINGCLEARTYPE &&
                    FontIsAvailable("Consolas"))
                {
                    return "Consolas";
                }

                return "Courier New";
            }
        }

        /// <summary>
        /// Gets a monospace font which (as in the property MonospaceFontName) will be Consolas
        /// if ClearType is enabled; otherwise will revert to Courier New. The font will use the
        /// specified size and be regular (not bold or italic).
        /// </summary>
        public static Font GetMonospaceFont(float size)
        {
            return GetMonospaceFont(size, FontStyle.Regular);
        }

        /// <summary>
        /// Gets a monospace font which (as in the property MonospaceFontName) will be Consolas
        /// if ClearType is enabled; otherwise will revert to Courier New. The font will use the
        /// specified size and style
        /// </summary>
        public static Font GetMonospaceFont(float size, FontStyle style)
        {
            // Every call creates a new Font, which the caller then owns.
            return new Font(MonospaceFontName, size, style);
        }

        private static bool FontIsAvailable(string fontName)
        {
            bool available;
            // Both found and missing results are cached, so the installed families are scanned at
            // most once per name.
            if (!_fontAvailabilityCache.TryGetValue(fontName, out available))
            {
                available = false;
                FontFamily[] families = FontFamily.Families;

                foreach (FontFamily fontFamily in families)
                {
                    // Names must match exactly, including case.
                    if (fontFamily.Name == fontName)
                    {
                        available = true;
                        break;
                    }
                }

                _fontAvailabilityCache[fontName] = available;
            }

            return available;
        }

        /// <summary>
        /// Changes the specified control's font to a variation on its current font and style.
        /// </summary>
        public static void AlterControlFontStyle(Control control, FontStyle newStyle)
        {
            // The new font keeps the current family and size and replaces only the style.
            control.Font = new Font(control.Font, newStyle);
        }
    }
}
