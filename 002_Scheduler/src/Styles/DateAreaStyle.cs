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
	#region IDateAreaStyle
	/// <summary>
	/// Represents style for the date area frame of the <see cref="VelneNo.Scheduler.Control"/>.
	/// </summary>
	public class DateAreaStyle : ItemStyle
	{
		#region public methods
		/// <summary>
		/// Reset current <see cref="VelneNo.Scheduler.Styles.IDateAreaStyle"/> to default value.
		/// </summary>
		public override void Reset()
		{
			// base.Reset and the look-specific values below fall inside one update.
			BeginUpdate();
			try
			{
				// base.Reset must run first, or its defaults would overwrite the look-specific
				// values.
				base.Reset();
				switch (Look)
				{
					case (ControlViewLook.Office2007):
						BrushStyle.BackColor = EventStyles2007Consts.DefaultDateAreaBackColor;
						BorderStyle.BorderColor = EventStyles2007Consts.DefaultDateAreaBorderColor;
						BorderStyle.BorderSide = Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
						break;
					case (ControlViewLook.Office2010):
					// Any look other than Office2007 gets the 2010 defaults. Both looks leave the
					// top border off.
					default:
						BrushStyle.BackColor = EventStyles2010Consts.DefaultDateAreaBackColor;
						BorderStyle.BorderColor = EventStyles2010Consts.DefaultDateAreaBorderColor;
						BorderStyle.BorderSide = Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		#endregion
		#region public constructor
		/// <summary>
		/// Create instance of <see cref="VelneNo.Scheduler.Styles.DateAreaStyle"/>.
		/// </summary>
		public DateAreaStyle()
		{
		}
		#endregion
	}
	#endregion
}
