/*
 * Sets the default look of the current day in a time ruler: a vertical gradient background with a
 * border along the bottom edge. Reset starts from the base defaults inside a BeginUpdate/EndUpdate
 * pair. It then uses the Office2007 constants for that look and the Office2010 constants for every
 * other look.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
namespace VelneNo.Scheduler.Styles {
  /// <summary>
  /// Represents the style for appearance of current day in the TimeRuler control. 
  /// </summary>
  public class TimeRulerTodayStyle : ItemStyle {
    /// <summary>
    /// Resets the TimeRuler style to its default values. 
    /// </summary>
    public override void Reset() {
      BeginUpdate();
      try {
        base.Reset();
        switch (Look) {
          case ControlViewLook.Office2007:
            BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
              EventStyles2007Consts.DefaultTimeRulerTodayStartBackColor,
              EventStyles2007Consts.DefaultTimeRulerTodayEndBackColor,
              LinearGradientMode.Vertical); 
            // The gradient direction is also stored in the style and matches the mode the brush
            // was built with.
            BrushStyle.GradientMode =  LinearGradientMode.Vertical;
            BrushStyle.Active = true;
            BorderStyle.BorderColor = EventStyles2007Consts.DefaultTimeRulerTodayBorderColor;
            BorderStyle.BorderSide = Border3DSide.Bottom;
            break;
          // The default branch catches every look other than Office2007, so any further look gets
          // the Office2010 values.
          default:
            BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
              EventStyles2010Consts.DefaultTimeRulerTodayStartBackColor,
              EventStyles2010Consts.DefaultTimeRulerTodayEndBackColor,
              LinearGradientMode.Vertical); 
            BrushStyle.GradientMode =  LinearGradientMode.Vertical;
            BrushStyle.Active = true;
            BorderStyle.BorderColor = EventStyles2010Consts.DefaultTimeRulerTodayBorderColor;
            BorderStyle.BorderSide = Border3DSide.Bottom;
            break;
        }                  
      } finally {
        EndUpdate();
      }
    }
  }
}
