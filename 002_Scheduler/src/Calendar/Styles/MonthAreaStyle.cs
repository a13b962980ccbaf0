/*
 * Resets the calendar month area style to its Office 2007 or Office 2010 defaults. It sets the
 * brush back color and marks the brush style active rather than replacing the brush, then sets the
 * fore color.
 */
using System.Windows.Forms;
using System.Drawing;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Calendar;

namespace VelneNo.Scheduler.Calendar.Styles
{
	public class MonthAreaStyle : ItemStyle
	{
		public override void Reset() 
		{                               
			BeginUpdate();
			try
			{
				base.Reset();
				// Looks other than these two keep the values left by base.Reset, including Active.
				switch(this.Look)
				{
					case ControlViewLook.Office2007:
						this.BrushStyle.BackColor = CalendarStyles2007Consts.DefaultMonthAreaBackColor;
						this.BrushStyle.Active = true;                      
						this.ColorStyle.Color = CalendarStyles2007Consts.DefaultMonthAreaForeColor;
						break;
					case ControlViewLook.Office2010:
						this.BrushStyle.BackColor = CalendarStyles2010Consts.DefaultMonthAreaBackColor;
						this.BrushStyle.Active = true;                      
						this.ColorStyle.Color = CalendarStyles2010Consts.DefaultMonthAreaForeColor;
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
