/*
 * After the normal-section reset, gives a hot outlook bar section a vertical gradient brush whose
 * colors follow the Office look, inside one begin/end update pair.
 */
using System.Drawing;
using VelneNo.Scheduler.Common;

// outlook bar section styles classes
namespace VelneNo.Scheduler.OutlookBar.Styles
{
    public class OutlookBarSectionHotStyle : OutlookBarSectionNormalStyle
    {
        #region Reset methods

        public override void Reset()
        {
            BeginUpdate();

            try
            {
                // Runs first so the brush below overwrites its defaults; a look other than
                // Office2007 or Office2010 matches no case and keeps them.
                base.Reset();

                // reset
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        // Built over a 1x1 rectangle; the vertical mode is also set on the style
                        // on the next line.
                        BrushStyle.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, 1, 1),
                            OutlookBarStyles2007Consts.DefaultOutlookSectionStartBackColor, OutlookBarStyles2007Consts.DefaultOutlookSectionEndBackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        break;
                    case ControlViewLook.Office2010:
                        BrushStyle.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, 1, 1),
                            OutlookBarStyles2010Consts.DefaultOutlookSectionStartBackColor, OutlookBarStyles2010Consts.DefaultOutlookSectionEndBackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        break;
                }
            }
            finally
            {
                // Runs even if a step throws, keeping the pair with BeginUpdate.
                EndUpdate();
            }
        }
        #endregion
    }
}
