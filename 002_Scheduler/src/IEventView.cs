/*
 * Main contract for event views, combining date view, editing, scrolling and dragging with add,
 * edit, delete and show checks. It also adds dialogs, option flags, work days and item events.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Dialogs;
using VelneNo.Scheduler.Server;

using System.Windows.Forms;

namespace VelneNo.Scheduler
{
	public interface IEventView : IDateView, IEdit, IScrolling, IDragging
	{
		/// <summary>
		/// The Can methods return a bool and take the item in question, except CanAddItem, which
		/// has no item yet.
		/// </summary>
		bool CanAddItem();
		bool CanEditItem(IEventItem item);
		bool CanDeleteItem(IEventItem item);
		bool CanShowItem(IEventItem item);
		void MakeVisible(IEventItem item);
		/// <summary>
		/// The two flags select an all-day item and whether the recurrence part is shown.
		/// </summary>
		void OnAddItem(bool allDay, bool showRecurrence);
		void OnEditItem(IEventItem item);
		void OnDeleteItem(IEventItem item);
		void ResetOptions();
		void ResetDisplayOptions();
		void ResetWorkDays();
		IEventImages Images
		{
			get;
			set;
		}
		IAppointmentDialog AppointmentDialog
		{
			get;
			set;
		}
		IAlarmDialog AlarmDialog
		{
			get;
			set;
		}
		IRecurrenceWarningDialog RecurrenceWarningDialog
		{
			get;
			set;
		}
		IAppointments Appointments
		{
			get;
		}
		EventOptions Options
		{
			get;
			set;
		}
		DisplayOptions DisplayOptions
		{
			get;
			set;
		}
		WeekDay WorkDays
		{
			get;
			set;
		}
		/// <summary>
		/// The action events use ActionEventArgs and the matching done events use
		/// EventNotifyEventArgs, so handlers of the two kinds receive different argument types.
		/// </summary>
		event EventHandler<ActionEventArgs> ItemAdding;
		event EventHandler<ActionEventArgs> ItemDeleting;
		event EventHandler<ActionEventArgs> ItemChanging;
		event EventHandler<ActionEventArgs> ItemShowing;
		event EventHandler<EventNotifyEventArgs> ItemAdded;
		event EventHandler<EventNotifyEventArgs> ItemDeleted;
		event EventHandler<EventNotifyEventArgs> ItemChanged;
		event EventHandler SelectionChanged;
		event EventHandler<GetImageIndexEventArgs> GetImageIndex;
		event EventHandler<GetDisplayTextEventArgs> GetDisplayText;
		event EventHandler<NavigateClickEventArgs> NavigateClick;
	}
}
