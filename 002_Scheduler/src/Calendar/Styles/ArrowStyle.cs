/*
 * Sets the arrow style's default back color for the Office 2007 and Office 2010 looks on top of
 * the base reset, and makes the brush active so that ItemStyle.Assign copies it; any other look
 * keeps the base defaults.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Calendar.Styles
{
	public class ArrowStyle : ItemStyle
	{
		public override void Reset() 
		{                               
			BeginUpdate();
			try
			{
				base.Reset();
				switch(this.Look)
				{
					case ControlViewLook.Office2007:
						this.BrushStyle.BackColor = CalendarStyles2007Consts.DefaultArrowBackColor;
						this.BrushStyle.Active = true;                      
						break;
					case ControlViewLook.Office2010:
						this.BrushStyle.BackColor = CalendarStyles2010Consts.DefaultArrowBackColor;
						this.BrushStyle.Active = true;                      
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
