/*
 * Supplies the default colors for an OutlookBar group that is active, building on the normal-group
 * defaults. Reset takes the inherited values first. It then overwrites the background with a
 * vertical two-color gradient and sets the text color for the Office2007 and Office2010 looks.
 * Office2010 also gets a border on all sides and its own font style, and any other look keeps only
 * what the base reset set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
namespace VelneNo.Scheduler.OutlookBar.Styles {
  /// <summary>
  /// Represents the style for an active group in the OutlookBar control. 
  /// </summary>
  public class OutlookBarGroupActiveStyle : OutlookBarGroupNormalStyle {
    /// <summary>
    /// Resets the OutlookBarGroupActive style to its default values. 
    /// </summary>
    public override void Reset() {
      // BeginUpdate and EndUpdate bracket the property writes, and the finally runs EndUpdate even
      // if building a brush throws.
      BeginUpdate();
      try {
        // The base reset must run first, since the switch only overwrites selected properties and
        // relies on it for the rest.
        base.Reset();
        switch (Look) {
          case ControlViewLook.Office2007:
            BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), 
              OutlookBarStyles2007Consts.DefaultOutlookGroupActiveStartBackColor, OutlookBarStyles2007Consts.DefaultOutlookGroupActiveEndBackColor,
                LinearGradientMode.Vertical); ;
            ColorStyle.Color = OutlookBarStyles2007Consts.DefaultOutlookGroupActiveForeColor;
            break;
          case ControlViewLook.Office2010:
            BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), OutlookBarStyles2010Consts.DefaultOutlookGroupActiveStartBackColor, OutlookBarStyles2010Consts.DefaultOutlookGroupActiveEndBackColor,
                LinearGradientMode.Vertical); ;
            BorderStyle.Active = true;
            BorderStyle.BorderSide = Border3DSide.All;
            BorderStyle.BorderColor = OutlookBarStyles2010Consts.DefaultOutlookGroupActiveBorderColor;
            ColorStyle.Color = OutlookBarStyles2010Consts.DefaultOutlookGroupActiveForeColor;
            FontStyle.FontStyle = OutlookBarStyles2010Consts.DefaultActiveFontStyle;
            break;
        }        
      } finally {
        EndUpdate();
      }
    }
  }
}
