/*
 * Restores the base item-style defaults, then, for the Office2007 or Office2010 look, turns on a
 * solid background, draws the border on the right side only and sets the text color from that
 * look's constant set. Any other Look value leaves just the base defaults.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Calendar.Styles
{
    using VelneNo.Scheduler.Common.Styles;
    using VelneNo.Scheduler.Styles;

    public class WeekNumberStyle : ItemStyle
    {
        #region Overridable methods

        public override void Reset()
        {
            BeginUpdate( );
            // The finally block pairs EndUpdate with BeginUpdate even if base.Reset or a property
            // setter throws.
            try
            {
                base.Reset( );
                // Both cases set the same three properties; only the class holding the constants
                // differs.
                switch( Look )
                {
                    case Common.ControlViewLook.Office2007:
                        BrushStyle.BackColor = CalendarStyles2007Consts.DefaultWeekAreaBackColor;
                        BrushStyle.Active = true;

                        BorderStyle.BorderColor = CalendarStyles2007Consts.DefaultWeekNumberBorderColor;
                        BorderStyle.BorderSide = Border3DSide.Right;

                        ColorStyle.Color = CalendarStyles2007Consts.DefaultWeekNumberForeColor;
                        break;

                    case Common.ControlViewLook.Office2010:
                        BrushStyle.BackColor = CalendarStyles2010Consts.DefaultWeekAreaBackColor;
                        BrushStyle.Active = true;

                        BorderStyle.BorderColor = CalendarStyles2010Consts.DefaultWeekNumberBorderColor;
                        BorderStyle.BorderSide = Border3DSide.Right;

                        ColorStyle.Color = CalendarStyles2010Consts.DefaultWeekNumberForeColor;
                        break;
                }
            }
            finally
            {
                EndUpdate( );
            }
        }
        #endregion
    }
}
