using System.Drawing;
using System.Drawing.Drawing2D;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	/// <summary>
	/// Represents style of the previous/next date buttons of the <see cref="VelneNo.Scheduler.Scheduler"/>.
	/// The Office 2007 look paints them with images only.
	/// </summary>
	public class PrevNextDateStyle : ItemStyle
	{
		/// <summary>
		/// Reset current style to default value.
		/// </summary>
		public override void Reset()
		{
			BeginUpdate();
			try
			{
				base.Reset();
				switch (Look)
				{
					case (ControlViewLook.Office2010):
						BrushStyle.BackColor = EventStyles2010Consts.DefaultPrevNextDateBackColor;
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
		}
	}

	/// <summary>
	/// Represents style of the previous/next date buttons under the mouse.
	/// </summary>
	public class PrevNextDateHotStyle : PrevNextDateStyle
	{
		/// <summary>
		/// Reset current style to default value.
		/// </summary>
		public override void Reset()
		{
			BeginUpdate();
			try
			{
				base.Reset();
				switch (Look)
				{
					case (ControlViewLook.Office2010):
						BrushStyle.Brush = new LinearGradientBrush(new Rectangle(0, 0, 1, 1),
							EventStyles2010Consts.DefaultPrevNextDateHotStartBackColor,
							EventStyles2010Consts.DefaultPrevNextDateHotEndBackColor, LinearGradientMode.Vertical);
						BrushStyle.GradientMode = LinearGradientMode.Vertical;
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
