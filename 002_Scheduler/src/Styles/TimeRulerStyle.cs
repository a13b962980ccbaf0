/*
 * Restores the time ruler's default appearance. Reset first lets the base style reset itself. It
 * then overwrites the text color, background color, border pen and font with the constants for the
 * current Look, all inside a single BeginUpdate/EndUpdate bracket.
 */
using System.Drawing;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

using MemberInfo = System.Reflection.MemberInfo;//Avoid conflicting when using Nested Types.
using DataColumn = System.Data.DataColumn;

namespace VelneNo.Scheduler.Styles
{
	#region ITimeRulerStyle
	/// <summary>
	/// Represents style for the time ruler of the <see cref="VelneNo.Scheduler.Control"/>.
	/// </summary>
	public class TimeRulerStyle : ItemStyle
	{
		#region public methods
		/// <summary>
		/// Reset current <see cref="VelneNo.Scheduler.Styles.ITimeRulerStyle"/> to default value.
		/// </summary>
		public override void Reset()
		{
			// The try/finally makes sure EndUpdate runs even if creating the pen or font below
			// throws.
			BeginUpdate();
			try
			{
				// The base reset runs first so the look-specific values below override its
				// defaults instead of being replaced by them.
				base.Reset();
				switch (Look)
				{
					case (ControlViewLook.Office2007):
						ColorStyle.Color = EventStyles2007Consts.DefaultTimeRulerForeColor;
						BrushStyle.BackColor = EventStyles2007Consts.DefaultTimeRulerBackColor;
						PenStyle.Pen = new Pen(EventStyles2007Consts.DefaultTimeRulerBorderColor);
						FontStyle.Font = new Font(EventStyles2007Consts.DefaultTimeRulerFontName, EventStyles2007Consts.DefaultTimeRulerFontSize, EventStyles2007Consts.DefaultTimeRulerFontStyle);
						break;
					case (ControlViewLook.Office2010):
					// Office2010 and any Look value not listed share these 2010 defaults.
					default:
						ColorStyle.Color = EventStyles2010Consts.DefaultTimeRulerForeColor;
						BrushStyle.BackColor = EventStyles2010Consts.DefaultTimeRulerBackColor;
						PenStyle.Pen = new Pen(EventStyles2010Consts.DefaultTimeRulerBorderColor);
                        FontStyle.Font = new Font(EventStyles2010Consts.DefaultTimeRulerFontName, EventStyles2010Consts.DefaultTimeRulerFontSize, EventStyles2010Consts.DefaultTimeRulerFontStyle);
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

        #endregion
	}
	#endregion
}
