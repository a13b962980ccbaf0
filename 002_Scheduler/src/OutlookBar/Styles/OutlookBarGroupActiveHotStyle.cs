/*
 * Resets an active-hot Outlook bar group style. It first applies the base active-group reset, then
 * replaces the background with a vertical gradient between the look's active-hot start and end
 * colors and sets the fore color.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    public class OutlookBarGroupActiveHotStyle : OutlookBarGroupActiveStyle
    {
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();

                // Looks other than Office2007 and Office2010 keep whatever the base reset
                // produced.
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                OutlookBarStyles2007Consts.DefaultOutlookGroupActiveHotStartBackColor,
                                OutlookBarStyles2007Consts.DefaultOutlookGroupActiveHotEndBackColor,
                                LinearGradientMode.Vertical);
                        ColorStyle.Color = OutlookBarStyles2007Consts.DefaultOutlookGroupActiveForeColor;
                        break;

                    case Common.ControlViewLook.Office2010:
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                OutlookBarStyles2010Consts.DefaultOutlookGroupActiveHotStartBackColor,
                                OutlookBarStyles2010Consts.DefaultOutlookGroupActiveHotEndBackColor,
                                LinearGradientMode.Vertical);
                        // Only the Office2010 branch sets a border color; under Office2007 the
                        // border stays as the base reset left it.
                        BorderStyle.BorderColor = OutlookBarStyles2010Consts.DefaultOutlookGroupActiveHotBorderColor;
                        ColorStyle.Color = OutlookBarStyles2010Consts.DefaultOutlookGroupActiveForeColor;
                        break;  
                }
            }
            finally
            {
                // This runs even if a step above throws, so the update batch opened by BeginUpdate
                // is always closed.
                EndUpdate();
            }
        }
    }
}
