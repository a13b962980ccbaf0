/*
 * Declares the outlook bar control, which holds a list of groups, one of them selected. Groups are
 * made with CreateGroup and then added or removed explicitly. MoveNext, MovePrev and UpdateLayout
 * act on the bar as a whole. Style and Images are settable. GroupClick and GetImageIndex let the
 * host react to clicks and supply image indexes.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.OutlookBar.Styles;

namespace VelneNo.Scheduler.OutlookBar
{
  public interface IOutlookBar :
    IControlView, INotifier, IViewPaint
  {
    void AddGroup(IOutlookBarGroup group);
		void RemoveGroup(IOutlookBarGroup group);

    IOutlookBarGroup CreateGroup();
    void MoveNext();
    void MovePrev();
    void UpdateLayout();
    IOutlookBarGroups Groups
    {
      get;
    }
		IOutlookBarStyle Style
		{
			get;
			set;
		}
    IOutlookBarGroup SelectedGroup
    {
      get;
      set;
    }
    IOutlookBarImages Images
    {
      get;
      set;
    }
    bool ShowGroupHeader
    {
      get; set;
    }
    event EventHandler<GroupClickEventArgs> GroupClick;
    event EventHandler<GetImageIndexEventArgs> GetImageIndex;
  }
}
