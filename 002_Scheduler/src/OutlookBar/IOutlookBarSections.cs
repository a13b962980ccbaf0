/*
 * Declares a group's section list: an IList with Move between two indexes and a reference to its
 * group.
 */
using System.Collections.Generic;

namespace VelneNo.Scheduler.OutlookBar
{
	public interface IOutlookBarSections :
    IList<IOutlookBarSection>
  {
    void Move(int curIndex, int newIndex);
    IOutlookBarGroup Group
    {
      get;
    }
  }
}
