/*
 * Resets the "more" area style: base defaults, then a back color, a border color and a new pen,
 * with all three picked by Look. The work runs between BeginUpdate and an EndUpdate kept in a
 * finally block.
 */
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    /// <summary>
    /// Implements the more area style item class.
    /// </summary>
    public class MoreAreaStyle : ItemStyle
    {
        #region IStyle methods

        /// <summary>
        /// Resets all of the more area style properties.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                switch (Look)
                {
                    case ControlViewLook.Office2007:
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultMoreColor;
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultMoreBorderColor;
                        // The pen is built from the same constant as BorderColor, so pen lines and
                        // the border share one color.
                        PenStyle.Pen = new Pen(EventStyles2007Consts.DefaultMoreBorderColor);
                        break;

                    // Every look other than Office2007 uses the 2010 constants.
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultMoreColor;
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultMoreBorderColor;
                        PenStyle.Pen = new Pen(EventStyles2010Consts.DefaultMoreBorderColor);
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
