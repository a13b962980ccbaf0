/*
 * Stores the recurrence settings of one event item: the pattern type, interval, instance, days of
 * week, day of month, month of year and an identifier, plus a limit given by range, count and
 * maximum date. Each property setter ignores a value equal to the current one; otherwise it stores
 * the value and calls its On...Changed hook, and every hook calls Update, which asks the owning
 * item to update itself. Assign and Clone copy settings through those setters. The
 * SerializationInfo property hands the object to an XML info object for saving and loading.
 */
using System;
using System.ComponentModel;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
    public class EventRecurrence : IEventRecurrence
    {
        private int id;
        /// <summary>
        /// The owning item. It may be null, in which case changes are stored without any item
        /// update.
        /// </summary>
        private IEventItem item;

        /// <summary>
        /// Defaults: range Day, type None, and count and maximum date from EventConsts. The int
        /// fields and daysOfWeek start at their zero default.
        /// </summary>
        private RecurrenceRange range = RecurrenceRange.Day;
        
        private int count = EventConsts.DefaultRecurrenceCount;
        private DateTime maxDate = EventConsts.DefaultRecurrenceMaxDate;
 
        private RecurrenceType recurrenceType = Server.RecurrenceType.None;

        private int interval;
        private int instance;
        private WeekDay daysOfWeek;
        private int dayOfMonth;
        private int monthOfYear;

        public EventRecurrence(IEventItem item)
        {
            this.item = item;
        }

        #region Protected methods        
        protected virtual IEventRecurrence CreateRecurrence()
        {
            return new EventRecurrence(item);
        }

        /// <summary>
        /// This is the single route from any property change to the owning item; subclasses can
        /// override it to add work.
        /// </summary>
        protected virtual void Update()
        {
            if (item != null)
                item.Update();
        }

        protected virtual void OnRecurrenceTypeChanged()
        {
            Update();
        }

        protected virtual void OnRangeChanged()
        {
            Update();
        }

        protected virtual void OnIntervalChanged()
        {
            Update();
        }

        protected virtual void OnInstanceChanged()
        {
            Update();
        }

        protected virtual void OnDayOfMonthChanged()
        {
            Update();
        }

        protected virtual void OnMonthOfYearChanged()
        {
            Update();
        }

        protected virtual void OnDaysOfWeekChanged()
        {
            Update();
        }

        protected virtual void OnIdChanged()
        {
            Update();
        }

        protected virtual void OnCountChanged()
        {
            Update();
        }

        protected virtual void OnMaxDateChanged()
        {
            Update();
        }
        #endregion Protected methods

        #region Public methods
        /// <summary>
        /// Copies through the public setters one at a time, so each value that actually differs
        /// calls item.Update separately, with no batching. For example, a source that differs only
        /// in Interval and Count causes two updates. The limit fields are copied first, and the
        /// source must not be null.
        /// </summary>
        public virtual void Assign(IEventRecurrence source)
        {
            Range = source.Range;
            Count = source.Count;
            MaxDate = source.MaxDate;

            Id = source.Id;
            RecurrenceType = source.RecurrenceType;
            Interval = source.Interval;
            Instance = source.Instance;
            DaysOfWeek = source.DaysOfWeek;
            DayOfMonth = source.DayOfMonth;
            MonthOfYear = source.MonthOfYear;
        }

        /// <summary>
        /// CreateRecurrence binds the copy to the same item, so changes made while filling the
        /// copy, and later changes to it, also call that item's Update.
        /// </summary>
        public IEventRecurrence Clone()
        {
            IEventRecurrence recurrence = CreateRecurrence();
            recurrence.Assign(this);
            return recurrence;
        }

        /// <summary>
        /// Only the recurrence type, range and count have reset methods; the other settings go back
        /// to their starting values only by assignment.
        /// </summary>
        public virtual void ResetRecurrenceType()
        {
            RecurrenceType = Server.RecurrenceType.None;
        }

        public virtual void ResetRange()
        {
            Range = RecurrenceRange.Day;
        }

        public virtual void ResetCount()
        {
            Count = EventConsts.DefaultRecurrenceCount;
        }
        #endregion Public methods

        #region Properties
        public virtual RecurrenceType RecurrenceType
        {
            get
            {
                return recurrenceType;
            }
            set
            {
                // Every setter follows this pattern: equal values are ignored, so reassigning the
                // current value never triggers an item update.
                if (recurrenceType != value)
                {
                    recurrenceType = value;
                    OnRecurrenceTypeChanged();
                }
            }
        }

        public virtual RecurrenceRange Range
        {
            get { return range; }
            set
            {
                if (range != value)
                {
                    range = value;
                    OnRangeChanged();
                }
            }
        }

        public virtual int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                if (interval != value)
                {
                    interval = value;
                    OnIntervalChanged();
                }
            }
        }

        public virtual int Instance
        {
            get
            {
                return instance;
            }
            set
            {
                if (instance != value)
                {
                    instance = value;
                    OnInstanceChanged();
                }
            }
        }

        public virtual int DayOfMonth
        {
            get
            {
                return dayOfMonth;
            }
            set
            {
                if (dayOfMonth != value)
                {
                    dayOfMonth = value;
                    OnDayOfMonthChanged();
                }
            }
        }

        public virtual int MonthOfYear
        {
            get
            {
                return monthOfYear;
            }
            set
            {
                if (monthOfYear != value)
                {
                    monthOfYear = value;
                    OnMonthOfYearChanged();
                }
            }
        }

        public WeekDay DaysOfWeek
        {
            get
            {
                return daysOfWeek;
            }
            set
            {
                if (daysOfWeek != value)
                {
                    daysOfWeek = value;
                    OnDaysOfWeekChanged();
                }
            }
        }

        /// <summary>
        /// Id changes also go through Update, like the pattern settings.
        /// </summary>
        public virtual int Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    OnIdChanged();
                }
            }
        }

        public virtual int Count
        {
            get { return count; }
            set 
            {
                if (count != value)
                {
                    count = value;
                    OnCountChanged();
                }
            }
        }

        public virtual DateTime MaxDate
        {
            get { return maxDate; }
            set 
            {
                if (maxDate != value)
                {
                    maxDate = value;
                    OnMaxDateChanged();
                }
            }
        }
        #endregion Properties

        #region ISerializationSupport Members
        /// <summary>
        /// Hidden from the property grid and from designer code generation.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ISerializationInfo SerializationInfo
        {
            // Each read builds a new XmlEventRecurrenceInfo around this object rather than reusing
            // one.
            get { return new XmlEventRecurrenceInfo(this); }
            // Assigning passes this object to the info's FixupReferences; a null value throws
            // NullReferenceException.
            set { value.FixupReferences(this); }
        }
        #endregion ISerializationSupport Members
    }
}
