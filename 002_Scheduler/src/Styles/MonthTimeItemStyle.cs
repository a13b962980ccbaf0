/*
 * Resets a month-view time item style to per-look defaults: foreground color, vertical gradient
 * brush, border color and a border on all four sides. Office2007 uses rounded corners, and every
 * other look uses square ones.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Styles
{
	public class MonthTimeItemStyle : ItemStyle
	{
		public override void Reset()
		{
			// All changes are batched between BeginUpdate and EndUpdate. The finally block closes
			// the batch even if an assignment throws. base.Reset runs first so that the
			// look-specific values below overwrite the base defaults.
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
						BorderStyle.BorderColor = EventStyles2007Consts.DefaultMonthTimeItemBorderColor;
						BorderStyle.BorderSide = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						BorderStyle.BorderShape = BorderShape.RoundRect;
						break;
					// Covers Office2010 and any other Look value.
					default:
						ColorStyle.Color = EventStyles2010Consts.DefaultAppointmentForeColor;
						BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2010Consts.DefaultTimeItemStartBackColor, EventStyles2010Consts.DefaultTimeItemEndBackColor, LinearGradientMode.Vertical);
						BrushStyle.GradientMode = LinearGradientMode.Vertical;
						BorderStyle.BorderColor = EventStyles2010Consts.DefaultMonthTimeItemBorderColor;
						BorderStyle.BorderSide = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						BorderStyle.BorderShape = BorderShape.Rectangle;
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
