/*
 * Restores the tentative time style as a hatch pattern. Office2007 uses backward diagonal lines
 * and any other look uses dark upward diagonal lines, each drawing the fore color over the back
 * color of that look.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
  public class TimeTentativeStyle: TimeKindStyle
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
            // In the HatchBrush constructor the first color draws the hatch lines and the second
            // fills the spaces between them.
            BrushStyle.Brush = new HatchBrush(
              HatchStyle.BackwardDiagonal,
              EventStyles2007Consts.DefaultTimeTentativeKindForeColor,
              EventStyles2007Consts.DefaultTimeTentativeKindBackColor);
            break;
          default:
            BrushStyle.Brush = new HatchBrush(
              HatchStyle.DarkUpwardDiagonal,
              EventStyles2010Consts.DefaultTimeTentativeKindForeColor,
              EventStyles2010Consts.DefaultTimeTentativeKindBackColor);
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
