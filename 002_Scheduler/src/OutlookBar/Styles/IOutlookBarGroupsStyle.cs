/*
 * Declares the style set for the bar's groups, one IItemStyle per state: normal, active, hot,
 * active and hot together, and selected. Each state has its own Reset method, and Reset, Assign
 * and Clone act on the whole set.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;


namespace VelneNo.Scheduler.OutlookBar.Styles
{
  public interface IOutlookBarGroupsStyle :
		INotify, INotifier, IUpdate, IDisposable
  {
    void Reset();
		void Assign(IOutlookBarGroupsStyle source);
		IOutlookBarGroupsStyle Clone();

    void ResetNormalStyle();
    void ResetActiveStyle();
    void ResetHotStyle();
    void ResetActiveHotStyle();
    void ResetSelectedStyle();

    IItemStyle NormalStyle
    {
      get;
      set;
    }
    IItemStyle ActiveStyle
    {
      get;
      set;
    }
    IItemStyle HotStyle
    {
      get;
      set;
    }
    IItemStyle ActiveHotStyle
    {
      get;
      set;
    }
    IItemStyle SelectedStyle
    {
      get;
      set;
    }
  }
}
