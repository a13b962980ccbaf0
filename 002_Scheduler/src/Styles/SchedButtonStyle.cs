/*
 * Sets the default look of a scheduler button. After the ItemStyle defaults, it installs a
 * vertical two-color gradient background and a right and bottom border, taking the colors from the
 * 2007 or the 2010 constants according to Look.
 */
namespace VelneNo.Scheduler.Styles
{
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
  using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

  public class SchedButtonStyle : ItemStyle
  {
    public override void Reset()
    {
      // The finally block keeps EndUpdate paired with this call even if a reset step throws.
      this.BeginUpdate();

      try
      {
        base.Reset();

        switch (Look)
        {
          case ControlViewLook.Office2007:
            {
              BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2007Consts.DefaultSchedButtonStartBackColor, EventStyles2007Consts.DefaultSchedButtonEndBackColor, LinearGradientMode.Vertical);
              BrushStyle.GradientMode = LinearGradientMode.Vertical;
              // Only the Office2007 look gets the gloss effect, and this branch leaves PenStyle as
              // base.Reset set it.
              BrushStyle.Effect = BrushEffect.Gloss;

              BorderStyle.BorderColor = EventStyles2007Consts.DefaultHeaderBorderColor;
              BorderStyle.BorderSide = Border3DSide.Right | Border3DSide.Bottom; 
   
            }       
            break;

          default:
            {
              BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2010Consts.DefaultSchedButtonStartBackColor, EventStyles2010Consts.DefaultSchedButtonEndBackColor, LinearGradientMode.Vertical);
              BrushStyle.GradientMode = LinearGradientMode.Vertical;

              BorderStyle.BorderColor = EventStyles2010Consts.DefaultHeaderBorderColor;
              BorderStyle.BorderSide = Border3DSide.Right | Border3DSide.Bottom; 
            
              // The pen is switched on before its color is set, and PenStyle.Pen must not be null
              // here.
              PenStyle.Active = true;
              PenStyle.Pen.Color = EventStyles2010Consts.DefaultSchedHeaderBorderColor;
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
