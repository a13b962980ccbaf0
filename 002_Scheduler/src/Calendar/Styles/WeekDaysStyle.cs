/*
 * Item style for the row of weekday names, whose Reset restores base defaults and then applies
 * colors and a bottom border chosen by the current Look.
 */
using System.Drawing;
using System.Windows.Forms;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Calendar.Styles
{
	/// <summary>
	/// Summary description for WeekDaysStyle.
	/// </summary>
	public class WeekDaysStyle : ItemStyle
	{
		public override void Reset()
		{
			// BeginUpdate is paired with EndUpdate in the finally block, so the two calls stay
			// balanced even if base.Reset or a property setter throws.
			BeginUpdate();
			try
			{
				base.Reset();
				// Office2007 and Office2010 set the same properties from different constant sets;
				// any other Look value falls through and keeps only what base.Reset set.
				switch ( Look )
				{
					case ControlViewLook.Office2007:
						BrushStyle.BackColor = CalendarStyles2007Consts.DefaultWeekDaysBackColor;
						BrushStyle.Active = true;
						ColorStyle.Color = CalendarStyles2007Consts.DefaultWeekDaysForeColor;
						BorderStyle.BorderColor = CalendarStyles2007Consts.DefaultWeekNumberBorderColor;
						BorderStyle.BorderSide = Border3DSide.Bottom;
						break;
					case ControlViewLook.Office2010:
						BrushStyle.BackColor = CalendarStyles2010Consts.DefaultWeekDaysBackColor;
						BrushStyle.Active = true;
						ColorStyle.Color = CalendarStyles2010Consts.DefaultWeekDaysForeColor;
						BorderStyle.BorderColor = CalendarStyles2010Consts.DefaultWeekNumberBorderColor;
						BorderStyle.BorderSide = Border3DSide.Bottom;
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
