/*
 * Restores the default appointment colors, vertical gradient fill, four-sided border and bold font
 * for the current look. Office2007 gets a rounded border. Office2010 and every other look share
 * one branch with a plain rectangle and the 2010 constants.
 */
using System.Drawing;
using System.Drawing.Design;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles {
    public class AppointmentStyle : ItemStyle {
        public override void Reset() {
            BeginUpdate();
            try {
                base.Reset();
                switch (Look) {
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2007:
                        this.ColorStyle.Color = EventStyles2007Consts.DefaultAppointmentForeColor;
                        // The 1x1 rectangle only fixes the two colors and the direction at
                        // creation; GradientMode is also stored on BrushStyle by the next line.
                        this.BrushStyle.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, 1, 1), EventStyles2007Consts.DefaultAppointmentStartBackColor, EventStyles2007Consts.DefaultAppointmentEndBackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        this.BrushStyle.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        this.BorderStyle.BorderColor = EventStyles2007Consts.DefaultAppointmentBorderColor;
                        this.BorderStyle.BorderSide = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
                        this.BorderStyle.BorderShape = VelneNo.Scheduler.Common.Styles.BorderShape.RoundRect;
                        // Font is cleared and FontSize zeroed, so bold is the only font setting
                        // made here.
                        this.FontStyle.Font = null;
                        this.FontStyle.FontSize = 0;
                        this.FontStyle.FontStyle = System.Drawing.FontStyle.Bold;
                        break;
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2010:
                    // The default label falls through together with Office2010, so any look not
                    // named here uses the 2010 values.
                    default:
                        this.ColorStyle.Color = EventStyles2010Consts.DefaultAppointmentForeColor;
                        this.BrushStyle.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, 1, 1), EventStyles2010Consts.DefaultAppointmentStartBackColor, EventStyles2010Consts.DefaultAppointmentEndBackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        this.BrushStyle.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        this.BorderStyle.BorderColor = EventStyles2010Consts.DefaultAppointmentBorderColor;
                        this.BorderStyle.BorderSide = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
                        // Apart from the constants, the border shape is the only setting that
                        // differs from the 2007 branch.
                        this.BorderStyle.BorderShape = VelneNo.Scheduler.Common.Styles.BorderShape.Rectangle;
                        this.FontStyle.Font = null;
                        this.FontStyle.FontSize = 0;
                        this.FontStyle.FontStyle = System.Drawing.FontStyle.Bold;
                        break;
                }
            } finally {
                EndUpdate();
            }
        }
    }
}
