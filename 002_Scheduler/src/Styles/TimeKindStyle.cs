using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the base style of the time kind bar of an appointment.
    /// </summary>
    public class TimeKindStyle : ItemStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets the time kind style properties: the bar is edged and closed by a line
        /// in the appointment border color.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                // Any look other than Office2007 takes the 2010 border color.
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultAppointmentBorderColor;
                        // Border3DSide.All also includes the Middle flag.
                        BorderStyle.BorderSide = Border3DSide.All;
                        // The pen takes the same color as the border, so the line that closes the
                        // bar matches the edge.
                        PenStyle.Pen = new Pen(EventStyles2007Consts.DefaultAppointmentBorderColor);
                        break;

                    default:
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultAppointmentBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
                        PenStyle.Pen = new Pen(EventStyles2010Consts.DefaultAppointmentBorderColor);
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
