/*
 * Builds a vertical gradient fill for an item label that runs from LabelColor to a lighter form of
 * it. Subclasses choose the color by overriding LabelColor; the personal label picks it by look,
 * with the 2010 constant for any look other than 2007.
 */
using System.Drawing;
using System.Drawing.Design;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles {
    public class ItemLabelStyle : ItemStyle {
        public override void Reset() {
            BeginUpdate();
            try {
                base.Reset();
                // LabelColor is virtual and read during Reset, so a subclass override decides both
                // ends of the gradient.
                this.BrushStyle.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0,
                    0, 1, 1), LabelColor, System.Windows.Forms.ControlPaint.Light(LabelColor),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                this.BrushStyle.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            } finally {
                EndUpdate();
            }
        }

        /// <summary>
        /// The base returns Color.Empty, so a plain ItemLabelStyle gets a gradient from Empty to
        /// ControlPaint.Light of Empty.
        /// </summary>
        public virtual Color LabelColor {
            get {
                return Color.Empty;
            }
        }
    }

    public class LabelPersonalStyle : ItemLabelStyle {
        public override Color LabelColor {
            get {
                switch (Look) {
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2007:
                        return EventStyles2007Consts.DefaultPersonalLabelColor;
                    case VelneNo.Scheduler.Common.ControlViewLook.Office2010:
                    default:
                        return EventStyles2010Consts.DefaultPersonalLabelColor;
                }
            }
        }
    }
}
