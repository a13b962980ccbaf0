/*
 * Gives the appointment hint its default look. On Reset it sets the text color, a vertical
 * gradient fill, a four-sided border and a border shape. The values come from the Office2007
 * constants when Look is Office2007 and from the Office2010 constants for every other look.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles 
{
	public class AppointmentHintItemStyle:ItemStyle
	{
		public override void Reset()
		{	
			// The finally block ensures EndUpdate runs even if building the brush or any setter
			// throws.
			BeginUpdate();

			try
			{
				base.Reset();
				
				switch(Look)
				{
                    case ControlViewLook.Office2007:
						ColorStyle.Color=EventStyles2007Consts.DefaultAppointmentHintForeColor;
						
						// The gradient brush is created over a 1x1 rectangle. Both end colors take
						// the appointment start and end back colors with their alpha replaced by
						// DefaultHintTransparency through Color.FromArgb(int, Color). With 80,
						// each color is 80 of 255 opaque.
						BrushStyle.Brush=new LinearGradientBrush(new Rectangle(0,0,1,1),
							Color.FromArgb(EventStyles2007Consts.DefaultHintTransparency,EventStyles2007Consts.DefaultAppointmentStartBackColor),
							Color.FromArgb(EventStyles2007Consts.DefaultHintTransparency,EventStyles2007Consts.DefaultAppointmentEndBackColor),
							LinearGradientMode.Vertical);

						BrushStyle.GradientMode=LinearGradientMode.Vertical;

						// The border uses the same alpha as the fill, so the whole hint is equally
						// translucent.
						BorderStyle.BorderColor=Color.FromArgb(EventStyles2007Consts.DefaultHintTransparency,EventStyles2007Consts.DefaultAppointmentBorderColor);
						BorderStyle.BorderSide=System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
						// The rounded shape is the only structural difference from the default
						// branch, which uses a plain rectangle.
						BorderStyle.BorderShape=BorderShape.RoundRect;
						break;

                    // Covers every look other than Office2007, Office2010 included.
                    default:
						ColorStyle.Color=EventStyles2010Consts.DefaultAppointmentHintForeColor;	
						BrushStyle.Brush=new LinearGradientBrush(new Rectangle(0,0,1,1),
							Color.FromArgb(EventStyles2010Consts.DefaultHintTransparency,EventStyles2010Consts.DefaultAppointmentStartBackColor),
							Color.FromArgb(EventStyles2010Consts.DefaultHintTransparency,EventStyles2010Consts.DefaultAppointmentEndBackColor),
							LinearGradientMode.Vertical);

						BrushStyle.GradientMode=LinearGradientMode.Vertical;
					
						BorderStyle.BorderColor=Color.FromArgb(EventStyles2010Consts.DefaultHintTransparency,EventStyles2010Consts.DefaultAppointmentBorderColor);
						BorderStyle.BorderSide=System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
						BorderStyle.BorderShape=BorderShape.Rectangle;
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
