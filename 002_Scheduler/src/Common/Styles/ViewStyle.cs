/*
 * Restores a view's default font and background after the base reset. It has no branch on the
 * look, so every look gets the same values.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Common.Styles {
    public class ViewStyle : ItemStyle {
        public override void Reset() {
            BeginUpdate();
            try {
                base.Reset();
                // A new Font object is built on every reset.
                this.FontStyle.Font = new System.Drawing.Font(StylesConsts.DefaultFontName, StylesConsts.DefaultFontSize, StylesConsts.DefaultFontStyle);
                this.BrushStyle.BackColor = StylesConsts.DefaultBackColor;
                this.BrushStyle.Active = true;
            } finally {
                EndUpdate();
            }
        }
    }
}
