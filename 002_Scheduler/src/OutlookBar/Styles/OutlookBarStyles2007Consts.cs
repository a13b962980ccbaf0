/*
 * Holds the Office2007 default values that the Outlook bar style classes read in their Reset
 * methods, such as the gradient colors for hot and active-hot groups. The members are public
 * static fields, not constants or readonly, so assigning one changes what later resets pick up.
 * Style objects that were already reset keep their values until they are reset again.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    public sealed class OutlookBarStyles2007Consts
    {    
        /// <summary>
        /// The private constructor prevents instances from being created; all members are static.
        /// </summary>
        private OutlookBarStyles2007Consts()
        {
        }

        public static int DefaultOutlookGroupSelectedFontSize = 12;
        public static FontStyle DefaultOutlookGroupSelectedFontStyle = FontStyle.Bold;
        public static Color DefaultOutlookEdgeColor = Color.White;
        public static Color DefaultOutlookBorderColor = Color.FromArgb(101, 147, 207);
        /// <summary>
        /// SystemColors values follow the system color settings rather than a fixed ARGB value.
        /// </summary>
        public static Color DefaultOutbarSectionColor = SystemColors.Window;
        public static Color DefaultOutbarGroupColor = SystemColors.Window;
        public static Color DefaultOutlookGroupBorderColor = Color.FromArgb(141, 174, 217);
        public static Color DefaultOutlookGroupStartBackColor = Color.FromArgb(173, 209, 255);
        public static Color DefaultOutlookGroupEndBackColor = Color.FromArgb(197, 221, 255);
        /// <summary>
        /// Each Start/End pair gives the two ends of a gradient; the hot and active-hot pairs are
        /// passed to the LinearGradientBrush built in those styles' Reset methods.
        /// </summary>
        public static Color DefaultOutlookGroupActiveStartBackColor = Color.FromArgb(240, 158, 34);
        public static Color DefaultOutlookGroupActiveEndBackColor = Color.FromArgb(247, 209, 114);
        public static Color DefaultOutlookGroupHotStartBackColor = Color.FromArgb(255, 215, 103);
        public static Color DefaultOutlookGroupHotEndBackColor = Color.FromArgb(255, 233, 168);
        public static Color DefaultOutlookGroupActiveHotStartBackColor = Color.FromArgb(251, 140, 60);
        public static Color DefaultOutlookGroupActiveHotEndBackColor = Color.FromArgb(255, 172, 67);
        public static Color DefaultOutlookGroupForeColor = Color.FromArgb(32, 77, 137);
        public static Color DefaultOutlookGroupSelectedForeColor = Color.FromArgb(21, 66, 139);
        public static Color DefaultOutlookGroupActiveForeColor = SystemColors.ControlText;
        public static Color DefaultOutlookSplitterBorderColor = Color.FromArgb(141, 174, 217);
        public static Color DefaultOutlookSplitterStartColor = Color.FromArgb(227, 239, 255);
        public static Color DefaultOutlookSplitterEndColor = Color.FromArgb(182, 214, 255);
        public static Color DefaultOutlookSectionBackColor = Color.FromArgb(226, 238, 255);
        public static Color DefaultOutlookSectionBorderColor = Color.FromArgb(101, 147, 207);
        public static Color DefaultOutlookSectionForeColor = Color.FromArgb(21, 66, 139);
        public static Color DefaultOutlookSectionStartBackColor = Color.FromArgb(173, 209, 255);
        public static Color DefaultOutlookSectionEndBackColor = Color.FromArgb(197, 221, 255);
    }
}
