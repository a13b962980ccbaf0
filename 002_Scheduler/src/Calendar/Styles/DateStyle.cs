/*
 * Restores a date cell style to its defaults, applying look-specific font settings on top of the
 * base reset.
 */
using System.Drawing;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Calendar.Styles
{
	public class DateStyle : ItemStyle
	{
		public override void Reset()
		{
			// Paired with EndUpdate in finally, so updating resumes even if the reset throws.
			this.BeginUpdate();
			try 
			{
				base.Reset ();
				// Looks other than these two keep the base defaults.
				switch (this.Look)
				{
					case ControlViewLook.Office2007:
						this.FontStyle.Font = null;
						this.FontStyle.FontSize = 0;
						this.FontStyle.FontStyle = CalendarStyles2007Consts.DefaultDateFontStyle;
                        break;

                    case ControlViewLook.Office2010:
						this.FontStyle.Font = null;
						this.FontStyle.FontSize = 0;
						this.FontStyle.FontStyle = CalendarStyles2010Consts.DefaultDateFontStyle;
						break;

				}
			}
			finally 
			{
				this.EndUpdate();
			}
			
		}
	}
}
