/*
 * Resets the active variant of the next-appointment style. The base reset sets the gradient,
 * border and shape, and this override then replaces the brush with the active start and end colors
 * and a Highligth effect.
 */
using VelneNo.Scheduler;
using System.Drawing;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Server;
using System.Drawing.Drawing2D;

namespace VelneNo.Scheduler.Styles
{
    public class NextAppointmentActiveStyle : NextAppointmentStyle
    {
        #region Public methods
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        BrushStyle.Brush = new LinearGradientBrush(
                            new Rectangle(0, 0, 1, 1),
                            EventStyles2007Consts.DefaultNextAppointmentActiveStartBackColor,
                            EventStyles2007Consts.DefaultNextAppointmentActiveEndBackColor,
                            LinearGradientMode.Vertical);
                        // Effect is assigned here rather than combined with |=, so it replaces
                        // whatever effect the base reset left.
                        BrushStyle.Effect = BrushEffect.Highligth;
                        break;

                    // The Office2010 case also handles every other Look value, so an unrecognized
                    // look gets the Office2010 colors.
                    case Common.ControlViewLook.Office2010:
                    default:
                        BrushStyle.Brush = new LinearGradientBrush(
                            new Rectangle(0, 0, 1, 1),
                            EventStyles2010Consts.DefaultNextAppointmentActiveStartBackColor,
                            EventStyles2010Consts.DefaultNextAppointmentActiveEndBackColor,
                            LinearGradientMode.Vertical);
                        BrushStyle.Effect = BrushEffect.Highligth;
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
