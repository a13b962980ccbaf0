/*
 * Resets the week-number style to a horizontal gradient between the look's header start and end
 * colors, a Gloss effect, and the week-number border color on all sides. The Office2010 values
 * also serve any look other than Office2007.
 */
using System.Drawing;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Windows.Forms;
using VelneNo.Scheduler;
using System.Drawing.Drawing2D;

namespace VelneNo.Scheduler.Styles
{
    public class WeekNumberStyle : ItemStyle
    {
        #region Public methods
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                // base.Reset runs first, so these look-specific values override the ItemStyle
                // defaults.
                base.Reset();
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        // Unlike the next-appointment styles, the brush here is already created
                        // with a horizontal gradient, so the GradientMode assignment below agrees
                        // with it.
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                EventStyles2007Consts.DefaultHeaderStartBackColor,
                                EventStyles2007Consts.DefaultHeaderEndBackColor,
                                LinearGradientMode.Horizontal);
                        BrushStyle.GradientMode = LinearGradientMode.Horizontal;
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultWeekNumberBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
                        // Effect is assigned outright here; WeekNumberActiveStyle adds Highligth
                        // on top of this Gloss value.
                        BrushStyle.Effect = BrushEffect.Gloss;
                        break;

                    case Common.ControlViewLook.Office2010:
                    default:
                        BrushStyle.Brush = new LinearGradientBrush(
                                new Rectangle(0, 0, 1, 1),
                                EventStyles2010Consts.DefaultHeaderStartBackColor,
                                EventStyles2010Consts.DefaultHeaderEndBackColor,
                                LinearGradientMode.Horizontal);
                        BrushStyle.GradientMode = LinearGradientMode.Horizontal;
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultWeekNumberBorderColor;
                        BorderStyle.BorderSide = Border3DSide.All;
                        BrushStyle.Effect = BrushEffect.Gloss;
                        break;
                }
            }
            finally
            {
                // Closes the update batch even when a step above throws.
                EndUpdate();
            }
        }
        #endregion Public methods
    }
}
