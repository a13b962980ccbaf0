/*
 * Declares the event view's style. It extends the date view style with the time-kind and label
 * styles and adds item styles for appointments: plain and timed appointments, the appointment
 * area, headers, hints and time items. It also covers the next-appointment marks in normal, active
 * and inactive states, and the "more" area. Nearly every property has a matching Reset method.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Styles
{
  public interface IEventViewStyle :
    IDateViewStyle, INotify, IUpdate, IDisposable, ITimeKindStyle, IItemLabelStyle
	{
    void ResetAppointmentStyle();
    void ResetTimeAppointmentStyle();
    void ResetAppointmentAreaStyle();
    void ResetHeaderStyle();
    void ResetHeaderActiveStyle();
    void ResetAppointmentHintItemStyle();
    void ResetTimeItemStyle();

    void ResetNextAppointmentStyle();
    void ResetNextAppointmentActiveStyle();
    void ResetNextAppointmentInactiveStyle();
    void ResetMoreAreaStyle();
   
    IItemStyle AppointmentStyle
    {
			get;
			set;
    }
    IItemStyle TimeAppointmentStyle
    {
			get;
			set;
    }
    IItemStyle AppointmentAreaStyle
    {
			get;
			set;
    }
    IItemStyle HeaderStyle
    {
			get;
			set;
    }
    IItemStyle HeaderActiveStyle
    {
			get;
			set;
    }
    IItemStyle AppointmentHintItemStyle
    {
			get;
			set;
    }
    IItemStyle NextAppointmentStyle
    {
			get;
			set;
    }
    IItemStyle NextAppointmentActiveStyle
    {
			get;
			set;
    }
    IItemStyle NextAppointmentInactiveStyle
    {
			get;
			set;
    }
    IItemStyle MoreAreaStyle
    {
			get;
			set;
    }
    /// <summary>
    /// The active variant of the "more" area, alongside MoreAreaStyle.
    /// </summary>
    IItemStyle MoreAreaActiveStyle
    {
			get;
			set;
    }
    IItemStyle TimeItemStyle
    {
			get;
			set;
    }

	}

}
