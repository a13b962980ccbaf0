using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    /// <summary>
    /// Represents the style for a group button in the OutlookBar control. 
    /// </summary>
    public class OutlookBarGroupNormalStyle : ItemStyle
    {
        /// <summary>
        /// base.Reset runs first so the look-specific values below override it; looks other than
        /// 2007 and 2010 keep base values.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        // LinearGradientBrush rejects an empty rectangle, so 1x1 only satisfies
                        // the constructor; the vertical direction is also kept in GradientMode.
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                OutlookBarStyles2007Consts.DefaultOutlookGroupStartBackColor,
                                OutlookBarStyles2007Consts.DefaultOutlookGroupEndBackColor,
                                LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Vertical;
                        BorderStyle.BorderSide = Border3DSide.All;
                        BorderStyle.BorderColor = OutlookBarStyles2007Consts.DefaultOutlookGroupBorderColor;
                        ColorStyle.Color = OutlookBarStyles2007Consts.DefaultOutlookGroupForeColor;
                        break;

                    // Office2010 sets no border, so border values come from base.Reset.
                    case ControlViewLook.Office2010:
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                OutlookBarStyles2010Consts.DefaultOutlookGroupStartBackColor,
                                OutlookBarStyles2010Consts.DefaultOutlookGroupEndBackColor,
                                LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Vertical;
                        ColorStyle.Color = OutlookBarStyles2010Consts.DefaultOutlookGroupForeColor;
                        break;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
