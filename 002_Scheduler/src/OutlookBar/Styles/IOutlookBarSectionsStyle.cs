/*
 * Declares the style for sections: one IItemStyle for the normal state and one for the hot state,
 * each resettable.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;


namespace VelneNo.Scheduler.OutlookBar.Styles
{
  public interface IOutlookBarSectionsStyle :
		IControlViewStyle, INotify, IUpdate
  {
    void ResetNormalStyle();
    void ResetHotStyle();

    IItemStyle NormalStyle
    {
      get;
      set;
    }
		IItemStyle HotStyle
    {
      get;
      set;
    }
  }
}
