/*
 * Declares the bar's top-level style, which nests an IOutlookBarGroupsStyle inside the control
 * view style.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;


namespace VelneNo.Scheduler.OutlookBar.Styles
{
  public interface IOutlookBarStyle :
		IControlViewStyle, INotify, IUpdate
  {
    void ResetGroupsStyle();

    IOutlookBarGroupsStyle GroupsStyle
    {
      get;
      set;
    }
  }
}
