/*
 * Holds the nested item styles that a calendar view draws with: header, arrow, selected, week
 * days, week area, week number, month area and another-month area. The view, today and date styles
 * come from the DateViewStyle base, through factories this class overrides. The constructor builds
 * each nested style through a virtual factory and registers this object as a notifier on it. A
 * change in any nested style then arrives at Notification, which runs the matching On...Changed
 * hook and passes the call on to the base. Reset and Assign work inside BeginUpdate/EndUpdate,
 * Clone relies on Assign, and Dispose unsubscribes from and disposes every nested style.
 */
using System;

using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Styles;



namespace VelneNo.Scheduler.Calendar.Styles 
{
	/// <summary>
	/// Implements ICalendarStyle, the interface Assign casts its source to, so any calendar style
	/// can serve as a source for copying.
	/// </summary>
	public class CalendarStyle :DateViewStyle,ICalendarStyle
	{	
		//styles
		private IItemStyle headerStyle;
		/// <summary>
		/// The constructor fills each of these fields and only Dispose sets them to null. Setters
		/// and Notification compare against them by reference.
		/// </summary>
		private IItemStyle selectedStyle;
		private IItemStyle arrowStyle;
		private IItemStyle weekDaysStyle;
		private IItemStyle weekAreaStyle;
		private IItemStyle weekNumberStyle;
		private IItemStyle monthAreaStyle;
		private IItemStyle anotherMonthAreaStyle;

		/// <summary>
		/// Each factory is virtual and is called from this constructor. A subclass override
		/// therefore runs before the subclass constructor body and must not depend on fields that
		/// body sets.
		/// </summary>
		public CalendarStyle():base()
		{	
			// Every nested style is created before any subscription is made, so all eight fields
			// are non-null by the time AddNotifier is called on them.
			headerStyle=CreateHeaderStyle();
			arrowStyle=CreateArrowStyle();
			selectedStyle=CreateSelectedStyle();
			weekAreaStyle=CreateWeekAreaStyle();
			weekNumberStyle=CreateWeekNumberStyle();
			weekDaysStyle=CreateWeekDaysStyle();
			monthAreaStyle=CreateMonthAreaStyle();
			anotherMonthAreaStyle=CreateAnotherMonthAreaStyle();
	
			// Subscribing is what routes a nested style's change signal into Notification below. A
			// style that is not subscribed changes silently as far as this object is concerned.
			headerStyle.AddNotifier(this);
			arrowStyle.AddNotifier(this);
			selectedStyle.AddNotifier(this);
			weekAreaStyle.AddNotifier(this);
			weekNumberStyle.AddNotifier(this);
			weekDaysStyle.AddNotifier(this);
			monthAreaStyle.AddNotifier(this);
			anotherMonthAreaStyle.AddNotifier(this);
		}

		/// <summary>
		/// These overrides supply the calendar-specific types for the view, today and date styles
		/// held by the base class.
		/// </summary>
		protected override IItemStyle CreateViewStyle()
		{
			return new CalendarViewStyle();
		}

		/// <summary>
		/// The virtual factories below return a fresh default instance each time they are called.
		/// Override one to substitute a different IItemStyle type for that area.
		/// </summary>
		protected virtual IItemStyle CreateHeaderStyle()
		{
			return new HeaderStyle();
		}

		protected virtual IItemStyle CreateArrowStyle()
		{
			return new ArrowStyle();
		}

		protected virtual IItemStyle CreateSelectedStyle()
		{
			return new SelectedStyle();
		}

		protected override IItemStyle CreateTodayStyle()
		{
			return new TodayStyle();
		}

		protected override IItemStyle CreateDateStyle()
		{
			return new DateStyle();
		}

		protected virtual IItemStyle CreateWeekAreaStyle()
		{
			return  new WeekAreaStyle();
		}

		protected virtual IItemStyle CreateWeekNumberStyle()
		{
			return new WeekNumberStyle();
		}

		protected virtual IItemStyle CreateWeekDaysStyle()
		{
			return new WeekDaysStyle();
		}

		protected virtual IItemStyle CreateMonthAreaStyle()
		{
			return new MonthAreaStyle();
		}

		protected virtual IItemStyle CreateAnotherMonthAreaStyle()
		{
			return new AnotherMonthAreaStyle();
		}

		/// <summary>
		/// The change hooks are empty here. They run when a property is given a different instance
		/// and when Notification identifies the sender, so overriding them is the way to react to
		/// either event.
		/// </summary>
		protected virtual  void OnHeaderStyleChanged()
		{

		}

		protected virtual  void OnArrowStyleChanged()
		{

		}

		protected virtual  void OnSelectedStyleChanged()
		{

		}

		protected virtual  void OnWeekAreaStyleChanged()
		{

		}

		protected virtual  void OnWeekNumberStyleChanged()
		{

		}

		protected virtual  void OnWeekDaysStyleChanged()
		{

		}

		protected virtual  void OnMonthAreaStyleChanged()
		{

		}

		protected virtual  void OnAnotherMonthAreaStyleChanged()
		{

		}

