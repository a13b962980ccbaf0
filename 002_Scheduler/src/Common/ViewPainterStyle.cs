using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Common {
    /// <summary>
    /// The scratch style of a <see cref="ViewPainter"/>: the view styles are assigned over it
    /// item by item, so its fonts, pens and brushes are those of the views and it must not dispose them.
    /// </summary>
    public class ViewPainterStyle : ViewStyle {
        /// <summary>
        /// Empty and never calls base.Dispose, so the fonts, pens and brushes assigned in from the
        /// view styles stay usable.
        /// </summary>
        protected override void Dispose(bool disposing) {
        }
    }
}
