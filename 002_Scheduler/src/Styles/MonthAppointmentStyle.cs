/*
 * Reuses the full appointment reset and then replaces only the border color with the month
 * constant for the look; looks other than 2007 take the 2010 value.
 */
using System.Drawing.Design;
using VelneNo.Scheduler;

namespace VelneNo.Scheduler.Styles {
    public class MonthAppointmentStyle : AppointmentStyle {
        public override void Reset() {
            BeginUpdate();
            try {
                // base.Reset runs first, so its border color is the one that gets overwritten, not
                // the reverse.
                base.Reset();
                switch (Look) {
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2007:
                        this.BorderStyle.BorderColor = EventStyles2007Consts.DefaultMonthAppointmentBorderColor;
                        break;
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2010:
                    default:
                        this.BorderStyle.BorderColor = EventStyles2010Consts.DefaultMonthAppointmentBorderColor;
                        break;
                }
            } finally {
                EndUpdate();
            }
        }
    }
}
