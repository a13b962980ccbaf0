/*
 * MoreAreaActiveStyle reruns its base reset and then overrides only the background color for the
 * selected look. LabelBirthdayStyle exposes a label color chosen by look. Both take the Office2010
 * constants for any look other than Office2007.
 */
using System.Drawing;

namespace VelneNo.Scheduler.Styles
{
    using VelneNo.Scheduler.Calendar.Styles;
    using VelneNo.Scheduler.Common.Styles;

    public class MoreAreaActiveStyle : MoreAreaStyle
    {
        public override void Reset()
        {
            BeginUpdate();
			try
			{
                base.Reset();
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        BrushStyle.BackColor = EventStyles2007Consts.DefaultMoreHotColor;
                        break;
                    // Every look except Office2007, Office2010 included, uses the 2010 color.
                    default:
                        BrushStyle.BackColor = EventStyles2010Consts.DefaultMoreHotColor;
                        break;
                }
			}
			finally
			{
				EndUpdate();
			}
        }
    }

    public class LabelBirthdayStyle : ItemLabelStyle
    {
        /// <summary>
        /// Computed on each read from the current Look rather than stored.
        /// </summary>
        public override Color LabelColor
        {
            get
            {
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        return EventStyles2007Consts.DefaultBirthdayLabelColor;
                    case Common.ControlViewLook.Office2010:
                        return EventStyles2010Consts.DefaultBirthdayLabelColor;
                }
                return EventStyles2010Consts.DefaultBirthdayLabelColor;
            }
        }

    }
}