		/// <summary>
		/// Resets the HeaderStyle property to its default value.
		/// </summary>
		public void ResetHeaderStyle()
		{
			// Resets the existing instance in place instead of replacing it, so the subscription
			// made in the constructor or setter stays intact.
			headerStyle.Reset();
		}

		/// <summary>
		/// Resets the ArrowStyle property to its default value.
		/// </summary>
		public void ResetArrowStyle()
		{
			// Reads through the ArrowStyle getter, which returns the same arrowStyle field the
			// sibling methods use directly.
			this.ArrowStyle.Reset();
		}

		/// <summary>
		/// Resets the SelectedStyle property to its default value.
		/// </summary>
		public void ResetSelectedStyle()
		{
			selectedStyle.Reset();
		}

		/// <summary>
		/// Resets the WeekDaysStyle property to its default value.
		/// </summary>
		public void ResetWeekDaysStyle()
		{
			weekDaysStyle.Reset();
		}

		/// <summary>
		/// Resets the WeekAreaStyle property to its default value.
		/// </summary>
		public void ResetWeekAreaStyle()
		{
			weekAreaStyle.Reset();
		}

		/// <summary>
		/// Resets the WeekNumberStyle property to its default value.
		/// </summary>
		public void ResetWeekNumberStyle()
		{
			weekNumberStyle.Reset();
		}

		/// <summary>
		/// Resets the MonthAreaStyle property to its default value.
		/// </summary>
		public void ResetMonthAreaStyle()
		{
			monthAreaStyle.Reset();
		}

		/// <summary>
		/// Resets the AnotherMonthAreaStyle property to its default value.
		/// </summary>
		public void ResetAnotherMonthAreaStyle()
		{
			anotherMonthAreaStyle.Reset();
		}
  
		public IItemStyle HeaderStyle
		{
			get
			{
				return headerStyle;
			}
			set
			{
				// Assigning the same instance does nothing. Otherwise the old instance is
				// unsubscribed before the new one is subscribed, so only the current instance
				// reports into Notification, and then the hook runs. The old instance is not
				// disposed here. A null value passes this check, is stored, and the following
				// AddNotifier call on it throws NullReferenceException.
				if(headerStyle!=value)
				{					
					headerStyle.RemoveNotifier(this);
					headerStyle=value;
					headerStyle.AddNotifier(this);
					
					OnHeaderStyleChanged();
				}
			}
		}

		public IItemStyle ArrowStyle
		{
			get
			{
				return arrowStyle;
			}
			set
			{
				// Same swap as HeaderStyle: unsubscribe the old instance, store the new one,
				// subscribe it, then run the hook.
				if(arrowStyle!=value)
				{
					arrowStyle.RemoveNotifier(this);
					arrowStyle=value;
					arrowStyle.AddNotifier(this);
					
					OnArrowStyleChanged();
				}
			}
		}

		public IItemStyle SelectedStyle
		{
			get
			{
				return selectedStyle;
			}
			set
			{
				if(selectedStyle!=value)
				{					
					selectedStyle.RemoveNotifier(this);
					selectedStyle=value;
					selectedStyle.AddNotifier(this);

					OnSelectedStyleChanged();
				}
			}
		}

		public IItemStyle WeekDaysStyle
		{
			get
			{
				return weekDaysStyle;
			}
			set
			{
				if(weekDaysStyle!=value)
				{					
					weekDaysStyle.RemoveNotifier(this);
					weekDaysStyle=value;
					weekDaysStyle.AddNotifier(this);
					
					OnWeekDaysStyleChanged();
				}
			}
		}

		public IItemStyle WeekAreaStyle
		{
			get
			{
				return weekAreaStyle;
			}
			set
			{
				if(weekAreaStyle!=value)
				{					
					weekAreaStyle.RemoveNotifier(this);
					weekAreaStyle=value;
					weekAreaStyle.AddNotifier(this);
					
					OnWeekAreaStyleChanged();
				}
			}
		}

		public IItemStyle WeekNumberStyle
		{
			get
			{
				return weekNumberStyle;
			}
			set
			{
				if(weekNumberStyle!=value)
				{					
					weekNumberStyle.RemoveNotifier(this);
					weekNumberStyle=value;
					weekNumberStyle.AddNotifier(this);

					OnWeekNumberStyleChanged();
				}
			}
		}

		public IItemStyle MonthAreaStyle
		{
			get
			{
				return monthAreaStyle;
			}
			set
			{
				if(monthAreaStyle!=value)
				{					
					monthAreaStyle.RemoveNotifier(this);
					monthAreaStyle=value;
					monthAreaStyle.AddNotifier(this);

					OnMonthAreaStyleChanged();
				}
			}
		}

		public IItemStyle AnotherMonthAreaStyle
		{
			get
			{
				return anotherMonthAreaStyle;
			}
			set
			{
				if(anotherMonthAreaStyle!=value)
				{					
					anotherMonthAreaStyle.RemoveNotifier(this);
					anotherMonthAreaStyle=value;
					anotherMonthAreaStyle.AddNotifier(this);
					
					OnAnotherMonthAreaStyleChanged();
				}
			}
		}

