/*
 * Resets the work-area style to a solid background color and a border drawn only along the bottom
 * edge. Both colors come from the Office2007 or Office2010 defaults, chosen by Look.
 */
using VelneNo.Scheduler.Common;
using System.Windows.Forms;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
    public class WorkAreaStyle : ItemStyle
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
                        // Only BackColor is set here, not a gradient Brush as in the other styles.
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultWorkAreaBackColor;
                        BorderStyle.BorderColor = EventStyles2007Consts.DefaultWorkAreaBorderColor;
                        BorderStyle.BorderSide = Border3DSide.Bottom;
                        break;

                    // Any look other than Office2007 takes the Office2010 colors.
                    case Common.ControlViewLook.Office2010:
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultWorkAreaBackColor;
                        BorderStyle.BorderColor = EventStyles2010Consts.DefaultWorkAreaBorderColor;
                        BorderStyle.BorderSide = Border3DSide.Bottom;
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
