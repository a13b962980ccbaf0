/*
 * Resets a week area style, then sets its back color by look: Office2007 gets its own color and
 * every other look gets the Office2010 color.
 */
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
    public class WeekAreaStyle : VelneNo.Scheduler.Common.Styles.ItemStyle
    {
        #region Methods

        public override void Reset()
        {
            BeginUpdate();

            try
            {
                base.Reset();

                // reset
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultWeekAreaBackColor;
                        break;
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultWeekAreaBackColor;
                        break;
                }
            }
            finally
            {
                // In finally so it pairs with BeginUpdate even if the reset throws.
                EndUpdate();
            }
        }

        #endregion
    }
}
