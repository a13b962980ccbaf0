/*
 * Resets a hot Outlook bar group style. After the normal-group reset it swaps in a vertical
 * gradient built from the look's hot colors. Under Office2010 it also switches on a border drawn
 * on all sides in the hot border color.
 */
using VelneNo.Scheduler.Common.Styles;
using System.Drawing.Drawing2D;
using System.Drawing;
using VelneNo.Scheduler.Common;
using System.Windows.Forms;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    public class OutlookBarGroupHotStyle : OutlookBarGroupNormalStyle
    {
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                // Any other Look value leaves the result of the normal-group reset untouched.
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                OutlookBarStyles2007Consts.DefaultOutlookGroupHotStartBackColor,
                                OutlookBarStyles2007Consts.DefaultOutlookGroupHotEndBackColor,
                                LinearGradientMode.Vertical);
                        break;

                    case ControlViewLook.Office2010:
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                OutlookBarStyles2010Consts.DefaultOutlookGroupHotStartBackColor,
                                OutlookBarStyles2010Consts.DefaultOutlookGroupHotEndBackColor,
                                LinearGradientMode.Vertical);
                        // The Office2007 branch changes only the brush, so its border settings
                        // come from the base reset.
                        BorderStyle.Active = true;
                        BorderStyle.BorderSide = Border3DSide.All;
                        BorderStyle.BorderColor = OutlookBarStyles2010Consts.DefaultOutlookGroupHotBorderColor;
                        break;
                }
            }
            finally
            {
                // EndUpdate sits in finally, so an exception during the reset still closes the
                // batch opened by BeginUpdate.
                EndUpdate();
            }
        }
    }
}
