/*
 * Declares the day view's style. It takes everything from the event and date view styles and adds
 * item styles for the date area, the time ruler and its today variant, the work area, the day area
 * and whole hours. Each of these has its own Reset method.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
  public interface IDayViewStyle : 
    IEventViewStyle, IDateViewStyle, INotify, IUpdate, IDisposable
	{
    void ResetWorkAreaStyle();
    void ResetTimeRulerStyle();
    void ResetDayAreaStyle();
    void ResetDateAreaStyle();
    void ResetWholeHourStyle();
    void ResetTimeRulerTodayStyle();
    
    IItemStyle DateAreaStyle
    {
			get;
			set;
    }
    IItemStyle TimeRulerStyle
    {
			get;
			set;
    }
    IItemStyle TimeRulerTodayStyle
    {
			get;
			set;
    }
    IItemStyle WorkAreaStyle
    {
			get;
			set;
    }
    IItemStyle DayAreaStyle
    {
			get;
			set;
    }
    IItemStyle WholeHourStyle
    {
      get;
      set;
    }
	}
}
