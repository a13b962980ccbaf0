/*
 * Resets the header style to a vertical two-color gradient with a border on all four sides, taking
 * its colors from the 2007 or 2010 constants by Look. Base values are restored first, inside a
 * BeginUpdate/EndUpdate pair closed in a finally block.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the header item style class.
    /// </summary>
    public class HeaderStyle : ItemStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets the header style properties.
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
                        // The brush is built over a unit rectangle from the start and end header
                        // colors. GradientMode is then also set to Vertical to agree with the
                        // brush's own mode.
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), 
                            EventStyles2007Consts.DefaultHeaderStartBackColor, 
                            EventStyles2007Consts.DefaultHeaderEndBackColor, LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Vertical;
                        // Only the Office2007 look adds the gloss effect. The default branch
                        // leaves Effect as base.Reset set it.
                        BrushStyle.Effect = BrushEffect.Gloss;
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultHeaderBorderColor;
                        // All selects every side, so the header is boxed on every edge.
                        BorderStyle.BorderSide = Border3DSide.All;
                        break;

                    // Every Look except Office2007 falls here.
                    default:
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
                            EventStyles2010Consts.DefaultHeaderStartBackColor,
                            EventStyles2010Consts.DefaultHeaderEndBackColor, LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Vertical;
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultHeaderBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
                        break;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion
    }
}
