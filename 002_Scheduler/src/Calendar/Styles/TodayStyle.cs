/*
 * Resets the today style and then, for the Office 2007 or Office 2010 look, sets its back and fore
 * colors and a border on all four sides from that look's constants.
 */
using System.Windows.Forms;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Calendar.Styles
{
	/// <summary>
	/// The today mark of the calendar: a border over the day, whose back shows through.
	/// </summary>
	public class TodayStyle : ItemStyle
	{
		public override void Reset() 
		{                               
			BeginUpdate();
			try
			{
				base.Reset();
				// Unlike the arrow and selected styles, no sub-style is made active here, so
				// ItemStyle.Assign copies them only if the base reset left them active.
				switch(this.Look)
				{
					case ControlViewLook.Office2007:
						this.BrushStyle.BackColor = CalendarStyles2007Consts.DefaultTodayBackColor;
						this.ColorStyle.Color = CalendarStyles2007Consts.DefaultTodayForeColor;
						this.BorderStyle.BorderColor = CalendarStyles2007Consts.DefaultTodayBorderColor;
						this.BorderStyle.BorderSide = Border3DSide.All;
						break;
					case ControlViewLook.Office2010:
						this.BrushStyle.BackColor = CalendarStyles2010Consts.DefaultTodayBackColor;
						this.ColorStyle.Color = CalendarStyles2010Consts.DefaultTodayForeColor;
						this.BorderStyle.BorderColor = CalendarStyles2010Consts.DefaultTodayBorderColor;
						this.BorderStyle.BorderSide = Border3DSide.All;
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
