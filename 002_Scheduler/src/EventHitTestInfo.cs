using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	#region	IEventHitTestInfo
	/// <summary>
	/// Represent a class that contains information about hit tests.
	/// </summary>
	public class EventHitTestInfo : HitTestInfo, IEventHitTestInfo
	{
		#region private fields
		
		private DateTime dateTime;
		private DateTime start;
		private DateTime finish;
		private int row;
		private int column;
		private IAppointment appointment;
		private IEventItem item;
		private int level;
		private bool selected;
		private bool temporary;

		#endregion

		#region public methods
		/// <summary>
		/// Initialize instance.
		/// </summary>
		public override void Init()
		{
			base.Init();
			// MinValue marks "not set". OnStartDrag tests DateTime against it to reject hits
			// outside any date cell.
			dateTime = DateTime.MinValue;
			start = DateTime.MinValue;
			finish = DateTime.MinValue;
			// -1 marks "no row/column", because 0 is a valid index.
			row = -1;
			column = -1;
			item = null;
			appointment = null;
			level = 0;
			selected = false;
			temporary = false;
		}

		/// <summary>
		/// Assign properties of source object.
		/// </summary>
		/// <param name="source">Instance of the <see cref="VelneNo.Scheduler.Common.IHitTestInfo"/>.</param>
		public override void Assign(IHitTestInfo source)
		{
			base.Assign(source);
			// Event-specific fields are copied only when the source is an IEventHitTestInfo. A
			// plain IHitTestInfo updates only the base fields, and the rest keep their current
			// values.
			IEventHitTestInfo src = source as IEventHitTestInfo;
			if (src != null)
			{
				DateTime = src.DateTime;
				Start = src.Start;
				Finish = src.Finish;
				Row = src.Row;
				Column = src.Column;
				Selected = src.Selected;
				Temporary = src.Temporary;
				Item = src.Item;
				Appointment = src.Appointment;
				Level = src.Level;
			}
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets or sets related date time.
		/// </summary>
		public virtual DateTime DateTime
		{
			get
			{
				return dateTime;
			}
			set
			{
				dateTime = value;
			}
		}
		
		/// <summary>
		/// Gets or sets appointment start date time.
		/// </summary>
		public virtual DateTime Start
		{
			get
			{
				return start;
			}
			set
			{
				start = value;
			}
		}
		
		/// <summary>
		/// Gets or sets appointment finish date time.
		/// </summary>
		public virtual DateTime Finish
		{
			get
			{
				return finish;
			}
			set
			{
				finish = value;
			}
		}
		
		/// <summary>
		/// Gets or sets result of the hit test.
		/// </summary>
		public virtual EventHitTest HitTest
		{
			get
			{
				// The base stores the value as HitTest, so EventHitTest and HitTest must stay
				// cast-compatible in both directions.
				return (EventHitTest)base.HitTest;
			}
			set
			{
				base.HitTest = (VelneNo.Scheduler.Common.HitTest)value;
			}
		}
		
		/// <summary>
		/// Get or sets hit test row.
		/// </summary>
		public virtual int Row
		{
			get
			{
				return row;
			}
			set
			{
				row = value;
			}
		}
		
		/// <summary>
		/// Gets or sets hit test column.
		/// </summary>
		public virtual int Column
		{
			get
			{
				return column;
			}
			set
			{
				column = value;
			}
		}

		/// <summary>
		/// Gets duration time a span between <see cref="VelneNo.Scheduler.EventHitTestInfo.Start"/> and <see cref="VelneNo.Scheduler.EventHitTestInfo.Finish"/>.
		/// </summary>
		public virtual TimeSpan Duration
		{
			get
			{
				// This is negative when Finish is before Start, and zero after Init because both
				// are MinValue.
				return finish.Subtract(start);
			}
		}
		
		/// <summary>
		/// Gets or sets event item.
		/// </summary>
		/// <include file='Docs/EventHitTestInfo.xdoc' path='EventHitTestInfo/Item/*'/>
		public virtual IEventItem Item
		{
			get
			{
				return item;
			}
			set
			{
				item = value;
			}
		}

		/// <summary>
		/// Gets or sets appointment.
		/// </summary>
		/// <include file='Docs/EventHitTestInfo.xdoc' path='EventHitTestInfo/Appointment/*'/>
		public virtual IAppointment Appointment
		{
			get
			{
				return appointment;
			}
			set
			{
				appointment = value;
			}
		}

		/// <summary>
		/// Gets or sets related level.
		/// </summary>
		public virtual int Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}

		/// <summary>
		/// Gets or sets selected state of the appointment.
		/// </summary>
		/// <include file='Docs/EventHitTestInfo.xdoc' path='EventHitTestInfo/Selected/*'/>
		public virtual bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
			}
		}

		/// <summary>
		/// Gets or sets temporary state of the appointment.
		/// </summary>
		/// <include file='Docs/EventHitTestInfo.xdoc' path='EventHitTestInfo/Temporary/*'/>
		public virtual bool Temporary
		{
			get
			{
				return temporary;
			}
			set
			{
				temporary = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the hit test result is an appointment.
		/// </summary>
		public bool IsAppointment
		{
			get
			{
				// Only these two kinds count as appointments. Drag bars, headers and other areas
				// return false even when they lie over an appointment.
				switch (HitTest)
				{
					case EventHitTest.Appointment:
					case EventHitTest.TimeAppointment:
						return true;
					default:
						return false;
				}
			}
		}
		#endregion
		#region public constructor
		/// <summary>
		/// Instantiate object.
		/// </summary>
		public EventHitTestInfo()
		{}
		#endregion
	}
	#endregion
}
