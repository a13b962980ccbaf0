/*
 * Supplies the built-in colour for an important label, chosen by the current look.
 */
using System.Drawing;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Styles
{
	public class LabelImportantStyle : ItemLabelStyle
	{
		public override Color LabelColor
		{
			get 
			{
				switch (this.Look)
				{
					case ControlViewLook.Office2007:
						return EventStyles2007Consts.DefaultImportantLabelColor;
                    // Any look except Office2007 gets the 2010 colour.
                    default:
						return EventStyles2010Consts.DefaultImportantLabelColor;
				}
			}
		}
	}
}
