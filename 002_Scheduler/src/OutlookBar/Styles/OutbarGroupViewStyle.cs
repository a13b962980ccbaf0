/*
 * Restores the group view's default look. The base defaults are applied first, and then the
 * Office2010 look gets a solid background brush.
 */
namespace VelneNo.Scheduler.OutlookBar.Styles
{
  using VelneNo.Scheduler.Common;
  using VelneNo.Scheduler.Common.Styles;
  using System.Drawing;

  class OutbarGroupViewStyle: ViewStyle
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
            {

              break;
            }
          case ControlViewLook.Office2010:
            {
              // A Look with no case here keeps the brush that base.Reset left.
              BrushStyle.Brush = new SolidBrush(OutlookBarStyles2010Consts.DefaultOutlookBackColor);
              break;
            }
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }
}
