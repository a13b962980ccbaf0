/*
 * Gives the hot state of the scheduler button its own background. SchedButtonStyle.Reset runs
 * first and sets the brush, border and pen, and this override then replaces only the brush.
 */
namespace VelneNo.Scheduler.Styles
{
using VelneNo.Scheduler.Common;
using System.Drawing.Drawing2D;
using System.Drawing;

  public class SchedButtonHotStyle : SchedButtonStyle
    {
      public override void Reset()
      {
        this.BeginUpdate();

        try
        {
          // This must run before the switch, or the base brush would overwrite the hot gradient.
          base.Reset();

          switch (Look)
          {
            case ControlViewLook.Office2007:
              {
                BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2007Consts.DefaultSchedButtonHotStartBackColor, EventStyles2007Consts.DefaultSchedButtonHotEndBackColor, LinearGradientMode.Vertical);
              }
              break;

           // Any Look except Office2007 gets the 2010 hot colors.
           default:
             {
                BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2010Consts.DefaultSchedButtonHotStartBackColor, EventStyles2010Consts.DefaultSchedButtonHotEndBackColor, LinearGradientMode.Vertical);
              }
              break;
          }

         

        }
        finally
        {
          this.EndUpdate();
        }
      }
    }
}
