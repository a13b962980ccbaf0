/*
 * Restores the another-month area style to its defaults. Base values come first, then a back
 * color, a border color and a right-and-bottom border chosen by the current Look.
 */
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the another month area style item class.
    /// </summary>
    public class AnotherMonthAreaStyle : ItemStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets all of the another month area style properties.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            // The try/finally pairs BeginUpdate with EndUpdate even if a setter below throws.
            try
            {
                base.Reset();
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultAnotherMonthAreaBackColor;
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultAnotherMonthAreaBorderColor;
                        // Border3DSide is a flags enum, so Right | Bottom draws only those two
                        // edges.
                        BorderStyle.BorderSide = Border3DSide.Right | Border3DSide.Bottom;
                        break;

                    // Every Look other than Office2007, not only the 2010 one, takes the 2010
                    // constants.
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultAnotherMonthAreaBackColor;
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultAnotherMonthAreaBorderColor;
                        BorderStyle.BorderSide = Border3DSide.Right | Border3DSide.Bottom;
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
