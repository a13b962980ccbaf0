/*
 * Restores the today highlight's default appearance. After the base reset, it sets the text color,
 * a top-to-bottom two-color gradient brush, the border color and an all-sides border for the
 * current Look, inside one BeginUpdate/EndUpdate bracket.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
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
	#region ITodayStyle

	/// <summary>
	/// Represents style for the today highlight of the <see cref="VelneNo.Scheduler.Control"/>.
	/// </summary>
	public class TodayStyle : ItemStyle
	{
		#region public methods
		/// <summary>
		/// Reset current <see cref="VelneNo.Scheduler.Styles.ITodayStyle"/> to default value.
		/// </summary>
		public override void Reset()
		{
			// The try/finally makes sure EndUpdate runs even if building the brush below throws.
			BeginUpdate();
			try
			{
				base.Reset();
				switch (Look)
				{
					case (ControlViewLook.Office2007):
						ColorStyle.Color = EventStyles2007Consts.DefaultTodayForeColor;
						// The gradient brush is built over a 1x1 rectangle at the origin, running
						// from the start color to the end color vertically; GradientMode is also
						// recorded as Vertical on the style.
						BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2007Consts.DefaultTodayStartBackColor, EventStyles2007Consts.DefaultTodayEndBackColor, LinearGradientMode.Vertical);
						BrushStyle.GradientMode = LinearGradientMode.Vertical;
						// Only the 2007 look adds the gloss and highlight effects; the 2010 branch
						// leaves Effect as base.Reset set it.
						BrushStyle.Effect = BrushEffect.Gloss | BrushEffect.Highligth;
						BorderStyle.BorderColor = EventStyles2007Consts.DefaultTodayBorderColor;
						BorderStyle.BorderSide = Border3DSide.All;
						break;
					case (ControlViewLook.Office2010):
					// Office2010 and any Look value not listed share these 2010 defaults.
					default:
						ColorStyle.Color = EventStyles2010Consts.DefaultTodayForeColor;
						BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1), EventStyles2010Consts.DefaultTodayStartBackColor, EventStyles2010Consts.DefaultTodayEndBackColor, LinearGradientMode.Vertical);
						BrushStyle.GradientMode = LinearGradientMode.Vertical;
						BorderStyle.BorderColor = EventStyles2010Consts.DefaultTodayBorderColor;
						BorderStyle.BorderSide = Border3DSide.All;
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
