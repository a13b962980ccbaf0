/*
 * Resets a time item style to per-look defaults: foreground color, vertical gradient brush, an
 * active shadow, border color, a border on all four sides and a font style. Office2007 uses
 * rounded corners and its own constants, and every other look uses square corners with the 2010
 * constants.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Styles
{
	public class TimeItemStyle : ItemStyle
	{
		public override void Reset()
		{
			// Changes are batched. EndUpdate in the finally block closes the batch even on an
			// exception, and base.Reset runs first so the values set below win.
			BeginUpdate();
			try
			{
				base.Reset();
				switch (Look)
				{
					case ControlViewLook.Office2007:
						ColorStyle.Color = EventStyles2007Consts.DefaultAppointmentForeColor;
						BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2007Consts.DefaultTimeItemStartBackColor, EventStyles2007Consts.DefaultTimeItemEndBackColor, LinearGradientMode.Vertical);
						BrushStyle.GradientMode = LinearGradientMode.Vertical;
						ShadowStyle.Color = StylesConsts.DefaultShadowColor;
						ShadowStyle.Active = true;
						BorderStyle.BorderColor = EventStyles2007Consts.DefaultTimeItemBorderColor;
						BorderStyle.BorderSide = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						BorderStyle.BorderShape = BorderShape.RoundRect;
						// Clears any font and size set earlier, leaving only the style flag from
						// the look's constants.
						FontStyle.Font = null;
						FontStyle.FontSize = 0;
						FontStyle.FontStyle = EventStyles2007Consts.DefaultTimeFontStyle;
						break;
					// Covers Office2010 and any other Look value.
					default:
						ColorStyle.Color = EventStyles2010Consts.DefaultAppointmentForeColor;
						BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2010Consts.DefaultTimeItemStartBackColor, EventStyles2010Consts.DefaultTimeItemEndBackColor, LinearGradientMode.Vertical);
						BrushStyle.GradientMode = LinearGradientMode.Vertical;
						ShadowStyle.Color = StylesConsts.DefaultShadowColor;
						ShadowStyle.Active = true;
						BorderStyle.BorderColor = EventStyles2010Consts.DefaultTimeItemBorderColor;
						BorderStyle.BorderSide = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						BorderStyle.BorderShape = BorderShape.Rectangle;
						FontStyle.Font = null;
						FontStyle.FontSize = 0;
						FontStyle.FontStyle = EventStyles2010Consts.DefaultTimeFontStyle;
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
