using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Common.Styles
{
    /// <summary>
    /// Provides the styles constants.
    /// </summary>
    public sealed class StylesConsts
    {
        #region Constructors

        /// <summary>
        /// Private so the class is never instantiated; it only holds static defaults. The fields
        /// are static but not readonly, so assigning one at run time changes the value that later
        /// Reset and ShouldSerialize calls restore and compare against. The highlight start color
        /// is white at alpha 0, fully transparent. The end color is white at alpha 80 of 255, about
        /// 31 percent opaque.
        /// </summary>
        private StylesConsts()
        {
        }

        #endregion
        #region Default values

        /// <summary>
        /// Default border corner.
        /// </summary>
        public static Int32 DefaultBorderCorner = 4;

        /// <summary>
        /// Default shadow transparency value.
        /// </summary>
        public static Int32 DefaultShadowTransparency = 50;

        /// <summary>
        /// Default font name.
        /// </summary>
        public static String DefaultFontName = "Arial";

        /// <summary>
        /// Default font size.
        /// </summary>
        public static Int32 DefaultFontSize = 8;

        /// <summary>
        /// Default font style.
        /// </summary>
        public static FontStyle DefaultFontStyle = FontStyle.Regular;

        /// <summary>
        /// Default content alignment.
        /// </summary>
        public static ContentAlignment DefaultAlignment = ContentAlignment.MiddleLeft;

        /// <summary>
        /// Default border side.
        /// </summary>
        public static Border3DSide DefaultBorderSide = default(Border3DSide);

        /// <summary>
        /// Default border shape.
        /// </summary>
        public static BorderShape DefaultBorderShape = BorderShape.Rectangle;

        /// <summary>
        /// Default border width.
        /// </summary>
        public static Int32 DefaultBorderWidth = 1;

        /// <summary>
        /// Default background colors.
        /// </summary>
        public static Color DefaultBackColor = SystemColors.Window;

        /// <summary>
        /// Default foreground color.
        /// </summary>
        public static Color DefaultForeColor = SystemColors.ControlText;

        /// <summary>
        /// Default pen color.
        /// </summary>
        public static Color DefaultPenColor = SystemColors.Control;

        /// <summary>
        /// Default border color.
        /// </summary>
        public static Color DefaultBorderColor = SystemColors.ControlText;

        /// <summary>
        /// Default shadow color.
        /// </summary>
        public static Color DefaultShadowColor = SystemColors.ControlDarkDark;

        /// <summary>
        /// Default highlight start color.
        /// </summary>
        public static Color DefaultHighlightStartColor = Color.FromArgb(0, Color.White);

        /// <summary>
        /// Default highlight end color.
        /// </summary>
        public static Color DefaultHighlightEndColor = Color.FromArgb(80, Color.White);

        #endregion
    }
}
