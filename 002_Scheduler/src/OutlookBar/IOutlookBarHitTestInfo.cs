/*
 * Declares a hit-test result for the bar: the OutlookBarHitTest area plus the group and section
 * found there.
 */
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
	public interface IOutlookBarHitTestInfo :
		IHitTestInfo
	{
		IOutlookBarGroup Group
		{
			get; set;
		}
		IOutlookBarSection Section
		{
			get; set;
		}
		OutlookBarHitTest HitTest
		{
			get; set;
		}
	}
}
