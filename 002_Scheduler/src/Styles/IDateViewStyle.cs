/*
 * Declares a date view's style: a control view style with one IItemStyle for today and one for
 * other dates, each resettable.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
  public interface IDateViewStyle :
    IControlViewStyle, INotify, IUpdate, IDisposable
  {
    void ResetTodayStyle();
    void ResetDateStyle();

    IItemStyle TodayStyle
    {
      get;
      set;
    }
    IItemStyle DateStyle
    {
      get;
      set;
    }
  }
}
