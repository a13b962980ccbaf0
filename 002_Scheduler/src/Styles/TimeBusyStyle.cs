/*
 * Resets the busy-time style on top of the TimeKindStyle defaults. Office2007 gets a solid back
 * color, while other looks get a vertical gradient brush. In both cases the pen color is cleared.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the time busy style class.
    /// </summary>
    public class TimeBusyStyle : TimeKindStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets the time busy style properties.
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
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultTimeBusyBackColor;
                        // Mutates the existing pen's color instead of assigning a new Pen, so the
                        // Pen setter is not involved. This relies on base.Reset leaving
                        // PenStyle.Pen non-null. Color.Empty has all ARGB parts zero, so lines
                        // drawn with it are fully transparent.
                        PenStyle.Pen.Color = Color.Empty;
                        break;

                    default:
                        // A gradient over a unit rectangle replaces the solid fill for every
                        // non-2007 look.
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), 
                            EventStyles2010Consts.DefaultTimeBusyStartBackColor,
                            EventStyles2010Consts.DefaultTimeBusyEndBackColor, LinearGradientMode.Vertical);
                        PenStyle.Pen.Color = Color.Empty;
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
