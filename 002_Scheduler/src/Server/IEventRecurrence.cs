/*
 * Declares a recurrence rule. It has a RecurrenceType and a RecurrenceRange unit, an Interval, a
 * Count and an Instance, a DayOfMonth and MonthOfYear, days of the week, a MaxDate and an Id.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
	public interface IEventRecurrence
	{

		void Assign(IEventRecurrence source);
		IEventRecurrence Clone();

    void ResetRange();
    void ResetCount();
    void ResetRecurrenceType();

    RecurrenceType RecurrenceType
    {
			get;
			set;
    }
    RecurrenceRange Range
    {
			get;
			set;
    }
		int Id
		{
			get;
			set;
		}
		int Count
		{
			get;
			set;
		}
		int Interval
		{
			get;
			set;
		}
		int Instance
		{
			get;
			set;
		}
		int DayOfMonth
		{
			get;
			set;
		}
		int MonthOfYear
		{
			get;
			set;
		}
    /// <summary>
    /// WeekDay is a flags value, so Monday and Wednesday together are 0x02 | 0x08 = 0x0A.
    /// </summary>
    WeekDay DaysOfWeek
    {
			get;
			set;
    }
    DateTime MaxDate
    {
			get;
			set;
    }
		ISerializationInfo SerializationInfo
		{
			get;
			set;
		}
	}
}
