/*
 * Resets the splitter's view style to the base defaults, then applies the chosen look. Both Office
 * looks fill with a vertical two-color gradient and set a border color. Office2007 draws only the
 * top border and turns on a pen in an edge color, while Office2010 borders every side and leaves
 * the pen as the base reset set it. Other looks keep the base defaults.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    using VelneNo.Scheduler.Common.Styles;

    public class OutlookBarSplitterViewStyle : ViewStyle
    {
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();

                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        // The brush is built on a fixed 1x1 rectangle, and GradientMode is set
                        // separately on BrushStyle; a new brush object is created every time Reset
                        // runs.
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
                            OutlookBarStyles2007Consts.DefaultOutlookSplitterStartColor,
                            OutlookBarStyles2007Consts.DefaultOutlookSplitterEndColor,
                            LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Vertical;
                        BorderStyle.BorderColor = OutlookBarStyles2007Consts.DefaultOutlookSplitterBorderColor;
                        BorderStyle.BorderSide = Border3DSide.Top;
                        PenStyle.Pen.Color = OutlookBarStyles2007Consts.DefaultOutlookEdgeColor;
                        PenStyle.Active = true;
                        break;
                    case Common.ControlViewLook.Office2010:
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
                            OutlookBarStyles2010Consts.DefaultOutlookSplitterStartColor,
                            OutlookBarStyles2010Consts.DefaultOutlookSplitterEndColor,
                            LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Vertical;

                        BorderStyle.BorderColor = OutlookBarStyles2010Consts.DefaultOutlookSplitterBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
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
