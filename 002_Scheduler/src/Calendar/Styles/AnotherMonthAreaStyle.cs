/*
 * Restores the default look of calendar cells for days outside the shown month. It runs the base
 * reset first, then sets the back color, activates the brush and sets the fore color from the
 * Office2007 or Office2010 constants. Any other look keeps only what the base reset left.
 */
using System.Drawing;
using System.Drawing.Design;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Calendar.Styles {
    public class AnotherMonthAreaStyle : ItemStyle {
        public override void Reset() {
            BeginUpdate();
            // The finally block makes EndUpdate run even if a setter throws, so BeginUpdate and
            // EndUpdate stay paired.
            try {
                base.Reset();
                switch (Look) {
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2007:
                        this.BrushStyle.BackColor = CalendarStyles2007Consts.DefaultAnotherMonthAreaBackColor;
                        this.BrushStyle.Active = true;
                        this.ColorStyle.Color = CalendarStyles2007Consts.DefaultAnotherMonthAreaForeColor;
                        break;
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2010:
                        this.BrushStyle.BackColor = CalendarStyles2010Consts.DefaultAnotherMonthAreaBackColor;
                        this.BrushStyle.Active = true;
                        this.ColorStyle.Color = CalendarStyles2010Consts.DefaultAnotherMonthAreaForeColor;
                        break;
                }
            } finally {
                EndUpdate();
            }
        }
    }
}
