using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
namespace VelneNo.Scheduler.Calendar.Styles {
  /// <summary>
  /// Represents the style for the week area - the column between the current month and the day headers. 
  /// </summary>
  public class WeekAreaStyle : ItemStyle {
    /// <summary>
    /// Resets the WeekArea style to its default values. 
    /// </summary>
    public override void Reset() {
      // EndUpdate sits in finally, so the update opened here is always closed, even if base.Reset
      // or a setter below throws.
      BeginUpdate();
      try {
        // base.Reset runs first so the look-specific values below override its defaults. Looks
        // other than Office2007 and Office2010 keep only those defaults.
        base.Reset();
        switch (Look) {
          case ControlViewLook.Office2007:
            BrushStyle.BackColor = CalendarStyles2007Consts.DefaultWeekAreaBackColor;
            BrushStyle.Active = true;
            BorderStyle.BorderColor = CalendarStyles2007Consts.DefaultWeekNumberBorderColor;
            BorderStyle.BorderSide = Border3DSide.Right;
            break;
          case ControlViewLook.Office2010:
            BrushStyle.BackColor = CalendarStyles2010Consts.DefaultWeekAreaBackColor;
            BrushStyle.Active = true;
            BorderStyle.BorderColor = CalendarStyles2010Consts.DefaultWeekNumberBorderColor;
            BorderStyle.BorderSide = Border3DSide.Right;
            break;
        }        
      } finally {
        EndUpdate();
      }
    }
  }
}
