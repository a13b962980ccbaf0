/*
 * Lists the areas of the outlook bar that a hit test can report, with NoWhere for none.
 */
namespace VelneNo.Scheduler.OutlookBar
{
	public enum OutlookBarHitTest
	{
		NoWhere,
		View,
		Group,
		Section,
		SelectedGroup,
		Splitter,
		BottomBar
	}

}