		/// <summary>
		/// base.Reset runs first, then each nested style is reset in place. The finally block keeps
		/// BeginUpdate and EndUpdate paired even if one of the resets throws.
		/// </summary>
		public override void Reset()
		{	
			BeginUpdate();

			try
			{
				base.Reset();				

				ResetHeaderStyle();				
				ResetArrowStyle();
				ResetSelectedStyle();				
				ResetWeekAreaStyle();
				ResetWeekNumberStyle();
				ResetWeekDaysStyle();				
				ResetMonthAreaStyle();				
				ResetAnotherMonthAreaStyle();
			}
			finally
			{
				EndUpdate();
			}	
		}


		public override void Assign(IControlViewStyle source)
		{
			BeginUpdate();

			try
			{
				// The base receives the source even when it is null, while the nested copies below
				// are skipped in that case.
				base.Assign(source);

				if(source!=null)
				{
					// Throws InvalidCastException when the source is an IControlViewStyle that
					// does not implement ICalendarStyle.
					ICalendarStyle src=(ICalendarStyle) source;		

				
					// Each field copies values from its counterpart in the source into the
					// instance it already holds, so this style's subscriptions are unchanged.
					headerStyle.Assign(src.HeaderStyle);				
					arrowStyle.Assign(src.ArrowStyle);
					selectedStyle.Assign(src.SelectedStyle);					
					weekAreaStyle.Assign(src.WeekAreaStyle);
					weekNumberStyle.Assign(src.WeekNumberStyle);
					weekDaysStyle.Assign(src.WeekDaysStyle);					
					monthAreaStyle.Assign(src.MonthAreaStyle);					
					anotherMonthAreaStyle.Assign(src.AnotherMonthAreaStyle);					
				}

				
			}
			finally
			{
				EndUpdate();
			}	  			
		}

		public override IControlViewStyle Clone()
		{			
			// Always constructs a CalendarStyle, even when called on a subclass, and Assign then
			// copies the values. A subclass that needs its own type back must override Clone.
			IControlViewStyle style=new CalendarStyle();

			style.Assign(this);

			return style;
		}

		#region INotify Members

		/// <summary>
		///  Notifies styles that nested styles have been changed
		/// </summary>
		public override void Notification(object sender, EventArgs e)
		{
			// Compares the sender by reference against each field in turn, so at most one hook
			// runs. For example, a change in weekNumberStyle calls OnWeekNumberStyleChanged and
			// nothing else here. Every sender, whether matched or not, then goes on to
			// base.Notification.
			if(sender==headerStyle)
				OnHeaderStyleChanged();
			else
				if(sender==arrowStyle)
				OnArrowStyleChanged();
			else
				if(sender==selectedStyle)
				OnSelectedStyleChanged();
			else
				if(sender==weekAreaStyle)
				OnWeekAreaStyleChanged();
			else
				if(sender==weekNumberStyle)
				OnWeekNumberStyleChanged();
			else
				if(sender==weekDaysStyle)
				OnWeekDaysStyleChanged();
			else
				if(sender==monthAreaStyle)
				OnMonthAreaStyleChanged();	
			else
				if(sender==anotherMonthAreaStyle)
				OnAnotherMonthAreaStyleChanged();
				
			base.Notification(sender,e);
		}

		#endregion

		#region Disposable
		/// <summary>
		/// Overrides Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The nested styles are released only on explicit disposal. Each one is unsubscribed,
			// disposed and set to null, and the null checks make a second Dispose skip them.
			// base.Dispose runs on both paths.
			if(disposing)
			{
				if(headerStyle!=null)
				{
					headerStyle.RemoveNotifier(this);
					headerStyle.Dispose();
					headerStyle=null;
				}
				if(arrowStyle!=null)
				{
					arrowStyle.RemoveNotifier(this);
					arrowStyle.Dispose();
					arrowStyle=null;
				}
				if(selectedStyle!=null)
				{
					selectedStyle.RemoveNotifier(this);
					selectedStyle.Dispose();
					selectedStyle=null;
				}
				if(weekAreaStyle!=null)
				{
					weekAreaStyle.RemoveNotifier(this);
					weekAreaStyle.Dispose();
					weekAreaStyle=null;
				}
				if(weekNumberStyle!=null)
				{
					weekNumberStyle.RemoveNotifier(this);
					weekNumberStyle.Dispose();
					weekNumberStyle=null;
				}
				if(weekDaysStyle!=null)
				{
					weekDaysStyle.RemoveNotifier(this);
					weekDaysStyle.Dispose();
					weekDaysStyle=null;
				}
				if(monthAreaStyle!=null)
				{
					monthAreaStyle.RemoveNotifier(this);
					monthAreaStyle.Dispose();
					monthAreaStyle=null;
				}
				if(anotherMonthAreaStyle!=null)
				{
					anotherMonthAreaStyle.RemoveNotifier(this);
					anotherMonthAreaStyle.Dispose();
					anotherMonthAreaStyle=null;
				}	    
			}
			base.Dispose(disposing);
		}
		#endregion
	}

}
