/*
 * Resets the appointment-area style to look-dependent defaults: Office2007 takes its colors from
 * the 2007 constants and every other look from the 2010 constants, and both draw a bottom border
 * in the foreground color. The base reset runs first.
 */
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	public class AppointmentAreaStyle : ItemStyle
	{
		public override void Reset()
		{
			this.BeginUpdate();
			try 
			{
				base.Reset();
				switch (Look)
				{
					case Common.ControlViewLook.Office2007:
						// ColorStyle
						ColorStyle.Color = EventStyles2007Consts.DefaultAppointmentAreaForeColor;
						// BrushStyle
						BrushStyle.BackColor = EventStyles2007Consts.DefaultAppointmentAreaBackColor;
						// BorderStyle
						BorderStyle.BorderSide = Border3DSide.Bottom;
						BorderStyle.BorderColor = EventStyles2007Consts.DefaultAppointmentAreaForeColor;
						break;
					default:
						// ColorStyle
						ColorStyle.Color = EventStyles2010Consts.DefaultAppointmentAreaForeColor;
						// BrushStyle
						BrushStyle.BackColor = EventStyles2010Consts.DefaultAppointmentAreaBackColor;
						// BorderStyle
						BorderStyle.BorderSide = Border3DSide.Bottom;
						BorderStyle.BorderColor = EventStyles2010Consts.DefaultAppointmentAreaForeColor;
						break;
				}
			}
			finally 
			{
				// In finally so the update bracket closes even if a setter throws.
				this.EndUpdate();
			}
      }
   }
}
