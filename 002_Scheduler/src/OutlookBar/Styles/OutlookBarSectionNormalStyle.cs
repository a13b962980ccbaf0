/*
 * Restores the default look of an outlook bar section in its normal style, choosing colors, pen
 * and font settings by the current look. The Office2007 branch also limits the border to the top
 * and bottom and forces bold text. The Office2010 branch uses a dashed silver pen and leaves the
 * border side and font style as the base reset set them. Any other look keeps only the base reset.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.OutlookBar.Styles {
    public class OutlookBarSectionNormalStyle : ItemStyle {
        public override void Reset() {
            BeginUpdate();
            try {
                base.Reset();
                switch (Look) {
                    case ControlViewLook.Office2007:
                        this.BrushStyle.BackColor = OutlookBarStyles2007Consts.DefaultOutlookSectionBackColor;
                        this.BorderStyle.BorderColor = OutlookBarStyles2007Consts.DefaultOutlookSectionBorderColor;
                        this.BorderStyle.BorderSide = Border3DSide.Top | Border3DSide.Bottom;
                        this.ColorStyle.Color = OutlookBarStyles2007Consts.DefaultOutlookSectionForeColor;
                        // A new Pen is created on every reset, and its width and dash style are
                        // then set through PenStyle.Pen.
                        this.PenStyle.Pen = new Pen(SystemColors.Control);
                        this.PenStyle.Pen.Width = 1;
                        this.PenStyle.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        // Clearing Font and zeroing FontSize leaves FontStyle as the only font
                        // setting made in this branch.
                        this.FontStyle.Font = null;
                        this.FontStyle.FontSize = 0;
                        this.FontStyle.FontStyle = System.Drawing.FontStyle.Bold;
                        break;
                    case ControlViewLook.Office2010:
                        this.BrushStyle.BackColor = OutlookBarStyles2010Consts.DefaultOutlookSectionBackColor;
                        this.BorderStyle.BorderColor = OutlookBarStyles2010Consts.DefaultOutlookSectionBorderColor;
                        this.ColorStyle.Color = OutlookBarStyles2010Consts.DefaultOutlookSectionForeColor;
                        this.PenStyle.Pen = new Pen(Color.Silver);
                        this.PenStyle.Pen.Width = 1;
                        this.PenStyle.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        this.FontStyle.Font = null;
                        this.FontStyle.FontSize = 0;
                        break;
                    // This empty default leaves other looks with the base reset values.
                    default:
                        break;
                }
            } finally {
                EndUpdate();
            }
        }
    }
}
