/*
 * Defines the border-only look of an item while a selection is dragged. Reset restores base
 * defaults, then applies the back colour, selection border colour, drag width and all-sides border
 * for the current Look.
 */
using Color = System.Drawing.Color;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Windows.Forms;


namespace VelneNo.Scheduler.Styles
{
  public class SelectionDragStyle : ItemStyle
  {
    /// <summary>
    /// Office2007 uses the 2007 constants, and every other Look falls to the 2010 constants.
    /// BeginUpdate/EndUpdate bundle the changes into one update.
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
            BrushStyle.BackColor = StylesConsts.DefaultBackColor;
            BorderStyle.BorderColor = EventStyles2007Consts.DefaultSelectionBorderColor;
            BorderStyle.BorderWidth = EventStyles2007Consts.DefaultSelectionDragWidth;
            BorderStyle.BorderSide = Border3DSide.All;
            break;
          default:
            BrushStyle.BackColor = StylesConsts.DefaultBackColor;
            BorderStyle.BorderColor = EventStyles2010Consts.DefaultSelectionBorderColor;
            BorderStyle.BorderWidth = EventStyles2010Consts.DefaultSelectionDragWidth;
            BorderStyle.BorderSide = Border3DSide.All;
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
