/*
 * Resets the scheduler date style. After the base reset it sets a solid brush from the area back
 * color and a font from the common default font name, with the size taken from the consts for the
 * current look.
 */
using System.Drawing;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	public class SchedDateStyle : ItemStyle
	{
		#region Reset()
		public override void Reset() 
		{
			BeginUpdate();
			try
			{				
				base.Reset();
				// Any look other than Office2007 uses the Office 2010 values.
				switch( Look )
				{
					case ControlViewLook.Office2007:
						BrushStyle.Brush = new SolidBrush(EventStyles2007Consts.DefaultSchedAreaBackColor);
						// A new Font and a new brush are created on every reset.
						FontStyle.Font = new Font(Common.Styles.StylesConsts.DefaultFontName, EventStyles2007Consts.DefaultSchedDateFontSize);
						break;
					default:
						BrushStyle.Brush = new SolidBrush(EventStyles2010Consts.DefaultSchedAreaBackColor);
						FontStyle.Font = new Font(Common.Styles.StylesConsts.DefaultFontName, EventStyles2010Consts.DefaultSchedDateFontSize);
                        break;                    
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		#endregion Reset()
	}
}
