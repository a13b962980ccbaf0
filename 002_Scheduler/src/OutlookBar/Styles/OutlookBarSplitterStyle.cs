/*
 * Style for the outlook bar splitter. Its only change to ControlViewStyle is that CreateViewStyle
 * returns an OutlookBarSplitterViewStyle, so the item style it builds is of that type.
 */
using System.Windows.Forms;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.OutlookBar;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
	public class OutlookBarSplitterStyle : ControlViewStyle
	{
		#region Constructors & Destructors

		#region OutlookBarSplitterStyle()
		public OutlookBarSplitterStyle() : base()
		{
		}
		#endregion OutlookBarSplitterStyle()
		
		#endregion Constructors & Destructors

		#region Protected

		#region Methods

		#region CreateViewStyle()
		protected override IItemStyle CreateViewStyle()
		{
			return new OutlookBarSplitterViewStyle();
		}
		#endregion CreateViewStyle()
		
		#endregion Methods
		
		#endregion Protected
	}
}
