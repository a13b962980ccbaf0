/*
 * Sets the default month area look. Reset restores the base defaults, then sets the back and
 * border colors from the Office2007 constants for the Office2007 look, or from the Office2010
 * constants otherwise. In both cases the border is drawn on the right and bottom sides only.
 */
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles 
{
	public class MonthAreaStyle:ItemStyle
	{

		public override void Reset()
		{	
			// The finally block keeps BeginUpdate and EndUpdate paired even if a setter throws.
			BeginUpdate();

			try
			{
				base.Reset();
				
				switch(Look)
				{
                    case ControlViewLook.Office2007:
						BrushStyle.BackColor=EventStyles2007Consts.DefaultMonthAreaBackColor;
						BorderStyle.BorderColor=EventStyles2007Consts.DefaultMonthAreaBorderColor;						
						BorderStyle.BorderSide=System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;						
						break;

                    default:
						BrushStyle.BackColor=EventStyles2010Consts.DefaultMonthAreaBackColor;
						BorderStyle.BorderColor=EventStyles2010Consts.DefaultMonthAreaBorderColor;
						BorderStyle.BorderSide=System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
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
