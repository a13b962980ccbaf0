/*
 * Resets a calendar header style to the Office 2007 or Office 2010 defaults. After the base reset,
 * the back color becomes a new solid brush and the fore color comes from the matching consts
 * class.
 */
using System.Windows.Forms;
using System.Drawing;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Calendar;

namespace VelneNo.Scheduler.Calendar.Styles
{
	public class HeaderStyle : ItemStyle
	{
		public override void Reset()
		{
			// EndUpdate sits in finally, so it is reached even if a reset step throws.
			BeginUpdate();
			try
			{
				base.Reset();
				// Any other look keeps what base.Reset set.
				switch(Look)
				{
					case ControlViewLook.Office2007:
						BrushStyle.Brush = new SolidBrush(CalendarStyles2007Consts.DefaultHeaderBackColor);
						ColorStyle.Color = CalendarStyles2007Consts.DefaultHeaderForeColor;
						break;
					case ControlViewLook.Office2010:
						BrushStyle.Brush = new SolidBrush(CalendarStyles2010Consts.DefaultHeaderBackColor);
						ColorStyle.Color = CalendarStyles2010Consts.DefaultHeaderForeColor;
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
