/*
 * Resets the active week-number style as the normal week-number style, then uses |= to add
 * Highligth to the brush effect, so it joins the Gloss effect set by that reset instead of
 * replacing it.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Windows.Forms;
using VelneNo.Scheduler;

namespace VelneNo.Scheduler.Styles
{
    public class WeekNumberActiveStyle : WeekNumberStyle
    {
        #region Public methods
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                BrushStyle.Effect |= BrushEffect.Highligth;
            }
            finally
            {
                EndUpdate();
            }
        }
        #endregion Public methods
    }
}
