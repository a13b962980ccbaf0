/*
 * Restores the absent time style for the current look: Office2007 gets a plain back color and
 * every other look gets a vertical two-color gradient.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
  public class TimeAbsentStyle: TimeKindStyle
  {

    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        switch (Look)
        {
          case ControlViewLook.Office2007:
            BrushStyle.BackColor = EventStyles2007Consts.DefaultTimeAbsentKindColor;
            break;
          default:
            // The 1x1 rectangle fixes only the gradient's direction and end colors; how it spreads
            // over a larger area depends on how the painting code uses the brush.
            BrushStyle.Brush = new LinearGradientBrush(
              new Rectangle(0,0,1,1),
              EventStyles2010Consts.DefaultTimeAbsentStartKindColor,
              EventStyles2010Consts.DefaultTimeAbsentEndKindColor,
              LinearGradientMode.Vertical);
            break;
        }
      }
      finally
      {
        EndUpdate();
      }
    }

  }
}
