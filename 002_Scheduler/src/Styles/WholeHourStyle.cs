/*
 * Default whole-hour line style: Reset restores base defaults, then sets only a bottom border in
 * the colour for the current Look.
 */
using Color = System.Drawing.Color;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Windows.Forms;


namespace VelneNo.Scheduler.Styles
{
  public class WholeHourStyle : ItemStyle
  {
    /// <summary>
    /// Office2007 gets the 2007 border colour, and any other Look gets the 2010 one. Both draw the
    /// bottom side only.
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
            BorderStyle.BorderColor = EventStyles2007Consts.DefaultWholeHourBorderColor;
            BorderStyle.BorderSide = Border3DSide.Bottom;           
            break;
          default:
            BorderStyle.BorderColor = EventStyles2010Consts.DefaultWholeHourBorderColor;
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
