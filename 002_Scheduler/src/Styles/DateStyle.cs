/*
 * Resets a date style to its defaults, then picks the date font from the 2007 or the 2010 constant
 * set according to the current Look.
 */
namespace VelneNo.Scheduler.Styles
{
  using VelneNo.Scheduler.Common;
  using System.Drawing;
  using VelneNo.Scheduler.Common.Styles;

  public class DateStyle : ItemStyle
  {
    public override void Reset()
    {
      this.BeginUpdate();

      try
      {
        base.Reset();

        switch (Look)
        {
          case ControlViewLook.Office2007:
            {
              FontStyle.Font = new Font(StylesConsts.DefaultFontName, EventStyles2007Consts.DefaultDateFontSize, EventStyles2007Consts.DefaultDateFontStyle);
            }
            break;

          // Every Look other than Office2007, Office2010 included, falls here and gets the 2010
          // font size and style.
          default:
            {
              FontStyle.Font = new Font(StylesConsts.DefaultFontName, EventStyles2010Consts.DefaultDateFontSize, EventStyles2010Consts.DefaultDateFontStyle);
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
