/*
 * Restores a calendar view style to its defaults and then picks the background color for the
 * current Office look, with both steps in one BeginUpdate/EndUpdate pair.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Globalization;

namespace VelneNo.Scheduler.Calendar.Styles
{
  // Styles

  public class CalendarViewStyle : ViewStyle
  {

    // IStyle

    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();

        // Only the two listed looks set a background; any other look keeps the color left by
        // base.Reset.
        switch (Look)
        {
          case ControlViewLook.Office2007:
            BrushStyle.BackColor = CalendarStyles2007Consts.DefaultBackColor;
            break;
          case ControlViewLook.Office2010:
            BrushStyle.BackColor = CalendarStyles2010Consts.DefaultBackColor;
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
