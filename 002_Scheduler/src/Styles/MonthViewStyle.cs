using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	/// <summary>
	/// Summary description for MonthViewStyle.
	/// </summary>
	public class MonthViewStyle : EventViewStyle, IMonthViewStyle
	{
		#region Fields
		/// <summary>
		/// Each of these is created in the constructor, subscribed to this object, and disposed
		/// with it.
		/// </summary>
		private IItemStyle monthAreaStyle;
		private IItemStyle anotherMonthAreaStyle;
		private IItemStyle weekAreaStyle;
		private IItemStyle weekNumberStyle;
		private IItemStyle weekNumberActiveStyle;
		private IItemStyle weekDaysStyle;
		#endregion

		public MonthViewStyle() 
		{
			// These factories are virtual and run inside the constructor, so an override runs
			// before the subclass constructor body and must not rely on subclass fields.
			monthAreaStyle = CreateMonthAreaStyle();
			anotherMonthAreaStyle = CreateAnotherMonthAreaStyle();
			weekAreaStyle = CreateWeekAreaStyle();
			weekNumberStyle = CreateWeekNumberStyle();
			weekNumberActiveStyle = CreateWeekNumberActiveStyle();
			weekDaysStyle = CreateWeekDaysStyle();

			// Subscribing routes each sub-style's changes to Notification below.
			monthAreaStyle.AddNotifier(this);
			anotherMonthAreaStyle.AddNotifier(this);
			weekAreaStyle.AddNotifier(this);
			weekNumberStyle.AddNotifier(this);
			weekNumberActiveStyle.AddNotifier(this);
			weekDaysStyle.AddNotifier(this);

			// TimeItemStyle comes from the base class. It is subscribed here so Dispose can unhook
			// it symmetrically. AppointmentStyle is not subscribed here.
			TimeItemStyle.AddNotifier(this);
		}

		#region Methods
		/// <summary>
		/// Creates an object that defines the style for the main month's area.
		/// </summary>
		/// <returns></returns>
		protected virtual IItemStyle CreateMonthAreaStyle()
		{
			return new MonthAreaStyle();
		}
		/// <summary>
		/// Creates an object that defines the style for the another months' area.
		/// </summary>
		/// <returns></returns>
		protected virtual IItemStyle CreateAnotherMonthAreaStyle()
		{
			return new AnotherMonthAreaStyle();
		}
		/// <summary>
		/// Creates an object that defines the style for the weeks column (areas where week number is displayed).
		/// </summary>
		/// <returns></returns>
		protected virtual IItemStyle CreateWeekAreaStyle()
		{
			return new WeekAreaStyle();
		}
		/// <summary>
		/// Creates an object that defines the style for the week number.
		/// </summary>
		/// <returns></returns>
		protected virtual IItemStyle CreateWeekNumberStyle()
		{
			return new WeekNumberStyle();
		}
		/// <summary>
		/// Creates an object that defines the style for the calendar week number of the displayed month.
		/// </summary>
		/// <returns></returns>
		protected virtual IItemStyle CreateWeekNumberActiveStyle()
		{
			return new WeekNumberActiveStyle();
		}
		/// <summary>
		/// Creates an object that defines the style for the days of week display in schedule.
		/// </summary>
		/// <returns></returns>
		protected virtual IItemStyle CreateWeekDaysStyle()
		{
			return new WeekDaysStyle();
		}

		/// <summary>
		/// Creates an object that defines the style for the time scale items.
		/// </summary>
		/// <returns></returns>
		protected override IItemStyle CreateTimeItemStyle()
		{
			return new MonthTimeItemStyle();
		}
		/// <summary>
		/// Creates an object that defines the style for the appointments.
		/// </summary>
		/// <returns></returns>
		protected override IItemStyle CreateAppointmentStyle()
		{
			return new MonthAppointmentStyle();
		}
		/// <summary>
		/// OnMonthAreaStyleChanged
		/// </summary>
		protected virtual void OnMonthAreaStyleChanged()
		{
		}
		/// <summary>
		/// OnAnotherMonthAreaStyleChanged
		/// </summary>
		protected virtual void OnAnotherMonthAreaStyleChanged()
		{
		}
		/// <summary>
		/// OnWeekAreaStyleChanged
		/// </summary>
		protected virtual void OnWeekAreaStyleChanged()
		{
		}
		/// <summary>
		/// OnWeekNumberStyleChanged
		/// </summary>
		protected virtual void OnWeekNumberStyleChanged()
		{
		}
		/// <summary>
		/// OnWeekNumberActiveStyleChanged
		/// </summary>
		protected virtual void OnWeekNumberActiveStyleChanged()
		{
		}
		/// <summary>
		/// OnWeekDaysStyleChanged
		/// </summary>
		protected virtual void OnWeekDaysStyleChanged()
		{
		}
		#endregion

		#region IControlViewStyle implementation
		/// <summary>
		/// Assign
		/// </summary>
		/// <param name="source"></param>
		public override void Assign(IControlViewStyle source)
		{
			BeginUpdate();
			try
			{
				// Base settings are copied first.
				base.Assign(source);

				// Month sub-styles are copied only from another IMonthViewStyle. Any other source
				// leaves them unchanged.
				IMonthViewStyle monthViewStyle = source as IMonthViewStyle;
				if (monthViewStyle != null)
				{
					// Values are copied into the existing objects rather than swapping references,
					// so notifier links stay intact and nothing is shared with the source.
					monthAreaStyle.Assign(monthViewStyle.MonthAreaStyle);
					anotherMonthAreaStyle.Assign(monthViewStyle.AnotherMonthAreaStyle);
					weekAreaStyle.Assign(monthViewStyle.WeekAreaStyle);
					weekNumberStyle.Assign(monthViewStyle.WeekNumberStyle);
					weekNumberActiveStyle.Assign(monthViewStyle.WeekNumberActiveStyle);
					weekDaysStyle.Assign(monthViewStyle.WeekDaysStyle);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		public override IControlViewStyle Clone()
		{
			// Always creates a plain MonthViewStyle, so a subclass that does not override Clone
			// loses its own type. Sub-styles are copied by Assign, not shared.
			IMonthViewStyle clone = new MonthViewStyle();
			clone.Assign(this);
			return clone;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Reset()
		{
			BeginUpdate();
			try
			{
				// Base styles reset first, then each month sub-style through its virtual Reset
				// method.
				base.Reset();

				ResetMonthAreaStyle();
				ResetAnotherMonthAreaStyle();
				ResetWeekAreaStyle();
				ResetWeekNumberStyle();
				ResetWeekNumberActiveStyle();
				ResetWeekDaysStyle();
			}
			finally
			{
				EndUpdate();
			}
		}
		/// <summary>
		/// ResetMonthAreaStyle
		/// </summary>
		public virtual void ResetMonthAreaStyle()
		{
			monthAreaStyle.Reset();
		}
		/// <summary>
		/// ResetAnotherMonthAreaStyle
		/// </summary>
		public virtual void ResetAnotherMonthAreaStyle()
		{
			anotherMonthAreaStyle.Reset();
		}
		/// <summary>
		/// ResetWeekAreaStyle
		/// </summary>
		public virtual void ResetWeekAreaStyle()
		{
			weekAreaStyle.Reset();
		}
		/// <summary>
		/// ResetWeekNumberStyle
		/// </summary>
		public virtual void ResetWeekNumberStyle()
		{
			weekNumberStyle.Reset();
		}
		/// <summary>
		/// ResetWeekNumberActiveStyle
		/// </summary>
		public virtual void ResetWeekNumberActiveStyle()
		{
			weekNumberActiveStyle.Reset();
		}
		/// <summary>
		/// ResetWeekDaysStyle
		/// </summary>
		public virtual void ResetWeekDaysStyle()
		{
			weekDaysStyle.Reset();
		}
		#endregion

		#region IMonthViewStyle Members

		/// <summary>
		/// Gets or sets the style to draw the area where one day is displayed.
		/// </summary>
		public virtual IItemStyle MonthAreaStyle
		{
			get { return monthAreaStyle; }
			set
			{
				// Compares references, so assigning the same instance does nothing. The value must
				// not be null: AddNotifier is called on it. After Dispose the field is null and
				// RemoveNotifier throws.
				if (monthAreaStyle != value)
				{
					// The replaced style is only unhooked, not disposed. The new one becomes owned
					// here and is disposed with this object.
					monthAreaStyle.RemoveNotifier(this);
					monthAreaStyle = value;
					monthAreaStyle.AddNotifier(this);
					OnMonthAreaStyleChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the style to draw the area where day from another month is displayed.
		/// </summary>
		public virtual IItemStyle AnotherMonthAreaStyle
		{
			get { return anotherMonthAreaStyle; }
			set
			{
				if (anotherMonthAreaStyle != value)
				{
					anotherMonthAreaStyle.RemoveNotifier(this);
					anotherMonthAreaStyle = value;
					anotherMonthAreaStyle.AddNotifier(this);
					OnAnotherMonthAreaStyleChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the style to draw the month weeks area (areas where week number is displayed).
		/// </summary>
		public virtual IItemStyle WeekAreaStyle
		{
			get { return weekAreaStyle; }
			set
			{
				if (weekAreaStyle != value)
				{
					weekAreaStyle.RemoveNotifier(this);
					weekAreaStyle = value;
					weekAreaStyle.AddNotifier(this);
					OnWeekAreaStyleChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the style to draw the week numbers.
		/// </summary>
		public virtual IItemStyle WeekNumberStyle
		{
			get { return weekNumberStyle; }
			set	
			{
				if (weekNumberStyle != value)
				{
					weekNumberStyle.RemoveNotifier(this);
					weekNumberStyle = value;
					weekNumberStyle.AddNotifier(this);
					OnWeekNumberStyleChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the style to draw the calendar week number of the displayed month.
		/// </summary>
		public virtual IItemStyle WeekNumberActiveStyle
		{
			get { return weekNumberActiveStyle; }
			set
			{
				if (weekNumberActiveStyle != value)
				{
					weekNumberActiveStyle.RemoveNotifier(this);
					weekNumberActiveStyle = value;
					weekNumberActiveStyle.AddNotifier(this);
					OnWeekNumberActiveStyleChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the style to draw the days of week on schedule display.
		/// </summary>
		public virtual IItemStyle WeekDaysStyle
		{
			get { return weekDaysStyle; }
			set
			{
				if (weekDaysStyle != value)
				{
					weekDaysStyle.RemoveNotifier(this);
					weekDaysStyle = value;
					weekDaysStyle.AddNotifier(this);
					OnWeekDaysStyleChanged();
				}
			}
		}

		#endregion

		#region Notification
		/// <summary>
		/// Notification
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Notification(object sender, EventArgs e)
		{
			// Matches the sender by reference, so only the instance currently held in a field
			// triggers its hook.
			if (sender == monthAreaStyle)
				OnMonthAreaStyleChanged();
			else if (sender == anotherMonthAreaStyle)
				OnAnotherMonthAreaStyleChanged();
			else if (sender == weekAreaStyle)
				OnWeekAreaStyleChanged();
			else if (sender == weekNumberStyle)
				OnWeekNumberStyleChanged();
			else if (sender == weekNumberActiveStyle)
				OnWeekNumberActiveStyleChanged();
			else if (sender == weekDaysStyle)
				OnWeekDaysStyleChanged();

			// Always forwarded, including for TimeItemStyle and any sender not matched above.
			base.Notification(sender, e);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each child is unhooked before it is disposed. The fields are then nulled, so a
				// second Dispose skips them.
				if (monthAreaStyle != null)
				{
					monthAreaStyle.RemoveNotifier(this);
					monthAreaStyle.Dispose();
					monthAreaStyle = null;
				}
				if (anotherMonthAreaStyle != null)
				{
					anotherMonthAreaStyle.RemoveNotifier(this);
					anotherMonthAreaStyle.Dispose();
					anotherMonthAreaStyle = null;
				}
				if (weekAreaStyle != null)
				{
					weekAreaStyle.RemoveNotifier(this);
					weekAreaStyle.Dispose();
					weekAreaStyle = null;
				}
				if (weekNumberStyle != null)
				{
					weekNumberStyle.RemoveNotifier(this);
					weekNumberStyle.Dispose();
					weekNumberStyle = null;
				}
				if (weekNumberActiveStyle != null)
				{
					weekNumberActiveStyle.RemoveNotifier(this);
					weekNumberActiveStyle.Dispose();
					weekNumberActiveStyle = null;
				}
				if (weekDaysStyle != null)
				{
					weekDaysStyle.RemoveNotifier(this);
					weekDaysStyle.Dispose();
					weekDaysStyle = null;
				}
				// TimeItemStyle is cleared through its property, not a field.
				if (TimeItemStyle != null)
				{
					TimeItemStyle.RemoveNotifier(this);
					TimeItemStyle.Dispose();
					TimeItemStyle = null;
				}
			}

			// Base disposal runs last, after all month sub-styles are released.
			base.Dispose(disposing);
		}
		#endregion
	}
}
