/*
 * Declares a group's style: a control view style that also nests an IOutlookBarSectionsStyle.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;


namespace VelneNo.Scheduler.OutlookBar.Styles
{
  public interface IOutlookBarGroupStyle :
		IControlViewStyle, INotify, IUpdate
  {
    void ResetSectionsStyle();

    IOutlookBarSectionsStyle SectionsStyle
    {
      get;
      set;
    }
	}
}
