/*
 * Event view hit test result that adds the date and time range found, the row and column, and the
 * event item and appointment under the point.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	public interface IEventHitTestInfo : IHitTestInfo
	{
		DateTime DateTime
		{
			get;
			set;
		}
		DateTime Start
		{
			get;
			set;
		}
		DateTime Finish
		{
			get;
			set;
		}
		int Row
		{
			get;
			set;
		}
		int Column
		{
			get;
			set;
		}
		/// <summary>
		/// Duration has only a getter, unlike Start and Finish, so it cannot be set directly.
		/// </summary>
		TimeSpan Duration
		{
			get;
		}
		IEventItem Item
		{
			get;
			set;
		}
		IAppointment Appointment
		{
			get;
			set;
		}
		int Level
		{
			get;
			set;
		}
		bool Selected
		{
			get;
			set;
		}
		bool Temporary
		{
			get;
			set;
		}
		bool IsAppointment
		{
			get;
		}
		/// <summary>
		/// Hides the base HitTest with EventHitTest, so code holding the base interface reads the
		/// base property instead.
		/// </summary>
		new EventHitTest HitTest
		{
			get;
			set;
		}
	}
}
