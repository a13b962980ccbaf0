/*
 * Restores the scheduler header style to the defaults for its current look: Office2007 uses the
 * 2007 colors and any other look uses the 2010 colors, both with a border on the bottom side only.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
  public class SchedHeaderStyle: ItemStyle
  {

    public override void Reset()
    {
      // The try/finally makes EndUpdate run even if the base reset or a setter throws, so the
      // style does not stay in update mode.
      BeginUpdate();
      try
      {
        base.Reset();
        switch (Look)
        {
          case Common.ControlViewLook.Office2007:
            BrushStyle.Brush = new SolidBrush(EventStyles2007Consts.DefaultSchedHeaderBackColor);
            BorderStyle.BorderColor = EventStyles2007Consts.DefaultSchedHeaderBorderColor;
            BorderStyle.BorderSide = Border3DSide.Bottom;
            break;
          default:
            BrushStyle.Brush = new SolidBrush(EventStyles2010Consts.DefaultSchedHeaderBackColor);
            BorderStyle.BorderColor = EventStyles2010Consts.DefaultSchedHeaderBorderColor;
            BorderStyle.BorderSide = Border3DSide.Bottom;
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
