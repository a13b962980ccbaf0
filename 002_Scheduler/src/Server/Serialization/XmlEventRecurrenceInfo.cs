/*
 * Mirrors an event recurrence for XML serialization in the same way as the item mirror. Getters
 * read the attached recurrence when present and their own fields otherwise; setters store the
 * field and forward to the recurrence when attached. Load copies the recurrence's values into the
 * fields before writing, and FixupReferences attaches a recurrence after reading and replays the
 * fields into it. MaxDate travels as a round-trip formatted string, and Count and MaxDate are
 * written only when they differ from the EventConsts defaults.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Server.Serialization
{
	public class XmlEventRecurrenceInfo : ISerializationInfo
	{
		private IEventRecurrence owner;

		#region Attributes

		#region RecurrenceType

		/// <summary>
		/// Field initializers hold the defaults, since the parameterless constructor does nothing.
		/// </summary>
		private RecurrenceType recurrenceType = VelneNo.Scheduler.Server.RecurrenceType.None;

		[DefaultValue(VelneNo.Scheduler.Server.RecurrenceType.None)]
		public RecurrenceType RecurrenceType
		{
			get 
			{
				return owner != null ? owner.RecurrenceType : recurrenceType;
			}
			set 
			{
				recurrenceType = value;
				if( owner != null )
					owner.RecurrenceType = value;
			}
		}
		#endregion RecurrenceType

		#region Range
		private RecurrenceRange range = RecurrenceRange.Day;

		/// <summary>
		/// Range has no DefaultValue attribute, so it is always written, even at its Day default.
		/// </summary>
		public RecurrenceRange Range
		{
			get 
			{
				return owner != null ? owner.Range : range;
			}
			set 
			{
				range = value;
				if( owner != null )
					owner.Range = value;
			}
		}
		#endregion Range

		#region Count
		private int count = EventConsts.DefaultRecurrenceCount;

		public int Count
		{
			get 
			{
				return owner != null ? owner.Count : count;
			}
			set 
			{
				count = value;
				if( owner != null )
					owner.Count = value;
			}
		}
		#endregion Count

		#region MaxDate
		/// <summary>
		/// The "o" round-trip format keeps full tick precision and the DateTimeKind marker, unlike
		/// the item's Start and Finish strings.
		/// </summary>
		private string maxDate = EventConsts.DefaultRecurrenceMaxDate.ToString("o", DateTimeFormatInfo.InvariantInfo);

		public string MaxDate
		{
			get 
			{
				return owner != null ? owner.MaxDate.ToString("o", DateTimeFormatInfo.InvariantInfo) : maxDate;
			}
			set 
			{
				maxDate = value;
				if( owner != null )
				{
					DateTime dateTime = DateTime.MinValue;
					// Parsed with DateTimeStyles.None, so a value that carries Z or an offset is
					// converted to local time. Text that fails to parse leaves the owner's MaxDate
					// unchanged, while the field keeps the text.
					if( DateTime.TryParse(value, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateTime) )
						owner.MaxDate = dateTime;
				}
			}
		}
		#endregion MaxDate

		#region Id
		
		/// <summary>
		/// Id, DayOfMonth, DaysOfWeek, Instance, Interval and MonthOfYear have no DefaultValue, so
		/// each is written every time, holding the zero value when never set.
		/// </summary>
		private int id;
		
		public int Id
		{
			get 
			{
				return owner != null ? owner.Id : id;
			}
			set 
			{
				id = value;
				if( owner != null )
					owner.Id = value;
			}
		}
		
		#endregion Id

		#region DayOfMonth
		
		private int dayOfMonth;
		
		public int DayOfMonth
		{
			get
			{
				return owner != null ? owner.DayOfMonth : dayOfMonth;
			}
			set
			{
				dayOfMonth = value;
				if( owner != null )
					owner.DayOfMonth = value;
			}
		}
		
		#endregion DayOfMonth

		#region DaysOfWeek
		
		private WeekDay daysOfWeek;
		
		public WeekDay DaysOfWeek
		{
			get
			{
				return owner != null ? owner.DaysOfWeek : daysOfWeek;
			}
			set
			{
				daysOfWeek = value;
				if( owner != null )
					owner.DaysOfWeek = value;
			}
		}
		
		#endregion DaysOfWeek

		#region Instance
		
		private int instance;
		
		public int Instance
		{
			get
			{
				return owner != null ? owner.Instance : instance;
			}
			set
			{
				instance = value;
				if( owner != null )
					owner.Instance = value;
			}
		}
		
		#endregion Instance

		#region Interval
		
		private int interval;
		
		public int  Interval
		{
			get
			{
				return owner != null ? owner.Interval : interval;
			}
			set
			{
				interval = value;
				if( owner != null )
					owner.Interval = value;
			}
		}
		
		#endregion Interval

		#region MonthOfYear
		
		private int monthOfYear;
		
		public int  MonthOfYear
		{
			get
			{
				return owner != null ? owner.MonthOfYear : monthOfYear;
			}
			set
			{
				monthOfYear = value;
				if( owner != null )
					owner.MonthOfYear = value;
			}
		}
		
		#endregion MonthOfYear

		#endregion Attributes

        #region Constructors

		#region XmlEventRecurrenceInfo()

		public XmlEventRecurrenceInfo() : base()
		{
		}

		#endregion XmlEventRecurrenceInfo()

        #region XmlEventRecurrenceInfo(IEventRecurrence owner)

		public XmlEventRecurrenceInfo(IEventRecurrence owner) : this()
		{
			this.owner = owner;
		}

		#endregion XmlEventRecurrenceInfo(IEventRecurrence owner)

        #endregion Constructors

		#region Public

		#region ShouldSerializeMaxDate
		/// <summary>
		/// XmlSerializer calls this to decide whether to write MaxDate. Without an owner it always
		/// returns true; with one, MaxDate is written only when it differs from
		/// EventConsts.DefaultRecurrenceMaxDate. When MaxDate is omitted, the field initializer
		/// supplies that default on read.
		/// </summary>
		public virtual bool ShouldSerializeMaxDate()
		{
			return (owner == null) || (owner.MaxDate != EventConsts.DefaultRecurrenceMaxDate);
		}
		#endregion ShouldSerializeMaxDate

		#region ShouldSerializeCount
		/// <summary>
		/// Count follows the same rule against EventConsts.DefaultRecurrenceCount.
		/// </summary>
		public virtual bool ShouldSerializeCount()
		{
			return (owner == null) || (owner.Count != EventConsts.DefaultRecurrenceCount);
		}
		#endregion ShouldSerializeCount

		#region Load()
		
		/// <summary>
		/// Copies the attached recurrence's current values into the fields; does nothing without an
		/// owner.
		/// </summary>
		public void Load()
		{
			if( owner == null )
				return;
			recurrenceType = RecurrenceType;
			range = Range;
			count = Count;
			maxDate = MaxDate;
			id = Id;
			dayOfMonth = DayOfMonth;
			daysOfWeek = DaysOfWeek;
			instance = Instance;
			interval = Interval;
			monthOfYear = MonthOfYear;
		}
		
		#endregion Load()
	    
		#region FixupReferences()
		
		/// <summary>
		/// Attaches the recurrence and pushes the fields into it, starting with RecurrenceType. The
		/// explicit cast throws InvalidCastException when owner is not an IEventRecurrence.
		/// </summary>
		public void FixupReferences(object owner)
		{
			this.owner = (IEventRecurrence)owner;
			RecurrenceType = recurrenceType;
			Range = range;
			Count = count;
			MaxDate = maxDate;
			Id = id;
			DayOfMonth = dayOfMonth;
			DaysOfWeek = daysOfWeek;
			Instance = instance;
			Interval = interval;
			MonthOfYear = monthOfYear;
		}
		
		#endregion FixupReferences()

		#endregion Public
	}
}
