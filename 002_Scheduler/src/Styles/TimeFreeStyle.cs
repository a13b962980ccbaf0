/*
 * Resets the free-time style. After the TimeKindStyle defaults are restored, only the brush back
 * color is changed, taken from the 2007 or 2010 constants by Look.
 */
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the time free style class.
    /// </summary>
    public class TimeFreeStyle : TimeKindStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets the time free style properties.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            // The finally block keeps the BeginUpdate and EndUpdate calls paired if a step throws.
            try
            {
                base.Reset();
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultTimeFreeKindColor;
                        break;

                    // This covers any Look other than Office2007.
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultTimeFreeKindColor;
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
