/*
 * Resets the time appointment style. After the base defaults are restored, the text color is set
 * from the Look's constants and the font style is made active. The steps run between BeginUpdate
 * and an EndUpdate held in finally.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the day time appointment class.
    /// </summary>
    public class TimeAppointmentStyle : ItemStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets all of the time appointment style properties.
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
                        ColorStyle.Color = EventStyles2007Consts.DefaultTimeAppointmentForeColor;
                        // Both looks set Active to true; only the color differs.
                        FontStyle.Active = true;
                        break;

                    // This covers all looks other than Office2007.
                    default:
                        ColorStyle.Color = EventStyles2010Consts.DefaultTimeAppointmentForeColor;
                        FontStyle.Active = true;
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
