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
	#region IItemStyle
	/// <summary>
	/// Represents style for the label of the other resources.
	/// </summary>
	public class LabelOtherStyle : ItemLabelStyle
	{
		/// <summary>
		/// Create instance of <see cref="VelneNo.Scheduler.Styles.LabelOtherStyle"/>.
		/// </summary>
		public LabelOtherStyle() 
		{
		}

		/// <summary>
		/// Gets the color of the label.
		/// </summary>
		public override Color LabelColor
		{
			get
			{
				// Computed on every read from the current Look, with nothing stored. Any look
				// other than Office2007 returns the 2010 colour.
				switch (Look)
				{
					case (ControlViewLook.Office2007):
						return EventStyles2007Consts.DefaultOtherLabelColor;
					case (ControlViewLook.Office2010):
					default:
						return EventStyles2010Consts.DefaultOtherLabelColor;
				}
			}
		}
	}
	#endregion
}
