/*
 * Resets the time-unknown bar style: the time kind border and pen come from the base class, then a
 * back color is chosen by look.
 */
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the time unknown (other) style class.
    /// </summary>
    public class TimeUnknownStyle : TimeKindStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets the time unknown style properties.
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
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultTimeUnknownKindColor;
                        break;

                    // Any look other than Office2007 uses the 2010 color.
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultTimeUnknownKindColor;
                        break;
                }
                // Set after the switch, so the brush is active for every look.
                BrushStyle.Active = true;
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion
    }
}
