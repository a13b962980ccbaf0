/*
 * Declares the bar's group list: an IList with Move between two indexes, a CollapsedCount and a
 * reference to its bar.
 */
using System.Collections.Generic;

namespace VelneNo.Scheduler.OutlookBar
{
	public interface IOutlookBarGroups :
    IList<IOutlookBarGroup>
  {
    void Move(int curIndex, int newIndex);
    int CollapsedCount
    {
      get;
    }
    IOutlookBar OutlookBar
    {
      get;
    }
	}
}
