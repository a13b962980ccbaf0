using System.Drawing;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    /// <summary>
    /// Default values for the Office2010 look; the private constructor keeps the class from being
    /// instantiated.
    /// </summary>
    public sealed class OutlookBarStyles2010Consts
    {    
        private OutlookBarStyles2010Consts()
        {
        }

        public static FontStyle DefaultActiveFontStyle = FontStyle.Bold;
        /// <summary>
        /// Points, as in the 2007 constants.
        /// </summary>
        public static int DefaultOutlookGroupSelectedFontSize = 12;
        public static FontStyle DefaultOutlookGroupSelectedFontStyle = FontStyle.Bold;
        /// <summary>
        /// Also used as the solid background of the group view style for Office2010.
        /// </summary>
        public static Color DefaultOutlookBackColor = Color.FromArgb(232, 236, 240);
        public static Color DefaultOutlookBorderColor = Color.FromArgb(165, 172, 181);
        public static Color DefaultOutbarSectionColor = Color.White;
        public static Color DefaultOutbarGroupColor = Color.FromArgb(232, 236, 240);
        /// <summary>
        /// The group gradient runs vertically from this lighter start to the darker end colour.
        /// </summary>
        public static Color DefaultOutlookGroupStartBackColor = Color.FromArgb(250, 251, 252);
        public static Color DefaultOutlookGroupEndBackColor = Color.FromArgb(226, 231, 237);
        public static Color DefaultOutlookGroupActiveBorderColor = Color.FromArgb(141, 174, 217);
        public static Color DefaultOutlookGroupActiveStartBackColor = Color.FromArgb(219, 230, 245);
        public static Color DefaultOutlookGroupActiveEndBackColor = Color.FromArgb(184, 204, 231);
        public static Color DefaultOutlookGroupHotBorderColor = Color.FromArgb(165, 191, 225);
        public static Color DefaultOutlookGroupHotStartBackColor = Color.FromArgb(237, 242, 250);
        public static Color DefaultOutlookGroupHotEndBackColor = Color.FromArgb(214, 226, 242);
        public static Color DefaultOutlookGroupActiveHotBorderColor = Color.FromArgb(101, 147, 207);
        public static Color DefaultOutlookGroupActiveHotStartBackColor = Color.FromArgb(199, 216, 236);
        public static Color DefaultOutlookGroupActiveHotEndBackColor = Color.FromArgb(160, 190, 228);
        /// <summary>
        /// Group, selected group, active group and section text all share (59, 59, 59).
        /// </summary>
        public static Color DefaultOutlookGroupForeColor = Color.FromArgb(59, 59, 59);
        public static Color DefaultOutlookGroupSelectedForeColor = Color.FromArgb(59, 59, 59);
        public static Color DefaultOutlookGroupActiveForeColor = Color.FromArgb(59, 59, 59);
        public static Color DefaultOutlookSplitterBorderColor = Color.FromArgb(197, 203, 211);
        public static Color DefaultOutlookSplitterStartColor = Color.FromArgb(241, 243, 246);
        public static Color DefaultOutlookSplitterEndColor = Color.FromArgb(221, 226, 232);
        /// <summary>
        /// Same colour as DefaultOutlookBackColor and DefaultOutbarGroupColor.
        /// </summary>
        public static Color DefaultOutlookSectionBackColor = Color.FromArgb(232, 236, 240);
        public static Color DefaultOutlookSectionBorderColor = Color.FromArgb(197, 203, 211);
        public static Color DefaultOutlookSectionForeColor = Color.FromArgb(59, 59, 59);
        /// <summary>
        /// Used by the hot section gradient, top to bottom.
        /// </summary>
        public static Color DefaultOutlookSectionStartBackColor = Color.FromArgb(245, 247, 250);
        public static Color DefaultOutlookSectionEndBackColor = Color.FromArgb(221, 227, 234);
    }
}
