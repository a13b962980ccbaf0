/*
 * Resets the active hot scheduler button style. After the SchedButtonStyle defaults are restored,
 * only the brush is replaced, with a vertical gradient whose two colors come from the Office2007
 * or 2010 constants by Look.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the scheduler button active hot style class.
    /// </summary>
    public class SchedButtonActiveHotStyle : SchedButtonStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets all of the scheduler button style properties.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            // EndUpdate sits in finally so it always follows BeginUpdate, even if base.Reset or
            // the brush setter throws.
            try
            {
                base.Reset();
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        // Built over a unit rectangle; other properties keep what base.Reset
                        // assigned.
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), 
                            EventStyles2007Consts.DefaultSchedButtonActiveHotStartBackColor, 
                            EventStyles2007Consts.DefaultSchedButtonActiveHotEndBackColor, 
                            LinearGradientMode.Vertical);
                        break;

                    // This covers any Look other than Office2007.
                    default:
                        BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
                            EventStyles2010Consts.DefaultSchedButtonActiveHotStartBackColor,
                            EventStyles2010Consts.DefaultSchedButtonActiveHotEndBackColor,
                            LinearGradientMode.Vertical);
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
