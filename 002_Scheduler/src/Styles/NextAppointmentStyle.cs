/*
 * Resets the next-appointment style to look-dependent defaults: a gradient brush from the look's
 * start and end colors, a horizontal gradient mode, the appointment border color on all sides, and
 * a rounded-rectangle border shape. This runs after the base ItemStyle reset and inside one
 * BeginUpdate/EndUpdate batch.
 */
using VelneNo.Scheduler;
using System.Drawing;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Server;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Styles
{
    public class NextAppointmentStyle : ItemStyle
    {
        #region Public methods
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                // base.Reset runs first so that the values below override the ItemStyle defaults
                // instead of being overwritten by them.
                base.Reset();
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        BrushStyle.Brush = new LinearGradientBrush(
                            new Rectangle(0, 0, 1, 1),
                            EventStyles2007Consts.DefaultNextAppointmentStartBackColor,
                            EventStyles2007Consts.DefaultNextAppointmentEndBackColor,
                            LinearGradientMode.Vertical);
                        // The brush is built with a vertical gradient, but GradientMode is
                        // assigned afterwards, so Horizontal is the last mode set on the brush
                        // style.
                        BrushStyle.GradientMode = LinearGradientMode.Horizontal;
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultAppointmentBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
                        BorderStyle.BorderShape = Common.Styles.BorderShape.RoundRect;
                        break;

                    case Common.ControlViewLook.Office2010:
                    // The default label shares the Office2010 branch, so any look other than
                    // Office2007 gets the Office2010 values.
                    default:
                        BrushStyle.Brush = new LinearGradientBrush(
                            new Rectangle(0, 0, 1, 1),
                            EventStyles2010Consts.DefaultNextAppointmentStartBackColor,
                            EventStyles2010Consts.DefaultNextAppointmentEndBackColor,
                            LinearGradientMode.Vertical);
                        BrushStyle.GradientMode = LinearGradientMode.Horizontal;
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultAppointmentBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
                        BorderStyle.BorderShape = Common.Styles.BorderShape.RoundRect;
                        break;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
        #endregion Public methods
    }
}
