/*
 * Resets the inactive month selection style by setting the brush back color for the current look
 * after the base reset.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	public class MonthSelectionInactiveStyle : SelectionInactiveStyle
	{
		#region Methods

		#region Reset()
		public override void Reset() 
		{
			BeginUpdate();
			try
			{
				base.Reset();
				// Every look other than Office2007 falls to the default branch and gets the Office
				// 2010 color, so no look keeps the color left by the base reset.
				switch(Look)
				{
					case ControlViewLook.Office2007:
						BrushStyle.BackColor = EventStyles2007Consts.DefaultInactiveMonthSelectionBackColor;
						break;
					default:
						BrushStyle.BackColor = EventStyles2010Consts.DefaultInactiveMonthSelectionBackColor;
                        break;
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		#endregion Reset()
		
		#endregion Methods
	}
}
