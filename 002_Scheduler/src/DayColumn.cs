/*
 * Represents one day column, which owns an appointment collection, a selected flag and a date, and
 * reports changes through its EventNotify base. A selection change calls Update with
 * NotifyReason.Invalidate, while a date change calls the plain Update. Index is looked up among
 * the day columns of the first notifier when that notifier is an IDayView.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Calendar.Styles;

namespace VelneNo.Scheduler
{
	public class DayColumn : EventNotify, IDayColumn
	{
	    #region Constructors & Destructors

		#region DayColumn()

		public DayColumn() : base()
		{
			// Created once here; the property has no setter, so the collection lives as long as
			// the column.
			this.appointments = new Appointments();
		}

		#endregion DayColumn()

		#endregion Constructors & Destructors

		#region Event handling

		protected virtual void OnSelectedChanged()
		{
			Update(null, NotifyReason.Invalidate);
		}

		protected virtual void OnDateChanged()
		{
			Update();
		}

		#endregion Event handling

		#region Fields & Properties

		#region Appointments

		private IAppointments appointments;

		public virtual IAppointments Appointments
		{
			get
			{
				return this.appointments;
			}
		}

		#endregion Appointments

		#region Selected

		private bool selected = false;

		public virtual bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				if( this.selected != value )
				{
					this.selected = value;
					OnSelectedChanged();
				}
			}
		}

		#endregion Selected

		#region DateTime

		private DateTime dateTime;

		public virtual DateTime DateTime
		{
			get
			{
				return dateTime;
			}
			set
			{
				// The time part is dropped, so a value at 14:30 becomes midnight of that day, and
				// setting the same day at another time raises no change. MinValue and MaxValue are
				// kept as they are.
				if( value != DateTime.MaxValue && value != DateTime.MinValue )
					value = value.Date;
				if( dateTime != value )
				{
					dateTime = value;
					OnDateChanged();
				}
			}
		}

		#endregion DateTime

		#region Index

		public virtual int Index
		{
			get 
			{
				// Returns -1 when the column has no notifiers or when its first notifier is not an
				// IDayView.
				if( this.Notifiers.Count > 0 && this.Notifiers[0] is IDayView )
					return ( (IDayView)this.Notifiers[0] ).DayColumns.IndexOf(this);
				else
					return -1;
			}
		}

		#endregion Index

		#endregion Fields & Properties

	}
}
