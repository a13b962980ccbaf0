/*
 * A label style whose LabelColor is computed on each read: the Office 2007 business label color
 * for that look, and the Office 2010 one for every other look.
 */
using System.Drawing;

namespace VelneNo.Scheduler.Styles
{
	public class LabelBusinessStyle : ItemLabelStyle
	{
		#region Fields & Properties

		public override Color LabelColor 
		{
			get
			{
				switch( this.Look )
				{
					case Common.ControlViewLook.Office2007:
						return EventStyles2007Consts.DefaultBusinessLabelColor;
                    default:
						return EventStyles2010Consts.DefaultBusinessLabelColor;
				}
			}
		}

		#endregion
	}
}
