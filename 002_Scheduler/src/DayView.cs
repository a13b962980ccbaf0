/*
 * Shows one column per date beside a time ruler, with a header strip, a band for all-day
 * appointments and a grid of time rows below it. Appointments from Server.Items are split into the
 * view-wide Appointments list (items lasting a day or more) and per-column lists (shorter items).
 * Levels and widths are set on these appointments so that overlapping entries share a column side
 * by side. GetHitRect turns a hit-test kind plus its date, column, row or item into a rectangle,
 * and both GetHitTest (point to element) and PaintView (element to pixels) go through it, reusing
 * one EventHitTestInfo whose fields each step overwrites. Vertical position is held twice, as
 * topTime and StartRow, and UpdateStartRow and OnStartRowChanged keep them in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using control = VelneNo.Scheduler.Common.IControl;
using VelneNo.Scheduler.Server;
using System.Drawing.Design;
using VelneNo.Scheduler.Styles;
using hitTest = VelneNo.Scheduler.EventHitTest;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using scheduler = VelneNo.Scheduler;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// Layout from the top is HeaderHeight for the day headers, then DayHeight for the all-day
	/// band, then the time rows of ItemHeight each. From the left it is TimeRulerWidth, then
	/// dayColumns.Count columns of equal width. Column edges come from integer division, so
	/// neighbouring columns share an edge and widths can differ by one pixel.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Scheduler), "Images.DayView.bmp")]
	public class DayView: EventView, IDayView
	{
		#region constants

		private int itemSpace = EventViewConsts.DefaultItemSpace;
		private int itemHeight = EventViewConsts.DefaultItemHeight;
		/// <summary>
		/// Row height stretched by UpdateTopTime so that a whole day fills the view. ItemHeight,
		/// DayItemHeight and DateItemHeight each take the larger of this and itemHeight, and the
		/// ItemHeight setter resets it to the new value.
		/// </summary>
		private int itemMaxHeight = EventViewConsts.DefaultItemHeight;
		private int timeInterval = EventViewConsts.DefaultTimeInterval;
		private string rulerHeader = EventViewConsts.DefaultRulerHeader;
		/// <summary>
		/// Dates checked by IsPublicHoliday. An entry is matched against the whole DateTime, so it
		/// only matches when its time is midnight, because IsWorkTime passes date.Date. An entry
		/// whose year is 1 matches that month and day in any year.
		/// </summary>
		private IList<DateTime> holidayDates = new List<DateTime>();
		#endregion constants

		#region fields

		#region workTimeStart
		/// <summary>
		/// Start of working hours as a time of day. IsWorkTime turns it into a row index, and that
		/// row is included.
		/// </summary>
		private TimeSpan workTimeStart;
		#endregion timeStart

		#region workTimeFinish
		/// <summary>
		/// End of working hours; the row it maps to is the first row outside working time.
		/// </summary>
		private TimeSpan workTimeFinish;
		#endregion workTimeFinish

		#region timeZone
		/// <summary>
		/// Set to the current time zone in InitializeComponent; changing it only repaints the time
		/// ruler.
		/// </summary>
		private TimeZone timeZone;
		#endregion timeZone

		/// <summary>
		/// Ordered columns of consecutive dates. StartDate and FinishDate read its first and last
		/// entries, and each column owns the list of time appointments that fall on its date.
		/// </summary>
		private IDayColumns dayColumns;

		#region topTime
		/// <summary>
		/// Time of day at the top visible row. After UpdateStartRow it always equals StartRow times
		/// timeInterval once the window handle exists.
		/// </summary>
		private TimeSpan topTime;
		#endregion topTime

		#region event handlers

		#region TopTimeChanged
		/// <summary>
		/// Backing delegate for TopTimeChanged, invoked directly by OnStartRowChanged.
		/// </summary>
		private EventHandler fTopTimeChanged;
		#endregion TopTimeChanged

		#region HolidayEvent
		/// <summary>
		/// Backing delegate for HolidayEvent; IsPublicHoliday calls it only for dates not found in
		/// holidayDates.
		/// </summary>
		private EventHandler<HolidayEventArgs> fHolidayEvent;
		#endregion HolidayEvent

		#endregion event handlers

		/// <summary>
		/// Row indices of the selection's start and end times, set in OnSelect. InitPainter uses
		/// them so that the first and last selected days are highlighted only from or up to these
		/// rows.
		/// </summary>
		private int selStartRow;
		private int selFinishRow;
		/// <summary>
		/// Font built by StartEdit for the item editor when the style gives no font of its own.
		/// This view owns it and disposes the previous one each time a new one replaces it.
		/// </summary>
		private Font editorFont;

		/// <summary>
		/// Number of rows in one day, the minutes in a day divided by timeInterval; with 30 minute
		/// rows this is 48. OnTimeIntervalChanged recomputes it, and the scrolling and clamping
		/// code uses it as the row count.
		/// </summary>
		private int totalItems = Consts.MinutesInDay / EventViewConsts.DefaultTimeInterval;
		#endregion fields

		#region constructors

		public DayView(): base() {}

		public DayView(IContainer container): base(container) {}

		#endregion constructors

		#region events

		#region TopTimeChanged
		/// <summary>
		/// Custom accessors keep the handlers in fTopTimeChanged, so OnStartRowChanged can check
		/// for null and invoke them directly.
		/// </summary>
		public virtual event EventHandler TopTimeChanged
		{
			add { fTopTimeChanged = (EventHandler)Delegate.Combine(fTopTimeChanged, value); }
			remove {fTopTimeChanged = (EventHandler)Delegate.Remove(fTopTimeChanged, value); } 
		}
		#endregion TopTimeChanged

		#region HolidayEvent
		/// <summary>
		/// A handler receives the date in HolidayEventArgs and sets IsHoliday; IsPublicHoliday
		/// returns that flag.
		/// </summary>
		public virtual event EventHandler<HolidayEventArgs> HolidayEvent
		{
			add { fHolidayEvent = (EventHandler<HolidayEventArgs>)Delegate.Combine(fHolidayEvent, value); }
			remove {fHolidayEvent = (EventHandler<HolidayEventArgs>)Delegate.Remove(fHolidayEvent, value); } 
		}
		#endregion HolidayEvent

		#endregion events
	
		/// <summary>
		/// Copies the new Look into every sub-style of the view's style, one by one, and calls
		/// Reset on the whole style once they all carry it. A new sub-style added to IDayViewStyle
		/// needs its own line here, or it keeps the old Look.
		/// </summary>
		protected override void OnLookChanged()
		{
			base.OnLookChanged();
			Style.AppointmentAreaStyle.Look = Look;
			Style.AppointmentHintItemStyle.Look = Look;
			Style.AppointmentStyle.Look = Look;
			Style.DateAreaStyle.Look = Look;
			Style.DateStyle.Look = Look;
			Style.DayAreaStyle.Look = Look;
			Style.HeaderActiveStyle.Look = Look;
			Style.HeaderStyle.Look = Look;
			Style.LabelAnniversaryStyle.Look = Look;
			Style.LabelBirthdayStyle.Look = Look;
			Style.LabelBusinessStyle.Look = Look;
			Style.LabelImportantStyle.Look = Look;
			Style.LabelMustAttendStyle.Look = Look;
			Style.LabelNeedPreparationStyle.Look = Look;
			Style.LabelOtherStyle.Look = Look;
			Style.LabelPersonalStyle.Look = Look;
			Style.LabelPhoneCallStyle.Look = Look;
			Style.LabelTravelRequiredStyle.Look = Look;
			Style.LabelVacationStyle.Look = Look;
			Style.MoreAreaActiveStyle.Look = Look;
			Style.MoreAreaStyle.Look = Look;
			Style.NextAppointmentActiveStyle.Look = Look;
			Style.NextAppointmentInactiveStyle.Look = Look;
			Style.NextAppointmentStyle.Look = Look;
			Style.TimeAbsentStyle.Look = Look;
			Style.TimeAppointmentStyle.Look = Look;
			Style.TimeBusyStyle.Look = Look;
			Style.TimeFreeStyle.Look = Look;
			Style.TimeItemStyle.Look = Look;
			Style.TimeRulerStyle.Look = Look;
			Style.TimeRulerTodayStyle.Look = Look;
			Style.TimeTentativeStyle.Look = Look;
			Style.TimeUnknownStyle.Look = Look;
			Style.TodayStyle.Look = Look;
			Style.WholeHourStyle.Look = Look;
			Style.WorkAreaStyle.Look = Look;
			Style.Reset();
		}

		/// <summary>
		/// Sets default working hours, creates the column collection with this view as its
		/// notifier, and takes the current time zone. It then adds one column, which starts at
		/// base.StartDate because the collection is still empty. The add runs between DisableUpdate
		/// and EnableUpdate, and the finally block re-enables updates even if adding throws.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison")]
		internal protected override void InitializeComponent()
		{
			base.InitializeComponent();
			workTimeStart = TimeSpan.FromHours(EventViewConsts.DefaultStartWorkingHour);
			workTimeFinish = TimeSpan.FromHours(EventViewConsts.DefaultFinishWorkingHour);
			dayColumns = new DayColumns();
			dayColumns.AddNotifier(this);
			timeZone = TimeZone.CurrentTimeZone;
			
			DisableUpdate();
			try
			{
				AddDayColumn();
			}
			finally
			{
				EnableUpdate();
			}
		}

		#region FindNearestTimeInterval
		/// <summary>
		/// Snaps a requested row length in minutes to the nearest allowed value with a binary
		/// search. An exact match ends the loop early. Otherwise the closer of the two neighbours
		/// wins, with a tie going to the smaller one: 25 gives 20, 45 gives 30, 0 or any negative
		/// gives 1, and anything above 60 gives 60.
		/// </summary>
		private static int FindNearestTimeInterval(int interval)
		{
			// The list is exactly the divisors of 60. Each hour therefore holds a whole number of
			// rows, which PaintTimeRuler's per-hour blocks and the WholeHourStyle test in
			// InitPainter rely on.
			int[] values = new int[]
				{
					1, 2, 3, 4, 5, 6, 10, 12, 15, 20, 30, 60
				};
			int l = 0;
			int r = values.Length - 1;
			int middle = -1;
			while (l <= r)
			{
				middle = (l + r) / 2;
				if (values[middle] == interval)
					break;
				else if (values[middle] < interval)
					l = middle + 1;
				else
					r = middle - 1;
			}
			// When no exact match is found, l ends on the first larger value and r on the last
			// smaller one. For 7, l points at 10 and r at 6; 10-7=3 is not less than 7-6=1, so 6
			// is chosen. If r fell below 0 the only neighbour is l, and if l ran past the end the
			// only neighbour is r.
			if (l > r)
				middle = r < 0 || (l < values.Length && values[l] - interval < interval - values[r]) ? l : r;
			return middle >= 0 ? values[middle] : interval;
		} 
		#endregion

		/// <summary>
		/// The Style property casts base.Style back to IDayViewStyle, so the style created here has
		/// to implement that interface.
		/// </summary>
		protected override IControlViewStyle CreateStyle()
		{
			return new DayViewStyle();
		}

		#region OnTimeZoneChanged
		/// <summary>
		/// Only the time ruler is repainted, since the time zone affects nothing else drawn by this
		/// view.
		/// </summary>
		protected virtual void OnTimeZoneChanged()
		{
			Invalidate(hitTest.TimeRuler);
		}
		#endregion OnTimeZoneChanged

		#region OnItemSpaceChanged
		protected virtual void OnItemSpaceChanged()
		{
			Invalidate();
		}
		#endregion OnItemSpaceChanged

		#region OnItemHeightChanged
		protected virtual void OnItemHeightChanged()
		{
			Invalidate();
		}
		#endregion OnItemHeightChanged

		#region OnRulerHeaderChanged
		protected virtual void OnRulerHeaderChanged()
		{
			Invalidate(hitTest.TimeRulerHeader);
		}
		#endregion OnRulerHeaderChanged

		#region OnCurrentDayChanged
		protected virtual void OnCurrentDayChanged()
		{
			// EMPTY
		}
		#endregion OnCurrentDayChanged

		#region OnTimeIntervalChanged
		/// <summary>
		/// totalItems is recomputed before OnTopTimeChanged, because UpdateStartRow clamps against
		/// it. The same topTime is then mapped onto the new row size: 08:00 is row 16 with 30
		/// minute rows and row 32 with 15 minute rows.
		/// </summary>
		protected virtual void OnTimeIntervalChanged()
		{
			totalItems = Consts.MinutesInDay / timeInterval;
			OnTopTimeChanged();
			Invalidate();
		}
		#endregion OnTimeIntervalChanged

		#region OnStartRowChanged

		/// <summary>
		/// Derives topTime from the new row, so scrolling by StartRow and setting TopTime describe
		/// the same position, then raises TopTimeChanged. Example: StartRow 18 with 30 minute rows
		/// gives 09:00.
		/// </summary>
		protected override void OnStartRowChanged()
		{
			base.OnStartRowChanged();
			topTime = TimeSpan.FromMinutes(((double)StartRow) * timeInterval);
			if (fTopTimeChanged != null)
				fTopTimeChanged(this, EventArgs.Empty);
		}
		#endregion OnStartRowChanged

		#region OnTopTimeChanged
		/// <summary>
		/// Any in-place edit is ended before the rows move. UpdateStartRow then turns topTime into
		/// a clamped StartRow.
		/// </summary>
		protected virtual void OnTopTimeChanged()
		{
			EndEdit(false);
			UpdateStartRow();
		}
		#endregion OnTopTimeChanged

		#region OnWorkTimeStartChanged
		protected virtual void OnWorkTimeStartChanged()
		{
			Invalidate();
		}
		#endregion OnWorkTimeStartChanged

		#region OnWorkTimeFinishChanged
		protected virtual void OnWorkTimeFinishChanged()
		{
			Invalidate();
		}
		#endregion OnWorkTimeFinishChanged

		/// <summary>
		/// The date argument is used only when there are no columns yet. Otherwise the new column
		/// is the day after the current last one, which keeps the dates consecutive. Each column
		/// registers this view as its notifier, which Dispose undoes.
		/// </summary>
		public IDayColumn AddDayColumn(DateTime dateTime)
		{
			IDayColumn item = new DayColumn();
			item.AddNotifier(this);
			if (dayColumns.Count == 0)
				item.DateTime = dateTime;
			else
				item.DateTime = dayColumns[dayColumns.Count - 1].DateTime.AddDays(1);
			dayColumns.Add(item);
			return item;
		}

		/// <summary>
		/// With no columns this starts at StartDate, which falls back to base.StartDate while the
		/// collection is empty.
		/// </summary>
		public IDayColumn AddDayColumn()
		{
			return AddDayColumn(dayColumns.Count == 0 ? StartDate : dayColumns[dayColumns.Count - 1].DateTime.AddDays(1));
		}

		#region ResetItemSpace
		/// <summary>
		/// The ResetX and ShouldSerializeX pairs follow the Windows Forms designer convention: the
		/// designer calls ShouldSerializeX to decide whether to write a property and ResetX to
		/// restore its default.
		/// </summary>
		public virtual void ResetItemSpace()
		{
			ItemSpace = EventViewConsts.DefaultItemSpace;
		}
		#endregion ResetItemSpace

		#region ResetItemHeight
		public virtual void ResetItemHeight()
		{
			ItemHeight = EventViewConsts.DefaultItemHeight;
		}
		#endregion ResetItemHeight

		#region ResetRulerHeader
		public virtual void ResetRulerHeader()
		{
			RulerHeader = EventViewConsts.DefaultRulerHeader;
		}
		#endregion ResetRulerHeader

		#region ResetTimeInterval
		public virtual void ResetTimeInterval()
		{
			TimeInterval = EventViewConsts.DefaultTimeInterval;
		}
		#endregion ResetTimeInterval

		#region ResetWorkTimeStart
		public virtual void ResetWorkTimeStart()
		{
			WorkTimeStart = TimeSpan.FromHours(EventViewConsts.DefaultStartWorkingHour);
		}
		#endregion ResetWorkTimeStart

		#region ResetWorkTimeFinish
		public virtual void ResetWorkTimeFinish()
		{
			WorkTimeFinish = TimeSpan.FromHours(EventViewConsts.DefaultFinishWorkingHour);
		}
		#endregion ResetWorkTimeFinish

		#region ShouldSerializeItemHeight
		/// <summary>
		/// Compares the stored field rather than the getter, because the getter can be raised by
		/// the font height or by stretching.
		/// </summary>
		public virtual bool ShouldSerializeItemHeight()
		{
			return itemHeight != EventViewConsts.DefaultItemHeight;
		}
		#endregion ShouldSerializeItemHeight

		#region ShouldSerializeRulerHeader
		public virtual bool ShouldSerializeRulerHeader()
		{
			return rulerHeader != EventViewConsts.DefaultRulerHeader;
		}
		#endregion ShouldSerializeRulerHeader

		#region ShouldSerializeTimeInterval
		public virtual bool ShouldSerializeTimeInterval()
		{
			return timeInterval != EventViewConsts.DefaultTimeInterval;
		}
		#endregion ShouldSerializeTimeInterval

		#region ShouldSerializeWorkTimeStart
		public virtual bool ShouldSerializeWorkTimeStart()
		{
			// Work hours are compared as TimeSpan values built from the default hour constants,
			// the same way ResetWorkTimeStart builds them.
			return workTimeStart != TimeSpan.FromHours(EventViewConsts.DefaultStartWorkingHour);
		}
		#endregion ShouldSerializeWorkTimeStart

		#region ShouldSerializeWorkTimeFinish
		public virtual bool ShouldSerializeWorkTimeFinish()
		{
			return workTimeFinish != TimeSpan.FromHours(EventViewConsts.DefaultFinishWorkingHour);
		}
		#endregion ShouldSerializeWorkTimeFinish

		#region HolidayDates
		/// <summary>
		/// Returns the live list, so callers add and remove holiday dates in place; it is hidden
		/// from the designer and not serialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual IList<DateTime> HolidayDates
		{
			get
			{
				return holidayDates;
			}
		}
		#endregion HolidayDates

		#region IDayView members

		#region properties

		#region TimeZone
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual TimeZone TimeZone
		{
			get
			{
				return timeZone;
			}
			set
			{
				// Calls Equals on the current zone, so a value that compares equal raises no
				// change and repaints nothing.
				if (!timeZone.Equals(value))
				{
					timeZone = value;
					OnTimeZoneChanged();
				}
			}
		}
		#endregion TimeZone

		#region DayColumns
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual IDayColumns DayColumns
		{
			get
			{
				return dayColumns;
			}
		}
		#endregion DayColumns

		#region CurrentDay
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual IDayColumn CurrentDay
		{
			get
			{
				// Returns the first selected column. If none is selected it returns the first
				// column, and with no columns it returns null.
				foreach (IDayColumn dayColumn in dayColumns)
					if (dayColumn.Selected)
						return dayColumn;
				return dayColumns.Count > 0 ? dayColumns[0] : null;
			}
			set
			{
				// The comparison goes through the getter, so assigning the first column while
				// nothing is selected counts as no change. A null value leaves every Selected flag
				// as it is but still calls OnCurrentDayChanged. Any other value becomes the only
				// selected column.
				if (CurrentDay != value)
				{
					if (value != null)
						foreach (IDayColumn dayColumn in dayColumns)
							dayColumn.Selected = dayColumn == value;
					OnCurrentDayChanged();
				}
			}
		}
		#endregion CurrentDay

		#region ItemSpace
		/// <summary>
		/// Padding above and below the text; DayItemHeight and DateItemHeight need at least
		/// Font.Height plus twice this value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual int ItemSpace
		{
			get
			{
				return itemSpace;
			}
			set
			{
				if (itemSpace != value)
				{
					itemSpace = value;
					OnItemSpaceChanged();
				}
			}
		}
		#endregion ItemSpace

		#region ItemHeight
		[Category("DateView")]
		public virtual int ItemHeight
		{
			get
			{
				// Never less than Font.Height + 2, so a line of text fits. It also honours any
				// stretch stored in itemMaxHeight: with a font height of 13, itemHeight 18 and
				// itemMaxHeight 22, rows are 22 pixels high.
				return Math.Max(Font.Height + 2, Math.Max(itemHeight, itemMaxHeight));
			}
			set
			{
				if (itemHeight != value)
				{
					// Both fields take the new value, so an earlier stretch is dropped until
					// UpdateTopTime recomputes it.
					itemHeight = value;
					itemMaxHeight = value;
					OnItemHeightChanged();
				}			
			}
		}
		#endregion ItemHeight

		#region RulerHeader
		[Category("DateView")]
		public virtual string RulerHeader
		{
			get
			{
				return rulerHeader;
			}
			set
			{
				if (rulerHeader != value)
				{
					rulerHeader = value;
					OnRulerHeaderChanged();
				}
			}
		}
		#endregion RulerHeader

		#region TimeInterval
		[Category("DateView")]
		public virtual int TimeInterval
		{
			get
			{
				return timeInterval;
			}
			set
			{
				// The value is snapped before the comparison, so setting 25 stores 20. Setting a
				// value that snaps to the current interval changes nothing.
				value = FindNearestTimeInterval(value);
				if (timeInterval != value)
				{
					timeInterval = value;
					OnTimeIntervalChanged();
				}
			}
		}
		#endregion TimeInterval

		#region TopTime
		[Category("DateView")]
		public virtual TimeSpan TopTime
		{
			get
			{
				return topTime;
			}
			set
			{
				if (topTime != value)
				{
					// OnTopTimeChanged may clamp and snap the value through UpdateStartRow, so
					// reading TopTime back can differ from what was set. With a handle and 30
					// minute rows, 08:10 is read back as 08:00.
					topTime = value;
					OnTopTimeChanged();
				}
			}
		}
		#endregion TopTime

		#region WorkTimeStart
		[Category("DateView")]
		public virtual TimeSpan WorkTimeStart
		{
			get
			{
				return workTimeStart;
			}
			set
			{
				if (workTimeStart != value)
				{
					workTimeStart = value;
					OnWorkTimeStartChanged();
				}
			}
		}
		#endregion WorkTimeStart

		#region WorkTimeFinish
		[Category("DateView")]
		public virtual TimeSpan WorkTimeFinish
		{
			get
			{
				return workTimeFinish;
			}
			set
			{
				if (workTimeFinish != value)
				{
					workTimeFinish = value;
					OnWorkTimeFinishChanged();
				}
			}
		}
		#endregion WorkTimeFinish

 		#region Style
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
 		public virtual IDayViewStyle Style
 		{
 			get
 			{
 				return base.Style as IDayViewStyle;
 			}
 		}
 		#endregion Style

		#region StartDate
		public override DateTime StartDate
		{
			get
			{
				// Falls back to the base value only while there are no columns.
				return dayColumns.Count > 0 ? dayColumns[0].DateTime : base.StartDate;
			}
			set
			{
				// ShiftToDate keeps the current number of columns and only moves their dates.
				ShiftToDate(AdjustStartDate(value));
			}
		}
		#endregion StartDate

		#region FinishDate
		public override DateTime FinishDate
		{
			get
			{
				return dayColumns.Count > 0 ? dayColumns[dayColumns.Count - 1].DateTime : base.FinishDate;
			}
			set
			{
				// MinValue means a single-day range.
				if (value == DateTime.MinValue)
					value = StartDate;
				if (FinishDate != value)
				{
					dayColumns.BeginUpdate();
					try
					{
						DateTime dateTime = StartDate;
						dayColumns.Clear();
						// Column count is the whole days from StartDate to the new finish plus
						// one, at least 1 and at most Consts.DaysInWeek. Example: start Monday and
						// finish Wednesday gives 3 columns; a finish before the start gives 1.
						int count = Math.Min(Math.Max((int)value.Subtract(dateTime).TotalDays, 0) + 1, Consts.DaysInWeek);
						for (int i = 0; i < count; i++)
						{
							AddDayColumn(dateTime);
							dateTime = dateTime.AddDays(1);
						}
					}
					finally
					{
						// BeginUpdate and EndUpdate wrap the clear and the re-adds, and the
						// finally block closes the update even if adding throws.
						dayColumns.EndUpdate();
					}
				}
			}
		}
		#endregion FinishDate

		#endregion properties

		#endregion IDayView members

		/// <summary>
		/// Detaches this view from the column collection and from each column, the reverse of the
		/// AddNotifier calls made when they were created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				dayColumns.RemoveNotifier(this);
				foreach (IDayColumn dayColumn in dayColumns)
					dayColumn.RemoveNotifier(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Minutes after midnight at which the item begins within the given column, or 0 when it
		/// begins on an earlier day. Example: an item starting at 22:00 the day before gives 0 in
		/// today's column.
		/// </summary>
		private int GetItemStart(int column, IEventItem item)
		{
			return item.Start.Date == dayColumns[column].DateTime.Date ? (int)item.Start.TimeOfDay.TotalMinutes : 0;
		}

		/// <summary>
		/// Minutes after midnight at which the item ends in the given column. An item shorter than
		/// one row is given a full row after its start. An item running past the column's day ends
		/// at the full day. With 30 minute rows, 09:00-09:10 gives 570, 09:00-10:15 gives 615, and
		/// 22:00-01:00 gives the full day in its first column.
		/// </summary>
		private int GetItemFinish(int column, IEventItem item)
		{
			return item.Finish.Date == dayColumns[column].DateTime.Date ? 
				(item.Duration.TotalMinutes < timeInterval ? 
				(int)item.Start.TimeOfDay.TotalMinutes + timeInterval :
				(int)item.Finish.TimeOfDay.TotalMinutes) 
				:
				Consts.MinutesInDay;
		}

		/// <summary>
		/// Row index of a time of day, truncated toward zero. With 30 minute rows, 09:45 is 35100
		/// seconds / 1800 = 19.5, which gives row 19.
		/// </summary>
		private int GetTimeIndex(TimeSpan time)
		{
			return (int)(time.TotalSeconds / (timeInterval * Consts.SecondsInMinute));
		}

		/// <summary>
		/// True only when the DisplayMoreUpDown option is on and some appointment in the column
		/// starts above the first visible row (up) or at or below the row just past the last
		/// visible one (down). Only start times are checked.
		/// </summary>
		private bool IsMoreVisible(bool up, int column)
		{
			if ((DisplayOptions & scheduler.DisplayOptions.DisplayMoreUpDown) == 0)
				return false;

			int visibleItemsCount = VisibleItemsCount;
			IDayColumn dayColumn = dayColumns[column];
			int timeIndex;
			foreach (IAppointment appointment in dayColumn.Appointments)
			{
				timeIndex = GetTimeIndex(appointment.Item.Start.TimeOfDay);
				if ((up && timeIndex < StartRow) || (!up && timeIndex >= StartRow + visibleItemsCount))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps the base decision but hides the buttons as soon as any column holds a real time
		/// appointment. A column counts as empty when it has none, or only one appointment that is
		/// temporary.
		/// </summary>
		protected override bool IsPrevNextVisible()
		{
			bool result = base.IsPrevNextVisible();
			if (result)
			{
				foreach (IDayColumn dayColumn in dayColumns)
				{
					if (dayColumn.Appointments.Count != 0 && 
						(dayColumn.Appointments.Count != 1 || !dayColumn.Appointments[0].Temporary))
						return false;
				}
			}
			return result;
		}

		/// <summary>
		/// Fills hitTestInfo.Rectangle for the kind in hitTestInfo.HitTest, reading DateTime,
		/// Column, Row and Item as inputs, and returns whether that element exists. The base class
		/// is asked first. Some cases also copy Selected, Temporary and Level from the matching
		/// appointment into hitTestInfo, and InitPainter, the drag-bar cases and the paint methods
		/// read those values afterwards.
		/// </summary>
		public override bool GetHitRect(IEventHitTestInfo hitTestInfo)
		{
			bool result;
			result = base.GetHitRect(hitTestInfo);
			if (!result)
			{
				int index = 0;
				// Column is set from the search even when the date is outside the shown range. The
				// column-based cases below check dayInRange before using it.
				bool dayInRange = dayColumns.FindIndexOfDate(hitTestInfo.DateTime, ref index);
				Rectangle itemRect;
				hitTestInfo.Column = index;
				int top;
				int bottom;
				int left;
				int daysWidth;
				int x;
				int right;
				Size smallSize;
				IAppointment appointment;
				int y;
				int itemStart;
				int itemFinish;
				int rowHeight;
				int itemHeight;
				IAppointments appointments;
				hitTest ht;
				bool tempSelected;
				bool tempTemporary;
				Size size;
				switch (hitTestInfo.HitTest)
				{
					case hitTest.View:
						hitTestInfo.Rectangle = ClientRectangle;
						result = true;
						break;
					case hitTest.Headers:
						hitTestInfo.Rectangle = new Rectangle(TimeRulerWidth, 0,
							ClientRectangle.Right - TimeRulerWidth, HeaderHeight);
						result = true;
						break;
					case hitTest.Days:
						hitTestInfo.Rectangle = new Rectangle(TimeRulerWidth, HeaderHeight,
							ClientRectangle.Right - TimeRulerWidth, ClientRectangle.Bottom - HeaderHeight);
						result = true;
						break;
					case hitTest.TimeRulerHeader:
						hitTestInfo.Rectangle = new Rectangle(0, 0, TimeRulerWidth, HeaderHeight + DayHeight);
						result = true;
						break;
					case hitTest.TimeRuler:
						hitTestInfo.Rectangle = new Rectangle(0, HeaderHeight + DayHeight, 
							TimeRulerWidth, ClientRectangle.Bottom - (HeaderHeight + DayHeight));
						result = true;
						break;
					case hitTest.TimeRulerTodayArea:
						// The today marker is produced only while today lies within the shown
						// dates. It sits at the row of the current time, measured from the top
						// visible row.
						if (hitTestInfo.DateTime.Date >= StartDate && hitTestInfo.DateTime.Date <= FinishDate)
						{
							hitTestInfo.Rectangle = new Rectangle(2, 
								(GetTimeIndex(hitTestInfo.DateTime.TimeOfDay) - StartRow) * ItemHeight + HeaderHeight + DayHeight,
								TimeRulerWidth - 2, EventViewConsts.DefaultTimeRulerTodayAreaHeight);
							result = true;
						}
						break;
					case hitTest.Header:
					case hitTest.Date:
					case hitTest.HeaderDate:
					case hitTest.Day:
					case hitTest.DayItems:
						// Each column spans daysWidth * column / count to daysWidth * (column + 1)
						// / count. With a client width of 760, a 60 pixel ruler and 3 columns,
						// column 1 runs from 233 to 466 within the day area.
						if (dayInRange)
						{
							top = 0;
							bottom = 0;
							switch (hitTestInfo.HitTest)
							{
								case hitTest.Header:
								case hitTest.HeaderDate:
									top = 0;
									bottom = HeaderHeight;
									break;
								case hitTest.Day:
									top = HeaderHeight;
									bottom = ClientRectangle.Bottom;
									break;
								case hitTest.DayItems:
									top = HeaderHeight + DayHeight;
									bottom = ClientRectangle.Bottom;
									break;
								case hitTest.Date:
									top = HeaderHeight;
									bottom = HeaderHeight + DayHeight;
									break;
							}
							left = TimeRulerWidth;
							daysWidth = ClientRectangle.Width - left;
							x = daysWidth * hitTestInfo.Column / dayColumns.Count;
							right = daysWidth * (hitTestInfo.Column + 1) / dayColumns.Count;
							hitTestInfo.Rectangle = new Rectangle(left + x, top, right - x, bottom - top);
							result = true;
						}
						break;
					case hitTest.NextAppointment:
					case hitTest.PrevAppointment:
						if (IsPrevNextVisible())
						{
							smallSize = NextAppointmentSize;
							if (hitTestInfo.HitTest == hitTest.PrevAppointment)
								hitTestInfo.Rectangle = new Rectangle(TimeRulerWidth, 
									DayHeight + HeaderHeight + (DayAreaHeight - smallSize.Height) / 2,
									smallSize.Width, smallSize.Height);
							else
								hitTestInfo.Rectangle = new Rectangle(ClientRectangle.Width - smallSize.Width,
									DayHeight + HeaderHeight + (DayAreaHeight - smallSize.Height) / 2,
									smallSize.Width, smallSize.Height);
							result = true;
						}
						break;
					case hitTest.Appointment:
						// All-day appointments are found by date and item in the view-wide list.
						// Selected, Temporary and Level are copied from the match so that painting
						// and the drag bars know its state.
						if (dayColumns.Count > 0 && Appointments.Find(hitTestInfo.DateTime, hitTestInfo.Item, ref index))
						{
							appointment = Appointments[index];
							hitTestInfo.Start = appointment.Start;
							hitTestInfo.Finish = appointment.Finish;
							hitTestInfo.Selected = appointment.Selected;
							hitTestInfo.Temporary = appointment.Temporary;
							hitTestInfo.Level = appointment.Level;
							int itemLeft = 0;
							int itemRight = 0;

							dayColumns.FindIndexOfDate(appointment.Start, ref itemLeft);
							dayColumns.FindIndexOfDate(appointment.Finish, ref itemRight);
							left = TimeRulerWidth;
							itemHeight = AppointmentHeight;
							// The inset offsets are applied only on a side where the item actually
							// begins or ends inside the shown dates. An item continuing past the
							// view runs flush to that edge.
							int leftOffset = hitTestInfo.Item.Start.Date >= dayColumns[0].DateTime ? EventViewConsts.DefaultAppointmentOffset : 0;
							// A finish at exactly midnight belongs to the previous day. Monday
							// 00:00 to Wednesday 00:00 therefore ends visually on Tuesday.
							DateTime dateFinish = hitTestInfo.Item.Finish.TimeOfDay > TimeSpan.Zero ? hitTestInfo.Item.Finish : hitTestInfo.Item.Finish.AddDays(-1);
							int rightOffset = dateFinish <= dayColumns[dayColumns.Count - 1].DateTime ? EventViewConsts.DefaultAppointmentOffset : 0;
							daysWidth = ClientRectangle.Width - left;
							// Full Day Items
							top = appointment.Level != int.MaxValue ?
								HeaderHeight + itemHeight * appointment.Level + 2 :
								HeaderHeight + DayHeight - itemHeight - 2;
							// Width covers every column from the start column to the finish
							// column. Across 3 of 7 columns in a 700 pixel area it is 700 * 3 / 7
							// = 300 pixels less the insets.
							itemRect = new Rectangle(
								left + (daysWidth * itemLeft) / dayColumns.Count + leftOffset,
								top,
								(daysWidth * (itemRight - itemLeft + 1)) / dayColumns.Count - (leftOffset + rightOffset),
								itemHeight);
							hitTestInfo.Rectangle = itemRect;
							result = true;
						}
						break;
					case hitTest.TimeAppointment:
						if (dayInRange)
						{
							// Time Items
							itemStart = GetItemStart(hitTestInfo.Column, hitTestInfo.Item) - StartRow * timeInterval;
							itemFinish = GetItemFinish(hitTestInfo.Column, hitTestInfo.Item) - StartRow * timeInterval;
							// The item is skipped when it ends above the first visible row or
							// starts below the last visible one.
							if (itemFinish >= 0 && itemStart < VisibleItemsCount*timeInterval)
							{
								top = HeaderHeight + DayHeight;
								rowHeight = ItemHeight;
								int yStart = top + (itemStart * rowHeight) / timeInterval;
								int yFinish = top + ((itemFinish * rowHeight) / timeInterval);
								y = yStart - 1;
								bottom = yFinish - 1;
								left = TimeRulerWidth;
								int itemWidth = ClientRectangle.Width - left;
								int itemLeft = itemWidth * hitTestInfo.Column / dayColumns.Count;
								int itemRight = itemWidth * (hitTestInfo.Column + 1) / dayColumns.Count;
								itemRect = new Rectangle(left + itemLeft + EventViewConsts.DefaultAppointmentOffset,
									y, Math.Max(itemRight - itemLeft - EventViewConsts.DefaultAppointmentOffset * 2, 0), bottom - y);
								// Overlapping time appointments share the column. The width is
								// split into one slot per level up to the highest level among the
								// overlapping group. The appointment is shifted by its Level and
								// spans Width slots. A result of -1 from FindLevel means no group
								// and leaves the full width, which also keeps the division away
								// from zero.
								int maxLevelPlusOne = FindLevel(hitTestInfo.Column, hitTestInfo.Item, true) + 1;
								if (maxLevelPlusOne != 0)
								{
									int offset = itemRect.Width / maxLevelPlusOne;
									appointments = dayColumns[hitTestInfo.Column].Appointments;
									if (appointments.Find(dayColumns[hitTestInfo.Column].DateTime, hitTestInfo.Item, ref index))
									{
										appointment = appointments[index];
										hitTestInfo.Selected = appointment.Selected;
										hitTestInfo.Temporary = appointment.Temporary;
										hitTestInfo.Level = appointment.Level;
										itemRect.X += (appointment.Level != int.MaxValue ? offset * appointment.Level : 0) - EventViewConsts.DefaultAppointmentOffset + 2;
										itemRect.Width = offset * appointment.Width - 1;
									}
								}
								hitTestInfo.Rectangle = itemRect;
								result = true;
							}
						}
						break;
					case hitTest.DayItem:
						// One grid cell, only for rows at or below the top visible row, placed by
						// the row's distance from StartRow.
						if (dayInRange && hitTestInfo.Row >= StartRow)
						{
							itemHeight = DayItemHeight;
							left = TimeRulerWidth;
							hitTestInfo.Rectangle = new Rectangle(
								left + ((ClientRectangle.Width - left) * hitTestInfo.Column) / dayColumns.Count,
								HeaderHeight + DayHeight + ((hitTestInfo.Row - StartRow) * itemHeight),
								(ClientRectangle.Width - left) / dayColumns.Count,
								itemHeight);
							result = true;
						} 
						break;
					case hitTest.TopDragBar:
					case hitTest.BottomDragBar:
						if (dayInRange)
						{
							// The item's rectangle is taken from a nested TimeAppointment lookup
							// on the same hitTestInfo. The caller's HitTest is kept and restored
							// in the finally block, so the caller sees its own kind again even if
							// the nested call throws. Temporary hint items get no bars.
							ht = hitTestInfo.HitTest;
							tempSelected = hitTestInfo.Selected;
							tempTemporary = hitTestInfo.Temporary;
							try
							{
								hitTestInfo.HitTest = hitTest.TimeAppointment;
								if (GetHitRect(hitTestInfo) && !hitTestInfo.Temporary)
								{
									itemRect = hitTestInfo.Rectangle;
									hitTestInfo.Selected = tempSelected; // restore selection
									hitTestInfo.Temporary = tempTemporary; // restore temporary
									switch (ht)
									{
										case hitTest.TopDragBar:
											if (hitTestInfo.Selected)
											{
												// Each bar is a DefaultDragBarSize square centred on
												// the top or bottom edge of the appointment, and
												// appears only when the caller marked the item
												// selected.
												hitTestInfo.Rectangle = new Rectangle(
													(itemRect.Left + itemRect.Right - EventViewConsts.DefaultDragBarSize) / 2,
													itemRect.Top + 1 - EventViewConsts.DefaultDragBarSize / 2,
													EventViewConsts.DefaultDragBarSize,
													EventViewConsts.DefaultDragBarSize);
												result = true;
											}
											break;
										case hitTest.BottomDragBar:
											if (hitTestInfo.Selected)
											{
												hitTestInfo.Rectangle = new Rectangle(
													(itemRect.Left + itemRect.Right - EventViewConsts.DefaultDragBarSize) / 2,
													itemRect.Bottom - 1 - EventViewConsts.DefaultDragBarSize / 2,
													EventViewConsts.DefaultDragBarSize,
													EventViewConsts.DefaultDragBarSize);
												result = true;
											}
											break;
									} // switch
								}
							} // try
							finally
							{
								hitTestInfo.HitTest = ht;
							}
						}
						break;
					case hitTest.LeftDragBar:
					case hitTest.RightDragBar:
						if (dayInRange)
						{
							ht = hitTestInfo.HitTest;
							try
							{
								// Same pattern as the vertical bars but based on the all-day
								// rectangle. Selected is not restored here, so the appointment's
								// own selection state decides.
								hitTestInfo.HitTest = hitTest.Appointment;
								if (GetHitRect(hitTestInfo) && !hitTestInfo.Temporary)
								{
									itemRect = hitTestInfo.Rectangle;
									switch (ht)
									{
										case hitTest.LeftDragBar:
											// A left bar appears only when the item starts within
											// the shown dates, and a right bar only when its
											// finish, with midnight counted as the day before,
											// falls within them. This matches the insets used for
											// the Appointment rectangle.
											if (hitTestInfo.Item.Start.Date >= dayColumns[0].DateTime)
												if (hitTestInfo.Selected)
												{
													hitTestInfo.Rectangle = new Rectangle(
														itemRect.Left + 1 - EventViewConsts.DefaultDragBarSize / 2,
														(itemRect.Top + itemRect.Bottom - EventViewConsts.DefaultDragBarSize) / 2,
														EventViewConsts.DefaultDragBarSize,
														EventViewConsts.DefaultDragBarSize);
													result = true;
												}
											break;
										case hitTest.RightDragBar:
											DateTime dateFinish = hitTestInfo.Item.Finish.TimeOfDay > TimeSpan.Zero ? hitTestInfo.Item.Finish : hitTestInfo.Item.Finish.AddDays(-1);
											if (dateFinish <= dayColumns[dayColumns.Count - 1].DateTime)
												if (hitTestInfo.Selected)
												{
													hitTestInfo.Rectangle = new Rectangle(
														itemRect.Right - 1 - EventViewConsts.DefaultDragBarSize / 2,
														(itemRect.Top + itemRect.Bottom - EventViewConsts.DefaultDragBarSize) / 2,
														EventViewConsts.DefaultDragBarSize,
														EventViewConsts.DefaultDragBarSize);
													result = true;
												}
											break;
									} // switch
								}
							} // try
							finally
							{
								hitTestInfo.HitTest = ht;
							}
						}
						break;
					case hitTest.MoreDown:
					case hitTest.MoreUp:
						// The More buttons sit against the right edge of the column: the up button
						// just below the all-day band and the down button at the bottom of the
						// client area.
						if (dayInRange && 
							IsMoreVisible(hitTestInfo.HitTest == hitTest.MoreUp, hitTestInfo.Column))
						{
							left = TimeRulerWidth;
							daysWidth = ClientRectangle.Width - left;
							right = left + (daysWidth * (hitTestInfo.Column + 1)) / dayColumns.Count;
							size = MoreButtonSize;
							if (hitTestInfo.HitTest == hitTest.MoreUp)
								hitTestInfo.Rectangle = new Rectangle(right - size.Width - EventViewConsts.DefaultMoreButtonsOffset,
									HeaderHeight + DayHeight + 1,
									size.Width, size.Height);
							else
								hitTestInfo.Rectangle = new Rectangle(right - size.Width - EventViewConsts.DefaultMoreButtonsOffset,
									ClientRectangle.Height - size.Height - 1,
									size.Width, size.Height);
							result = true;
						}
						break;
					default:
						break;
				} // switch
			} // if
			else
				result = true;
			return result;
		}

		#region GetHitTest
		/// <summary>
		/// Maps a client point to the element under it, trying kinds in a fixed order so that the
		/// first match wins. The order is time ruler, today marker, More buttons, headers,
		/// previous/next buttons, time appointments and their drag bars, grid cells, all-day
		/// appointments and finally the date band. Anything unmatched is reported as NoWhere.
		/// </summary>
		public override bool GetHitTest(int xPos, int yPos, IEventHitTestInfo hitTestInfo)
		{ 
			bool result;
			result = base.GetHitTest(xPos, yPos, hitTestInfo);
			if (!result)
			{
				hitTestInfo.DateTime = DateTime.MinValue;
				hitTestInfo.Column = 0;
				Rectangle rect;
				int left;
				DateTime dateTime;
				if (TestArea(hitTest.TimeRuler, hitTestInfo, xPos, yPos))
				{
					rect = hitTestInfo.Rectangle;
					hitTestInfo.DateTime = DateTime.Now;
					if (TestArea(hitTest.TimeRulerTodayArea, hitTestInfo, xPos, yPos))
						return true;
					// Row from the distance below the ruler's top. With rect.Top 100,
					// DayItemHeight 20, y 165 and StartRow 16, (165 - 100 - 1) / 20 = 3, which
					// gives row 19.
					hitTestInfo.Row = (yPos - rect.Top - 1) / this.DayItemHeight + StartRow;
					// The ruler carries no date of its own, so the date comes from the selection's
					// end or, with no selection, from the first column.
					if (Selection.SelectionFinish != DateTime.MinValue)
						hitTestInfo.DateTime = Selection.SelectionFinish.Date;
					else
						hitTestInfo.DateTime = dayColumns[0].DateTime;
					hitTestInfo.DateTime = hitTestInfo.DateTime.AddMinutes(hitTestInfo.Row * timeInterval);
					hitTestInfo.HitTest = hitTest.TimeRuler;
					hitTestInfo.Rectangle = rect;
					result = true;
				}
				else
				{
					if (!TestArea(hitTest.TimeRulerHeader, hitTestInfo, xPos, yPos) &&
						!TestArea(hitTest.MoreUp, hitTestInfo, xPos, yPos) &&
						!TestArea(hitTest.MoreDown, hitTestInfo, xPos, yPos))
					{
						rect = hitTestInfo.Rectangle;
						left = TimeRulerWidth;
						// Column from the x offset into the day area. With x 400, ruler 60, width
						// 760 and 3 columns, 340 * 3 / 700 = 1. When the ruler fills the whole
						// width the column stays 0, avoiding a division by zero.
						if (ClientRectangle.Width != left)
							hitTestInfo.Column = ((xPos - left) * dayColumns.Count) / (ClientRectangle.Width - left);
						// A point right of the last column or left of the day area leaves DateTime
						// at MinValue.
						if (hitTestInfo.Column >= 0 && hitTestInfo.Column < dayColumns.Count)
							hitTestInfo.DateTime = dayColumns[hitTestInfo.Column].DateTime;
						if (TestArea(hitTest.MoreUp, hitTestInfo, xPos, yPos))
							return true;
						if (TestArea(hitTest.MoreDown, hitTestInfo, xPos, yPos))
							return true;
						if (TestArea(hitTest.Headers, hitTestInfo, xPos, yPos))
						{
							if (TestArea(hitTest.HeaderDate, hitTestInfo, xPos, yPos))
								return true;
							else
							{
								hitTestInfo.HitTest = hitTest.Headers;
								return GetHitRect(hitTestInfo);
							}
						}
						if (TestArea(hitTest.PrevAppointment, hitTestInfo, xPos, yPos))
						{
							hitTestInfo.HitTest = hitTest.PrevAppointment;
							return GetHitRect(hitTestInfo);
						}
						if (TestArea(hitTest.NextAppointment, hitTestInfo, xPos, yPos))
						{
							hitTestInfo.HitTest = hitTest.NextAppointment;
							return GetHitRect(hitTestInfo);
						}
						if (TestArea(hitTest.Days, hitTestInfo, xPos, yPos))
						{
							if (TestArea(hitTest.DayItems, hitTestInfo, xPos, yPos))
							{
								rect = hitTestInfo.Rectangle;
								// Inside the grid the row is worked out as for the ruler, and the
								// column date plus row times timeInterval becomes the hit date.
								hitTestInfo.Row = (yPos - rect.Top - 1) / this.DayItemHeight + StartRow;
								hitTestInfo.DateTime = hitTestInfo.DateTime.AddMinutes(hitTestInfo.Row * timeInterval);
								// Each time appointment of the column is tried in turn, both its
								// body and its four drag-bar kinds; the first match returns with
								// Item and Appointment still set.
								foreach (IAppointment appointment in dayColumns[hitTestInfo.Column].Appointments)
								{
									hitTestInfo.Appointment = appointment;
									hitTestInfo.Item = appointment.Item;
									if (TestArea(hitTest.TimeAppointment, hitTestInfo, xPos, yPos) ||
										TestArea(hitTest.TopDragBar, hitTestInfo, xPos, yPos) ||
										TestArea(hitTest.BottomDragBar, hitTestInfo, xPos, yPos) ||
										TestArea(hitTest.LeftDragBar, hitTestInfo, xPos, yPos) ||
										TestArea(hitTest.RightDragBar, hitTestInfo, xPos, yPos))
										return true;
								}
								// Cleared so that a plain grid-cell hit does not carry the last
								// appointment tried.
								hitTestInfo.Item = null;
								hitTestInfo.Appointment = null;
								if (TestArea(hitTest.DayItem, hitTestInfo, xPos, yPos))
									return true;
								hitTestInfo.HitTest = hitTest.DayItems;
								hitTestInfo.Rectangle = rect;
								return true;
							}
							// All-day appointments are looked up by their own start date in
							// GetHitRect, so DateTime is swapped to appointment.Start for each
							// test and the column date is put back afterwards.
							dateTime = hitTestInfo.DateTime;
							foreach (IAppointment appointment in Appointments)
							{
								hitTestInfo.Appointment = appointment;
								hitTestInfo.Item = appointment.Item;
								hitTestInfo.DateTime = appointment.Start;
								if (TestArea(hitTest.Appointment, hitTestInfo, xPos, yPos))
								{
									hitTestInfo.DateTime = dateTime;
									return true;
								}
							}
							hitTestInfo.DateTime = dateTime;
							if (TestArea(hitTest.Date, hitTestInfo, xPos, yPos))
								return true;
						}
					}
					hitTestInfo.HitTest = hitTest.NoWhere; 
				} 
			} // not result
			return result;
		}
		#endregion GetHitTest

		#region PaintComponent
		#region PaintItem

		/// <summary>
		/// Grid cells are drawn as a plain raised edge; InitPainter has already picked the cell's
		/// style.
		/// </summary>
		protected virtual void PaintItem(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, true);
		}

		#endregion PaintItem

		#region PaintAppointments

		/// <summary>
		/// Paints either the time appointments of each column (isTime) or the all-day list, limited
		/// to those whose Selected flag equals selected, so PaintView can paint selected and
		/// unselected entries in separate passes. A Before custom-draw returning true skips the
		/// default painting of that element; the item-kind strip and the drag bars are painted
		/// after the body.
		/// </summary>
		protected virtual void PaintAppointments(IViewPainter painter, IEventHitTestInfo hitTestInfo, 
			bool isTime, bool selected)
		{
			foreach (IDayColumn dayColumn in dayColumns)
			{
				hitTestInfo.DateTime = dayColumn.DateTime;
				// For all-day entries the same view-wide list is walked once per column, with
				// hitTestInfo.DateTime set to that column's date.
				IAppointments appointments = isTime ? dayColumn.Appointments : Appointments;
				foreach (IAppointment appointment in appointments)
				{
					if (appointment.Selected == selected)
					{
						hitTestInfo.HitTest = isTime ? hitTest.TimeAppointment : hitTest.Appointment;
						hitTestInfo.Item = appointment.Item;
						if (GetHitRect(hitTestInfo))
						{
							if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
							{
								if (isTime)
									PaintTimeAppointment(painter, hitTestInfo);
								else
									PaintAppointment(painter, hitTestInfo);
								
								// The item-kind strip is a separate element with its own
								// custom-draw hooks; HitTest is switched back afterwards so the
								// body's After hook sees the body's kind.
								hitTestInfo.HitTest = hitTest.ItemKind;
								if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
								{
									PaintItemKind(painter, hitTestInfo, hitTestInfo.Item);
									OnCustomDraw(painter, DrawStage.After, hitTestInfo);
								}
								
								hitTestInfo.HitTest = isTime ? hitTest.TimeAppointment : hitTest.Appointment;
								OnCustomDraw(painter, DrawStage.After, hitTestInfo);
								if (isTime)
								{
									hitTestInfo.HitTest = hitTest.TopDragBar;
									if (GetHitRect(hitTestInfo))
									{
										if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
										{
											PaintDragBar(painter, hitTestInfo);
											OnCustomDraw(painter, DrawStage.After, hitTestInfo);
										}
									}
									hitTestInfo.HitTest = hitTest.BottomDragBar;
									if (GetHitRect(hitTestInfo))
									{
										if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
										{
											PaintDragBar(painter, hitTestInfo);
											OnCustomDraw(painter, DrawStage.After, hitTestInfo);
										}
									}
								}
								else
								{
									hitTestInfo.HitTest = hitTest.LeftDragBar;
									if (GetHitRect(hitTestInfo))
									{
										if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
										{
											PaintDragBar(painter, hitTestInfo);
											OnCustomDraw(painter, DrawStage.After, hitTestInfo);
										}
									}
									hitTestInfo.HitTest = hitTest.RightDragBar;
									if (GetHitRect(hitTestInfo))
									{
										if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
										{
											PaintDragBar(painter, hitTestInfo);
											OnCustomDraw(painter, DrawStage.After, hitTestInfo);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion PaintAppointments

		#region PaintAppointment

		/// <summary>
		/// Draws an all-day bar: the edge, then centred text, an optional recurrence icon, arrows
		/// for dates beyond the view and, when there is room, the start and finish times at the
		/// ends. Nothing but the edge is drawn while the item is being edited, since the editor
		/// covers it.
		/// </summary>
		protected virtual void PaintAppointment(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			bool startInRange = hitTestInfo.Item.Start.Date >= dayColumns[0].DateTime;
			DateTime dateFinish = hitTestInfo.Item.Finish.TimeOfDay > TimeSpan.Zero ? hitTestInfo.Item.Finish : hitTestInfo.Item.Finish.AddDays(-1);
			bool finishInRange = dateFinish <= dayColumns[dayColumns.Count - 1].DateTime;
			if (painter.Style.BorderStyle.Active)
			{
				// Corners on a side that continues beyond the shown dates are cleared, so the bar
				// looks cut off there.
				if (!startInRange)
					painter.Style.BorderStyle.BorderCorners &= ~(BorderCorner.TopLeft | BorderCorner.BottomLeft);
				if (!finishInRange)
					painter.Style.BorderStyle.BorderCorners &= ~(BorderCorner.TopRight | BorderCorner.BottomRight);
			}
			painter.DrawEdge(ref rect, true);

			if (IsEditing(hitTestInfo.Item))
				return;
			int textOffsetLeft = 0;
			int textOffsetRight = 0;
			string startText = string.Empty;
			string finishText = string.Empty;

			rect.Inflate(-2, 0);
			string s = hitTestInfo.Item.Text;
			OnGetDisplayText(hitTestInfo, ref s);
			int w = painter.StringWidth(s);
			Size imageSize = Images.Images.ImageSize;
			RecurrenceType recurrenceType = hitTestInfo.Item.Recurrence.RecurrenceType;
			// Text is centred inside rect. With rect 200 wide and text 80 wide it starts 60 pixels
			// in; room for a 16 pixel recurrence icon widens the block to 96 and moves the start
			// to 52.
			Rectangle textRect = new Rectangle(rect.Left + Math.Max((rect.Width - w) / 2 , 0), rect.Top, Math.Min(w, rect.Width), rect.Height);
			Rectangle recRect;
			if (recurrenceType != RecurrenceType.None && rect.Width > imageSize.Width)
			{
				recRect = new Rectangle(textRect.Right, rect.Top, imageSize.Width, rect.Height);
				if (CanPaintImage(recurrenceType == RecurrenceType.Recurrence ?
					Images.RecurrenceImage : Images.RecurrenceCancelImage, recRect))
				{
					w += imageSize.Width;
					textRect = new Rectangle(rect.Left + Math.Max((rect.Width - w) / 2, 0),
						rect.Top, Math.Min(w, rect.Width), rect.Height);
				}
			}

			if (!startInRange)
				if (rect.Width > imageSize.Width &&
					PaintPrevDate(painter, hitTestInfo, hitTestInfo.Item.Start.Date,
					new Rectangle(rect.Left, rect.Top, Math.Max(textRect.Left - rect.Left, imageSize.Width), rect.Height)))
				{
					rect.Width -= imageSize.Width;
					rect.X += imageSize.Width;
					textRect = new Rectangle(rect.Left + Math.Max((rect.Width - w) / 2, 0), rect.Top, Math.Min(w, rect.Width), rect.Height);
				}
			if (!finishInRange)
				if (rect.Width > imageSize.Width &&
					PaintNextDate(painter, hitTestInfo, hitTestInfo.Item.Finish.Date, 
					new Rectangle(textRect.Right, rect.Top, rect.Right - textRect.Right, rect.Height)))
				{
					rect.Width -= imageSize.Width;
					textRect = new Rectangle(rect.Left + Math.Max((rect.Width - w) / 2, 0), rect.Top, Math.Min(w, rect.Width), rect.Height);
				}
			// Times are shown only for items not aligned to midnight, and only on the ends that
			// lie inside the view. Both are dropped together if the centred text leaves less room
			// than the two time strings need.
			if (hitTestInfo.Item.Start.TimeOfDay != TimeSpan.Zero ||
				hitTestInfo.Item.Finish.TimeOfDay != TimeSpan.Zero)
			{
				startText = startInRange ? DateTimeFormat.GetTimeStr(hitTestInfo.Item.Start) : string.Empty;
				finishText = finishInRange ? DateTimeFormat.GetTimeStr(hitTestInfo.Item.Finish) : string.Empty;
				textOffsetLeft = startText.Length != 0 ? painter.StringWidth(startText) : 0;
				textOffsetRight = finishText.Length != 0 ? painter.StringWidth(finishText) : 0;
				if (rect.Width - w < (textOffsetLeft + textOffsetRight))
				{
					startText = string.Empty;
					finishText = string.Empty;
					textOffsetLeft = 0;
					textOffsetRight = 0;
				}
			}
			// Keeps the centred text from starting over the start-time string.
			textRect.X = Math.Max(textRect.X, rect.Left + textOffsetLeft);
			if (recurrenceType != RecurrenceType.None && textRect.Width > imageSize.Width)
			{
				recRect = new Rectangle(textRect.Right - imageSize.Width, rect.Top, imageSize.Width, rect.Height);
				if (PaintImage(painter, hitTestInfo, recurrenceType == RecurrenceType.Recurrence ?
					Images.RecurrenceImage : Images.RecurrenceCancelImage, ref recRect))
					textRect.Width -= imageSize.Width;
			}
			painter.DrawText(s, textRect, 
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);

			if (startText.Length != 0 || finishText.Length != 0)
			{
				// The time strings use TimeAppointmentStyle, drawn at the left and right edges of
				// rect.
				painter.Style = Style.TimeAppointmentStyle;
				if (startText.Length != 0)
					painter.DrawText(startText, rect,
						 TextFormatFlags.VerticalCenter);
				if (finishText.Length != 0)
					painter.DrawText(finishText, rect,
						TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
			}
		}

		#endregion PaintAppointment

		#region PaintTimeAppointment

		/// <summary>
		/// Draws a time appointment: the edge, an alarm icon when the DisplayAlarmImage option is
		/// on and the item's alarm is enabled, then the text from the top-left corner, centred for
		/// temporary hint items. Only the edge is drawn while the item is being edited.
		/// </summary>
		protected virtual void PaintTimeAppointment(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, true);

			if (IsEditing(hitTestInfo.Item))
				return;
			rect.Inflate(-2, 0);
			if ((DisplayOptions & scheduler.DisplayOptions.DisplayAlarmImage) != 0 && hitTestInfo.Item.AlarmInfo.Enabled)
				PaintImage(painter, hitTestInfo, Images.AlarmImage, ref rect);

			string s = hitTestInfo.Item.Text;
			OnGetDisplayText(hitTestInfo, ref s);
			int w = 0;
			if (rect.Width > 2)
			{
				painter.DrawText(s, rect, rect.Left + 2, rect.Top + 2, 
					hitTestInfo.Temporary ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Default);
				w = painter.StringWidth(s) + 2;
			}

			RecurrenceType recurrenceType = hitTestInfo.Item.Recurrence.RecurrenceType;
			if (recurrenceType != RecurrenceType.None)
			{
				Size imageSize = Images.Images.ImageSize;
				Rectangle imageRect = new Rectangle(rect.Right - imageSize.Width - 2, rect.Bottom - imageSize.Height - 2,
					imageSize.Width, imageSize.Height);
				// The recurrence icon goes in the bottom-right corner and is skipped when it would
				// overlap the width of the text drawn on the first line.
				if (imageRect.Left > (rect.Left + 2 + w))
					PaintImage(painter, hitTestInfo,
						recurrenceType == RecurrenceType.Recurrence ? Images.RecurrenceImage : Images.RecurrenceCancelImage,
						ref imageRect);
			}
		}

		#endregion PaintTimeAppointment

		#region PaintHeader

		/// <summary>
		/// Draws the day-of-week name in the header, placed to the right of the date string, which
		/// PaintHeaderDate draws separately. The long name is used if it fits, then the short name;
		/// otherwise no name is drawn.
		/// </summary>
		protected virtual void PaintHeader(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			rect.Inflate(-2, -2);
			DateTime dateTime = dayColumns[hitTestInfo.Column].DateTime;
			String text = DateTimeFormat.GetSingleDayDateStr(dateTime);
			rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, true);
			rect.X += painter.StringWidth(text);
			rect.Width -= painter.StringWidth(text);
			text = DateTimeFormat.GetDayOfWeekStr(dateTime);
			if (painter.StringWidth(text) > rect.Width)
			{
				text = DateTimeFormat.GetShortDayOfWeekStr(dateTime);
				if (painter.StringWidth(text) > rect.Width)
					return;
			}
			painter.DrawText(text, rect, 
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		#endregion PaintHeader

		#region PaintHeaderDate

		/// <summary>
		/// Draws the date string at the left of the header rectangle, vertically centred.
		/// </summary>
		protected virtual void PaintHeaderDate(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			DateTime dateTime = dayColumns[hitTestInfo.Column].DateTime;
			String text = DateTimeFormat.GetSingleDayDateStr(dateTime);
			painter.DrawText(text, hitTestInfo.Rectangle, TextFormatFlags.VerticalCenter);
		}
		
		#endregion PaintHeaderDate

		#region PaintDayItem

		/// <summary>
		/// Frames a whole column of the grid, the DayItems element, with a flat edge.
		/// </summary>
		protected virtual void PaintDayItem(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, false);
		}

		#endregion PaintDayItem

		#region PaintDate

		protected virtual void PaintDate(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, true);
		}

		#endregion PaintDate

		#region PaintTimeRuler

		/// <summary>
		/// Draws one block per hour, starting from the hour that contains the top visible row. With
		/// 30 minute rows and StartRow 17, the loop starts at hour 8 and that block begins one row
		/// above the ruler's top, so its lower half is what shows. Blocks outside the ruler
		/// rectangle are skipped.
		/// </summary>
		protected virtual void PaintTimeRuler(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, true);
			
			int firstGlobalItem = StartRow;
			int itemsInHour = Consts.MinutesInHour / timeInterval;
			int itemHeight = ItemHeight;
			int top = rect.Top;
			for (int index = firstGlobalItem / itemsInHour; index < Consts.HoursInDay; index++)
			{
				rect.Y = (index * itemsInHour - firstGlobalItem) * itemHeight + top;
				rect.Height = itemHeight * itemsInHour;
				if (rect.IntersectsWith(hitTestInfo.Rectangle) && !rect.IsEmpty)
				{
					for (int index2 = 1; index2 <= itemsInHour; index2++)
					{
						int w = 0;
						TimeSpan timeSpan = TimeSpan.FromHours(index);
						string timeText = DateTimeFormat.GetTimeStr(timeSpan);
						if (index2 == 1)
						{
							painter.FillRectangle(rect);
							painter.DrawLine(rect.Left + 2, rect.Bottom - 1, rect.Right - 4, rect.Bottom - 1);
							Rectangle r;
							// With rows shorter than an hour, the minutes are drawn at the right
							// in the control's Font and the hour to their left, offset half a line
							// lower, in the ruler style's font. Hourly rows draw the full time
							// string instead.
							if (timeInterval != Consts.MinutesInHour)
							{
								string hour = DateTimeFormat.GetHourStr(timeSpan);
								string minute = DateTimeFormat.GetMinuteStr(timeSpan);
								Font oldFont = painter.Style.FontStyle.Font;
								painter.Style.FontStyle.Font = Font;
								w = painter.StringWidth(minute);
								r = new Rectangle(rect.Right - w - 4, 
									rect.Top + (itemHeight - painter.FontHeight) / 2, 
									w , painter.FontHeight);
								painter.DrawText(minute, r, TextFormatFlags.Default, true);
								painter.Style.FontStyle.Font = oldFont;
								int w1 = painter.StringWidth(hour);
								r = new Rectangle(r.Left - w1 + 4, rect.Top + r.Height / 2 , w1, painter.FontHeight);
								painter.DrawText(hour, r, TextFormatFlags.Default, true);
							}
							else
							{
								w = painter.StringWidth(timeText);
								r = new Rectangle(rect.Right - w - 2, 
									rect.Top + (itemHeight - painter.FontHeight) / 2, 
									w, rect.Height);
								painter.DrawText(timeText, r);
							}
						}
					}
				}
			}
			// Fills any strip below the last hour block so the ruler background reaches the
			// bottom.
			if (rect.Bottom < hitTestInfo.Rectangle.Bottom)
				painter.FillRectangle(hitTestInfo.Rectangle.Left, rect.Bottom,
					hitTestInfo.Rectangle.Width, hitTestInfo.Rectangle.Bottom - rect.Bottom);
		}

		#endregion PaintTimeRuler

		#region PaintTimeRulerTodayArea

		protected virtual void PaintTimeRulerTodayArea(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref rect, true);
		}

		#endregion PaintTimeRulerTodayArea

		#region PaintTimeZoneHeader

		/// <summary>
		/// Draws the ruler header with a line along its bottom and, if RulerHeader is not empty,
		/// that text just above the line.
		/// </summary>
		protected virtual void PaintTimeZoneHeader(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			Rectangle r = hitTestInfo.Rectangle;
			painter.DrawEdge(ref r, true);
			painter.DrawLine(r.Left, r.Bottom - 1, r.Right - 2, r.Bottom - 1);
			if ((rulerHeader != null) && (rulerHeader.Length != 0))
			{
				r.Y = r.Bottom - 1 - painter.FontHeight - 2;
				r.Height = painter.FontHeight + 2;
				r.Width -= 1;
				painter.DrawText(rulerHeader, r);
			}
		}

		#endregion PaintTimeZoneHeader

		#region InitPainter
		/// <summary>
		/// Chooses painter.Style for the element in hitTestInfo.HitTest before it is painted;
		/// several cases also copy selection border settings onto the chosen style. The Focused
		/// state picks the active selection style, and HideSelection suppresses the inactive one
		/// when the control is not focused. Init is called with the element's rectangle at the end
		/// in every case.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", MessageId="Scheduler.DayView.InitPainter"),
		 SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", MessageId="VelneNo.Scheduler.Common.Styles.BorderStyle.Assign(VelneNo.Scheduler.Common.Styles.BorderStyle)")
		]
		protected override void InitPainter(IViewPainter painter, IEventHitTestInfo hitTestInfo)
		{
			base.InitPainter(painter, hitTestInfo);
			IItemStyle areaStyle;
			Point point;
			Border3DSide borderSide;
			DateTime dateTime;
			DateTime selectionStart;
			DateTime selectionFinish;
			switch (hitTestInfo.HitTest)
			{
				case hitTest.HeaderDate:
					painter.Style = Style.DateStyle;
					break;
				case hitTest.Header:
					// Today's header always uses TodayStyle. With several columns, the header
					// under the mouse pointer gets the active header style.
					if (hitTestInfo.DateTime.Date == DateTime.Today)
						painter.Style = Style.TodayStyle;
					else
						if (dayColumns.Count == 1)
						painter.Style = Style.HeaderStyle;
						else
						{
							point = PointToClient(Control.MousePosition);
							painter.Style = PointInRect(hitTestInfo.Rectangle, point) ?
								Style.HeaderActiveStyle : Style.HeaderStyle;
						}
					break;
				case hitTest.TimeRuler:
				case hitTest.TimeRulerHeader:
					painter.Style = Style.TimeRulerStyle;
					break;
				case hitTest.TimeRulerTodayArea:
					painter.Style = Style.TimeRulerTodayStyle;
					break;
				case hitTest.Date:
					// A selected date band reports Selected back through hitTestInfo. Unselected
					// bands for today borrow TodayStyle's border on the left and right sides, one
					// pixel wider under the Office2007 look.
					if (dayColumns[hitTestInfo.Column].Selected)
					{
						hitTestInfo.Selected = true;
						if ((State & ControlViewState.Focused) != 0)
						{
							painter.Style = Selection.SelectionStyle.ActiveStyle;
							if (Style.DateAreaStyle.BorderStyle.Active)
								painter.Style.BorderStyle.Assign(Style.DateAreaStyle.BorderStyle);
						}
						else if (!Selection.HideSelection)
						{
							painter.Style = Selection.SelectionStyle.InactiveStyle;
							if (Style.DateAreaStyle.BorderStyle.Active)
								painter.Style.BorderStyle.Assign(Style.DateAreaStyle.BorderStyle);
						}
						else
							painter.Style = Style.DateAreaStyle;
					}
					else
					{
						hitTestInfo.Selected = false;
						painter.Style = Style.DateAreaStyle;
						if (hitTestInfo.DateTime.Date == DateTime.Today &&
							Style.TodayStyle.BorderStyle.Active)
						{
							painter.Style.BorderStyle.Assign(Style.TodayStyle.BorderStyle);
							painter.Style.BorderStyle.BorderSide =
								Border3DSide.Left | Border3DSide.Right;
							if (Look == ControlViewLook.Office2007)
								painter.Style.BorderStyle.BorderWidth += 1;
						}
					}
					break;
				case hitTest.ItemKind:
					// The item's kind picks a time-status style. Kinds without a case keep
					// whatever style the painter already had.
					if (hitTestInfo.Item != null)
					{
						switch (hitTestInfo.Item.Kind)
						{
							case ItemKind.Busy:
								painter.Style = Style.TimeBusyStyle;
								break;
							case ItemKind.Absent:
								painter.Style = Style.TimeAbsentStyle;
								break;
							case ItemKind.Tentative:
								painter.Style = Style.TimeTentativeStyle;
								break;
							case ItemKind.Free:
								painter.Style = Style.TimeFreeStyle;
								break;
							case ItemKind.Other:
								painter.Style = Style.TimeUnknownStyle;
								break;
						}
						if (hitTestInfo.Selected)
						{
							// The selection border replaces the kind style's border, but the
							// original sides are put back so the strip keeps its shape.
							borderSide = painter.Style.BorderStyle.BorderSide;
							if ((State & ControlViewState.Focused) != 0)
								painter.Style.BorderStyle.Assign(Selection.SelectionStyle.ActiveStyle.BorderStyle);
							else if (!Selection.HideSelection)
								painter.Style.BorderStyle.Assign(Selection.SelectionStyle.InactiveStyle.BorderStyle);
							painter.Style.BorderStyle.BorderSide = borderSide;
						}
					}
					break;
				case hitTest.Appointment:
				case hitTest.TimeAppointment:
					if (hitTestInfo.Temporary)
						painter.Style = Style.AppointmentHintItemStyle;
					else
						painter.Style = hitTestInfo.HitTest == hitTest.TimeAppointment ?
							Style.TimeItemStyle :
							Style.AppointmentStyle;
					// A label style, when the item has a label, replaces the temporary or normal
					// style chosen just before.
					if ((hitTestInfo.Item != null) && (hitTestInfo.Item.Label != ItemLabel.None))
						painter.Style = Style.GetLabelStyle(hitTestInfo.Item.Label);
					if (hitTestInfo.Selected)
					{
						if ((State & ControlViewState.Focused) != 0)
							painter.Style.BorderStyle.Assign(Selection.SelectionStyle.ActiveStyle.BorderStyle);
						else if (!Selection.HideSelection)
							painter.Style.BorderStyle.Assign(Selection.SelectionStyle.InactiveStyle.BorderStyle);
					}
					break;
				case hitTest.TopDragBar:
				case hitTest.BottomDragBar:
				case hitTest.LeftDragBar:
				case hitTest.RightDragBar:
					if (hitTestInfo.Selected)
					{
						if ((State & ControlViewState.Focused) != 0)
							painter.Style = Selection.SelectionStyle.DragStyle;
						else if (!Selection.HideSelection)
							painter.Style = Selection.SelectionStyle.DragStyle;
					}
					break;
				case hitTest.MoreDown:
				case hitTest.MoreUp:
					point = PointToClient(Control.MousePosition);
					painter.Style = PointInRect(hitTestInfo.Rectangle, point) ?
						Style.MoreAreaActiveStyle : Style.MoreAreaStyle;
					break;
				case hitTest.DayItems:
					if (hitTestInfo.DateTime.Date == DateTime.Today)
					{
						painter.Style = Style.TodayStyle;
						if (Look == ControlViewLook.Office2007)
							painter.Style.BorderStyle.BorderWidth += 1;
					}
					else
						painter.Style = Style.DateAreaStyle;
					break;
				case hitTest.DayItem:
					// Grid cells in working time use WorkAreaStyle. The last row of each hour,
					// whose minutes equal 60 minus timeInterval, uses WholeHourStyle: with 30
					// minute rows, that is the :30 row.
					areaStyle = IsWorkTime(hitTestInfo.DateTime, hitTestInfo.Row) ?
						Style.WorkAreaStyle : Style.DayAreaStyle;
					painter.Style = areaStyle;
					if (hitTestInfo.DateTime.TimeOfDay.Minutes == Consts.MinutesInHour - timeInterval)
						painter.Style = Style.WholeHourStyle;

					dateTime = hitTestInfo.DateTime.Date;
					selectionStart = DateTime.MinValue;
					selectionFinish = DateTime.MinValue;
					Selection.GetSelectionRange(ref selectionStart, ref selectionFinish);
					// A cell is highlighted when its date lies strictly between the selection's
					// dates, or on the first day at or below selStartRow, or on the last day at or
					// above selFinishRow. The area style's active border is kept on the highlight.
					if (selectionStart != DateTime.MinValue && selectionFinish != DateTime.MinValue)
						if (!Selection.HideSelection || (State & ControlViewState.Focused) != 0)
							if ((dateTime > selectionStart.Date || (dateTime == selectionStart.Date && hitTestInfo.Row >= selStartRow)) &&
								(dateTime < selectionFinish.Date || (dateTime == selectionFinish.Date && hitTestInfo.Row <= selFinishRow)))
							{
								if ((State & ControlViewState.Focused) != 0)
								{
									painter.Style = Selection.SelectionStyle.ActiveStyle;
									if (areaStyle.BorderStyle.Active)
										painter.Style.BorderStyle.Assign(areaStyle.BorderStyle);
								}
								else if (!Selection.HideSelection)
								{
									painter.Style = Selection.SelectionStyle.InactiveStyle;
									if (areaStyle.BorderStyle.Active)
										painter.Style.BorderStyle.Assign(areaStyle.BorderStyle);
								}
							}
					break;
				case hitTest.PrevAppointment:
					// The previous and next buttons are inactive and unselected when there is no
					// appointment in that direction. Their outer corners are set so each button
					// rounds toward the inside of the view.
					if (FindPrevAppointment(hitTestInfo.DateTime) == null)
					{
						painter.Style = Style.NextAppointmentInactiveStyle;
						hitTestInfo.Selected = false;
					}
					else
					{
						point = PointToClient(Control.MousePosition);
						painter.Style = PointInRect(hitTestInfo.Rectangle, point) ?
							Style.NextAppointmentActiveStyle : Style.NextAppointmentStyle;
						hitTestInfo.Selected = true;
					}
					painter.Style.BorderStyle.BorderCorners = BorderCorner.TopRight | BorderCorner.BottomRight;
					break;
				case hitTest.NextAppointment:
					if (FindNextAppointment(hitTestInfo.DateTime) == null)
					{
						painter.Style = Style.NextAppointmentInactiveStyle;
						hitTestInfo.Selected = false;
					}
					else
					{
						point = PointToClient(Control.MousePosition);
						painter.Style = PointInRect(hitTestInfo.Rectangle, point) ?
							Style.NextAppointmentActiveStyle : Style.NextAppointmentStyle;
						hitTestInfo.Selected = true;
					}
					painter.Style.BorderStyle.BorderCorners = BorderCorner.TopLeft | BorderCorner.BottomLeft;
					break;
			}
			painter.Style.Init(hitTestInfo.Rectangle);
		}
		#endregion InitPainter

		#region PaintView
		/// <summary>
		/// Paints the whole view through one reused hitTestInfo, in this order: grid cells, time
		/// appointments, date bands, all-day appointments, headers, column frames, the ruler with
		/// its today marker and header, the previous/next buttons, and the More buttons. Later
		/// elements are drawn over earlier ones. A Before hook on the View element that returns
		/// true suppresses everything.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:AvoidUnusedParameters", MessageId="rect"), 
		 SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", MessageId="Scheduler.DayView.PaintView")]
		public override void PaintView(IViewPainter painter, Rectangle rect)
		{
			base.PaintView(painter, rect);

			IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
			hitTestInfo.HitTest = hitTest.View;
			hitTestInfo.Rectangle = ClientRectangle;
			if (OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
				return;

			// background for items
			int itemsCount = VisibleItemsCount;
			// One grid cell is drawn per visible row of each column, with the cell's date being
			// the column date plus row times timeInterval.
			for (int c = 0; c < dayColumns.Count; c++)
				for (int i = StartRow; i < StartRow + itemsCount; i++)
				{
					hitTestInfo.Item = null;
					hitTestInfo.DateTime = dayColumns[c].DateTime.AddMinutes(i * timeInterval);
					hitTestInfo.Row = i;
					hitTestInfo.HitTest = hitTest.DayItem;
					if (GetHitRect(hitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
						{
							PaintItem(painter, hitTestInfo);
							OnCustomDraw(painter, DrawStage.After, hitTestInfo);
						}
					}
				}

			// time appointments
			PaintAppointments(painter, hitTestInfo, true, true);
			PaintAppointments(painter, hitTestInfo, true, false);

			// other dates
			foreach (IDayColumn dayColumn in dayColumns)
			{
				hitTestInfo.DateTime = dayColumn.DateTime;
				hitTestInfo.HitTest = hitTest.Date;
				if (GetHitRect(hitTestInfo))
				{
					if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
					{
						PaintDate(painter, hitTestInfo);
						OnCustomDraw(painter, DrawStage.After, hitTestInfo);
					}
				}
			}


			// other appointments
			PaintAppointments(painter, hitTestInfo, false, false);
			PaintAppointments(painter, hitTestInfo, false, true);

			// Headers are drawn only when the header strip itself has a rectangle.
			hitTestInfo.HitTest = hitTest.Headers;
			if (GetHitRect(hitTestInfo))
			{
				// headers 
				foreach (IDayColumn dayColumn in dayColumns)
				{
					hitTestInfo.DateTime = dayColumn.DateTime;
					hitTestInfo.HitTest = hitTest.Header;
					if (GetHitRect(hitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before,
							hitTestInfo))
						{
							PaintHeader(painter, hitTestInfo);
							OnCustomDraw(painter, DrawStage.After, hitTestInfo);
						}
					}
					hitTestInfo.HitTest = hitTest.HeaderDate;
					if (GetHitRect(hitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before,
							hitTestInfo))
						{
							PaintHeaderDate(painter, hitTestInfo);
							OnCustomDraw(painter, DrawStage.After, hitTestInfo);
						}
					}
				}
			}

			// dayItems
			foreach (IDayColumn dayColumn in dayColumns)
			{
				hitTestInfo.DateTime = dayColumn.DateTime;
				hitTestInfo.HitTest = hitTest.DayItems;
				if (GetHitRect(hitTestInfo))
				{
					if (!OnCustomDraw(painter, DrawStage.Before,
						hitTestInfo))
					{
						PaintDayItem(painter, hitTestInfo);
						OnCustomDraw(painter, DrawStage.After, hitTestInfo);
					}
				}
			}
			hitTestInfo.HitTest = hitTest.TimeRuler;
			if (GetHitRect(hitTestInfo))
			{
				if (!OnCustomDraw(painter, DrawStage.Before,
					hitTestInfo))
				{
					PaintTimeRuler(painter, hitTestInfo);
					OnCustomDraw(painter, DrawStage.After, hitTestInfo);
				}
			}
			hitTestInfo.HitTest = hitTest.TimeRulerTodayArea;
			// The today marker is placed by the current time, so it moves as time passes and the
			// view is repainted.
			hitTestInfo.DateTime = DateTime.Now;
			if (GetHitRect(hitTestInfo))
			{
				if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
				{
					PaintTimeRulerTodayArea(painter, hitTestInfo);
					OnCustomDraw(painter, DrawStage.After, hitTestInfo);
				}
			}
			hitTestInfo.HitTest = hitTest.TimeRulerHeader;
			if (GetHitRect(hitTestInfo))
			{
				if (!OnCustomDraw(painter, DrawStage.Before,
					hitTestInfo))
				{
					PaintTimeZoneHeader(painter, hitTestInfo);
					OnCustomDraw(painter, DrawStage.After, hitTestInfo);
				}
			}
			hitTestInfo.HitTest = hitTest.PrevAppointment;
			hitTestInfo.DateTime = StartDate;
			if (GetHitRect(hitTestInfo))
			{
				if (!OnCustomDraw(painter, DrawStage.Before,
					hitTestInfo))
				{
					PaintPrevAppointment(painter, hitTestInfo);
					OnCustomDraw(painter, DrawStage.After, hitTestInfo);
				}
			}
			hitTestInfo.HitTest = hitTest.NextAppointment;
			hitTestInfo.DateTime = StartDate;
			if (GetHitRect(hitTestInfo))
			{
				if (!OnCustomDraw(painter, DrawStage.Before,
					hitTestInfo))
				{
					PaintNextAppointment(painter, hitTestInfo);
					OnCustomDraw(painter, DrawStage.After, hitTestInfo);
				}
			}
			if ((DisplayOptions & scheduler.DisplayOptions.DisplayMoreUpDown) != 0)
				foreach (IDayColumn dayColumn in dayColumns)
				{
					hitTestInfo.DateTime = dayColumn.DateTime;
					hitTestInfo.HitTest = hitTest.MoreUp;
					if (GetHitRect(hitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before,
							hitTestInfo))
						{
							PaintMoreButtons(painter, hitTestInfo);
							OnCustomDraw(painter, DrawStage.After, hitTestInfo);
						}
					}
				}
			if ((DisplayOptions & scheduler.DisplayOptions.DisplayMoreUpDown) != 0)
				foreach (IDayColumn dayColumn in dayColumns)
				{
					hitTestInfo.DateTime = dayColumn.DateTime;
					hitTestInfo.HitTest = hitTest.MoreDown;
					if (GetHitRect(hitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before,
							hitTestInfo))
						{
							PaintMoreButtons(painter, hitTestInfo);
							OnCustomDraw(painter, DrawStage.After, hitTestInfo);
						}
					}
				}
			// The hit-test info is reset before the final View hook, so that hook does not see the
			// fields left by the last element.
			hitTestInfo.Init();
			hitTestInfo.HitTest = hitTest.View;
			hitTestInfo.Rectangle = ClientRectangle;
			OnCustomDraw(painter, DrawStage.After, hitTestInfo);
		}
		#endregion PaintView

		#region properties

		#region DayItemHeight
		/// <summary>
		/// Height of one grid row: at least the font height plus twice ItemSpace, and at least the
		/// stored or stretched item height.
		/// </summary>
		protected virtual int DayItemHeight
		{
			get
			{
				return Math.Max(Math.Max(itemHeight, itemMaxHeight), Font.Height + itemSpace * 2);
			}
		}
		#endregion DayItemHeight

		#region DateItemHeight
		protected virtual int DateItemHeight
		{
			get
			{
				return Math.Max(Math.Max(itemHeight, itemMaxHeight), Font.Height + itemSpace * 2);
			}
		}
		#endregion DateItemHeight

		#region InternalDayHeight
		/// <summary>
		/// Height for the all-day band's appointments: one AppointmentHeight per level in use plus
		/// one spare row. Levels 0 and 1 give 3 * AppointmentHeight. Level int.MaxValue is left out
		/// of the count.
		/// </summary>
		protected virtual int InternalDayHeight
		{
			get
			{
				int internalHeight = 0;
				foreach (IAppointment appointment in Appointments)
				{
					if (appointment.Level >= internalHeight && appointment.Level != int.MaxValue)
						internalHeight = appointment.Level + 1;
				}
				return (internalHeight + 1) * AppointmentHeight;
			}
		}
		#endregion InternalDayHeight

		#region DayHeight
		/// <summary>
		/// Height of the all-day band. As many whole rows as fit after reserving InternalDayHeight
		/// are counted, at most totalItems, and the band takes all the height left over, so the
		/// rows fill the rest exactly. Example: 580 pixels below the headers, 60 reserved and 22
		/// pixel rows give 23 rows and a band of 580 - 506 = 74.
		/// </summary>
		protected virtual int DayHeight
		{
			get
			{
				int internalHeight = 0;
				foreach (IAppointment appointment in Appointments)
				{
					if (appointment.Level >= internalHeight && appointment.Level != int.MaxValue)
						internalHeight = appointment.Level + 1;
				}
				int baseHeight = ClientRectangle.Height - HeaderHeight;
				int count = Math.Min((baseHeight - (internalHeight +1) * AppointmentHeight) / DateItemHeight, totalItems);
				return baseHeight - DateItemHeight * count;
			}
		}
		#endregion DayHeight

		#region DayAreaHeight
		/// <summary>
		/// Height of the time grid below the headers and the all-day band.
		/// </summary>
		protected virtual int DayAreaHeight
		{
			get
			{
				return ClientRectangle.Height - HeaderHeight - DayHeight;
			}
		}
		#endregion DayAreaHeight

		#region ItemsCount
		protected virtual int ItemsCount
		{
			get
			{
				// Whole rows that fit in the grid; MaxItemsCount uses the same formula.
				return DayAreaHeight / DayItemHeight;
			}
		}
		#endregion ItemsCount

		#region TimeRulerWidth
		protected virtual int TimeRulerWidth
		{
			get
			{
				// Zero when the DisplayTimeRuler option is off, so the day area starts at the left
				// edge.
				if ((DisplayOptions & scheduler.DisplayOptions.DisplayTimeRuler) == 0)
					return 0;
				int w;
				// Width is measured from fixed sample strings in the control's font, plus the
				// ruler style's font when that is active. The painter's font is switched for the
				// measurement and put back before returning.
				Font oldFont = Painter.Style.FontStyle.Font;
				Painter.Style.FontStyle.Font = Font;
				if (timeInterval == Consts.MinutesInHour)
					w = Painter.StringWidth("WgWgM"); // Hour, Minute
				else
					w = Painter.StringWidth("WgWg"); // Hour, Minute 
				if (Style.TimeRulerStyle.FontStyle.Active)
					Painter.Style.FontStyle.Font = Style.TimeRulerStyle.FontStyle.Font;
				w += Painter.StringWidth("Wg"); // Am/Pm
				Painter.Style.FontStyle.Font = oldFont;
				return w;
			}
		}
		#endregion TimeRulerWidth

		#region MaxItemsCount
		protected virtual int MaxItemsCount
		{
			get
			{
				return DayAreaHeight / DayItemHeight;
			}
		}
		#endregion MaxItemsCount

		#region VisibleItemsCount
		protected virtual int VisibleItemsCount
		{
			get
			{
				// Rows actually shown, capped by the rows left in the day. With 48 rows, StartRow
				// 40 and 20 rows that fit, this is min(20, 48 - 40 + 1) = 9.
				return Math.Min(ItemsCount, (Consts.MinutesInDay/timeInterval) - StartRow + 1);
			}
		}
		#endregion VisibleItemsCount

		#endregion properties

		#endregion Paint

		#region CompareAppointments
		/// <summary>
		/// Orders appointments by ascending Level; GetAppointments uses it so the last entry
		/// carries the highest level.
		/// </summary>
		private static int CompareAppointments(IAppointment x, IAppointment y)
		{
			return x.Level - y.Level;
		}
		#endregion CompareAppointments

		#region ShouldShowEditHint
		/// <summary>
		/// Beyond the base rules, a grid cell offers an edit hint only when its slot stays within
		/// one day and no appointment overlaps it. Passing null to GetAppointments turns that call
		/// into a yes/no test. A date band always offers the hint.
		/// </summary>
		protected override bool ShouldShowEditHint(IEventHitTestInfo hitTestInfo)
		{
			bool result = base.ShouldShowEditHint(hitTestInfo);
			if (!result && CanShowEditHint())
			{
				switch (hitTestInfo.HitTest)
				{
					case hitTest.DayItem:
						IDayColumn dayColumn = dayColumns[hitTestInfo.Column];
						DateTime start = dayColumn.DateTime.Add(
							TimeSpan.FromMinutes(GetTimeIndex(hitTestInfo.DateTime.TimeOfDay) * timeInterval));
						DateTime finish = start.Add(TimeSpan.FromMinutes(timeInterval));
						return start.Date == finish.Date && !GetAppointments(dayColumn, start, finish, null);
					case hitTest.Date:
						return true;
				}
			}
			return result;
		}
		#endregion ShouldShowEditHint

		#region Invalidate
		protected void Invalidate(DateTime start, DateTime finish, TimeSpan step, IEventItem item, EventHitTest hitTest)
		{
			// Nothing is done before the window handle exists.
			if (!IsHandleCreated)
				return;
			// If exactly one bound is MinValue, the whole control is repainted. If both are
			// MinValue the loop below runs once for MinValue.
			if ((start == DateTime.MinValue || finish == DateTime.MinValue) && start != finish)
				base.Invalidate();
			else
			{
				IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
				// Walks from start to finish in steps, including the finish step, and repaints
				// each element's rectangle. Start 09:00, finish 10:00 and a 30 minute step repaint
				// 09:00, 09:30 and 10:00.
				while (start < finish.Add(step))
				{
					hitTestInfo.DateTime = start;
					hitTestInfo.HitTest = hitTest;
					hitTestInfo.Item = item;
					hitTestInfo.Row = GetTimeIndex(start.TimeOfDay);
					bool isDragBar = hitTest == EventHitTest.TopDragBar || hitTest == EventHitTest.BottomDragBar;
					// Drag bars only get a rectangle when selected, so Selected is forced on for
					// them. Their rectangle left in hitTestInfo is repainted even when GetHitRect
					// reports no hit.
					hitTestInfo.Selected = isDragBar;
					if (GetHitRect(hitTestInfo) || isDragBar)
						base.Invalidate(hitTestInfo.Rectangle, false);
					start += step;
				}
			}
		}
		#endregion Invalidate

		#region InvalidateItem
		/// <summary>
		/// Items of more than a day repaint their all-day bar. Shorter items repaint their body and
		/// both drag bars on the start day, and again on the finish day when they cross midnight.
		/// start equals finish in each call, so each call covers a single step.
		/// </summary>
		protected virtual void InvalidateItem(IEventItem item, DateTime start, DateTime finish)
		{
			TimeSpan itemSpan = TimeSpan.FromDays(1);
			if (item.Duration.TotalDays > 1)
				Invalidate(start, start, itemSpan, item, hitTest.Appointment);
			else
			{
				Invalidate(start, start, itemSpan, item, hitTest.TopDragBar);
				Invalidate(start, start, itemSpan, item, hitTest.BottomDragBar);
				Invalidate(start, start, itemSpan, item, hitTest.TimeAppointment);
				if (start.Date != finish.Date)
				{
					Invalidate(finish, finish, itemSpan, item, hitTest.TimeAppointment);
					Invalidate(finish, finish, itemSpan, item, hitTest.TopDragBar);
					Invalidate(finish, finish, itemSpan, item, hitTest.BottomDragBar);
				}
			}
		}
		#endregion InvalidateItem

		#region DoWithItem
		/// <summary>
		/// Runs proc on the appointments that represent an item, optionally repainting those where
		/// proc returns true, and returns whether any did. A null item means every all-day
		/// appointment and every time appointment of every column. A time item is handled per day:
		/// its start piece and, if it crosses midnight, its finish piece.
		/// </summary>
		protected override bool DoWithItem(IEventItem item, AppointmentProc proc, int level, bool invalidate)
		{
			bool result = base.DoWithItem(item, proc, level, invalidate);
			DateTime start = DateTime.MinValue;
			DateTime finish = DateTime.MinValue;
			if (item == null)
			{
				for (int i = 0; i < Appointments.Count; i++)
				{
					IAppointment appointment = Appointments[i];
					if (dayColumns.GetDateRange(appointment.Item, ref start, ref finish) &&
						proc(this, appointment.Item, start, finish, i, level))
					{
						if (invalidate)
							InvalidateItem(appointment.Item, start, finish);
						result = true;
					}
				}
				foreach (IDayColumn dayColumn in dayColumns)
				{
					for (int i = 0; i < dayColumn.Appointments.Count; i++)
					{
						IAppointment appointment = dayColumn.Appointments[i];
						if (proc(this, appointment.Item, dayColumn.DateTime, dayColumn.DateTime, i, level))
						{
							if (invalidate)
								InvalidateItem(appointment.Item, dayColumn.DateTime, dayColumn.DateTime);
							result = true;
						}
					}
				}
			}
			else if (dayColumns.GetDateRange(item, ref start, ref finish))
			{
				int index = 0;
				if (item.Duration.TotalDays < 1)
				{
					dayColumns.FindIndexOfDate(start, ref index);
					if (index >= 0)
					{
						// index first holds the column and is then overwritten with the
						// appointment's position inside that column's list, which is what proc
						// receives.
						dayColumns[index].Appointments.Find(start, item, ref index);
						if (proc(this, item, start, finish, index, level))
						{
							if (invalidate)
								InvalidateItem(item, start, finish);
							result = true;
						}
						if (start.Date != finish.Date)
						{
							index = 0;
							dayColumns.FindIndexOfDate(finish, ref index);
							if (index >= 0)
							{
								dayColumns[index].Appointments.Find(finish, item, ref index);
								// The second piece runs from the finish day's midnight to the
								// finish.
								if (proc(this, item, finish.Date, finish, index, level))
								{
									if (invalidate)
										InvalidateItem(item, start, finish);
									result = true;
								}
							}
						}
					}
				}
				else
				{
					Appointments.Find(start, item, ref index);
					if (proc(this, item, start, finish, index, level))
					{
						if (invalidate)
							InvalidateItem(item, start, finish);
						result = true;
					}
				}
			}
			return result;
		}
		#endregion DoWithItem
		
		#region FindLevel
		/// <summary>
		/// With maxLevel, returns the highest level among the appointments overlapping the item in
		/// the column, or -1 when there are none. Otherwise returns the lowest free level: the
		/// sorted overlapping appointments are walked and a counter rises past each one whose
		/// minute range overlaps the item, stopping at the first gap. Levels 0, 1 and 3 give 2.
		/// </summary>
		protected virtual int FindLevel(int column, IEventItem item, bool maxLevel)
		{
			int result = -1;
			IList<IAppointment> appointments = new List<IAppointment>();
			GetAppointments(dayColumns[column], item.Start, item.Finish, appointments);
			if (maxLevel)
			{
				if (appointments.Count > 0)
					result = appointments[appointments.Count - 1].Level;
			}
			else
			{
				result = 0;
				int itemStart = GetItemStart(column, item);
				int itemFinish = GetItemFinish(column, item);
				foreach (IAppointment a in appointments)
				{
					if (itemFinish > GetItemStart(column, a.Item) && itemStart < GetItemFinish(column, a.Item))
					{
						if (result < a.Level)
							break;
						else
							result++;
					}
				}
			}
			return result;
		}
		#endregion FindLevel

		/// <summary>
		/// Collects, sorted by level, the appointments of the column that overlap the given range,
		/// including those linked only through a chain of overlaps, and returns whether any were
		/// found. With a null list it returns on the first overlap. The range is clipped to the
		/// column's day and made at least one row long.
		/// </summary>
		protected virtual bool GetAppointments(IDayColumn dayColumn, DateTime start, DateTime finish, IList<IAppointment> appointments)
		{
			bool result = false;
			DateTime dayStart = DateTimeUtils.MaxDate(start, dayColumn.DateTime);
			DateTime dayFinish = DateTimeUtils.MinDate(finish, dayColumn.DateTime.AddDays(1));
			DateTime rangeStart = dayColumn.DateTime.AddMinutes(dayStart.TimeOfDay.TotalMinutes);
			DateTime rangeFinish = dayFinish < dayColumn.DateTime.Date.AddDays(1) ? dayColumn.DateTime.AddMinutes(Math.Max((dayStart.TimeOfDay.TotalMinutes + timeInterval), dayFinish.TimeOfDay.TotalMinutes)) : dayColumn.DateTime.AddDays(1);
			DateTime overlapStart = dayStart;
			DateTime overlapFinish = dayFinish;
			if (appointments != null)
				appointments.Clear();
			foreach (IAppointment appointment in dayColumn.Appointments)
			{
				IEventItem item = appointment.Item;
				// Touching counts as overlap, because both comparisons are inclusive.
				if (item.Start <= rangeFinish && item.Finish >= rangeStart)
				{
					result = true;
					if (appointments != null)
						appointments.Add(appointment);
					else
						return result;
					// The window grows to cover each overlapping item, clipped to the column's
					// day.
					if (item.Start < overlapStart)
						overlapStart = DateTimeUtils.MaxDate(item.Start, dayColumn.DateTime);
					if (item.Finish > overlapFinish)
						overlapFinish = DateTimeUtils.MinDate(item.Finish, dayColumn.DateTime.AddDays(1));
				}
			}
			// If the window grew, the search runs again on the wider window, and the list is
			// cleared and refilled each time until the window stops growing. Example with
			// 09:00-10:00, 09:30-11:00 and 10:30-12:00 queried at 09:00-10:00: the first pass
			// finds two and widens to 11:00, the second finds all three and widens to 12:00, the
			// third changes nothing.
			if (overlapStart != dayStart || overlapFinish != dayFinish)
				if (GetAppointments(dayColumn, overlapStart, overlapFinish, appointments))
					result = true;
			if (appointments != null)
				((List<IAppointment>)appointments).Sort(CompareAppointments);
			return result;
		}


		/// <summary>
		/// Does nothing while an update is in progress. With update set, every list is cleared and
		/// refilled from the server per column. Time items are added only when the
		/// DisplayTimeAppointments option is on. The levels of all appointments are always
		/// re-sorted and each time appointment's Width is recomputed; TopTime follows only after a
		/// refill.
		/// </summary>
		protected override void UpdateAppointments(bool update)
		{
			if (UpdateCount > 0)
				return;
			base.UpdateAppointments(update);
			IDayColumn dayColumn;
			if (update)
			{
				Appointments.Clear();
				foreach(IDayColumn dayColumn1 in dayColumns)
				{
					dayColumn = dayColumn1;
					dayColumn.Appointments.Clear();
				}
				State &= ~ControlViewState.AppointmentUpdated;
				IEventItemList itemList = new EventItemList();
				foreach (IDayColumn dayColumn1 in dayColumns)
				{
					dayColumn = dayColumn1;
					Server.Items.GetItems(dayColumn.DateTime, itemList);
					foreach (IEventItem item in itemList)
					{
						if ((DisplayOptions & scheduler.DisplayOptions.DisplayTimeAppointments) != 0 ||
							item.Duration.TotalDays >= 1)
						{
							if (CanShowItem(item))
								DoWithItem(item, DoAddItem, 0, false);
						}
					}
				}
			}
			Appointments.SortLevels();
			IList<IAppointment> appointments = new List<IAppointment>();
			for (int i = 0; i < dayColumns.Count; i++)
			{
				dayColumn = dayColumns[i];
				foreach (IAppointment appointment in dayColumn.Appointments)
				{
					IEventItem item = appointment.Item;
					int itemStart = GetItemStart(i, item);
					int itemFinish = GetItemFinish(i, item);
					GetAppointments(dayColumn, item.Start, item.Finish, appointments);
					if (appointments.Count > 0)
					{
						// Width first reaches from the appointment's level to the top level of its
						// overlap group: level 0 in a group topping at level 2 gets 3 slots.
						int maxLevel = appointments[appointments.Count - 1].Level;
						appointment.Width = 1 + maxLevel - appointment.Level;
						int j = 0;
						for (; j < appointments.Count; j++)
							if (appointments[j].Item == item)
							{
								break;
							}
						// The width is cut at the first higher level that overlaps the appointment
						// directly. In that same group, a level-1 neighbour cuts level 0 to 1
						// slot, and a level-2 neighbour alone cuts it to 2.
						int k = j + 1;
						for (; k < appointments.Count; k++)
						{
							IAppointment appointment2 = appointments[k];
							if (GetItemStart(i, appointment2.Item) <= itemFinish &&
								GetItemFinish(i, appointment2.Item) >= itemStart &&
								appointment2.Level > appointment.Level)
							{
								appointment.Width = appointment2.Level - appointment.Level;
								break;
							}
						}
					}
				}
			}
			if (update)
				UpdateTopTime();
		}

		/// <summary>
		/// Adds or refreshes the appointment for an item and returns whether it needs repainting.
		/// Time items go into their start column's list at the first free level; longer items go
		/// into the view-wide list with the given level. An existing entry at index is reused only
		/// if it belongs to the same item.
		/// </summary>
		protected override bool DoAddItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level)
		{
			DateTime DT;
			// An item whose finish precedes its start has the two swapped on the item itself.
			if (item.Finish < item.Start)
			{
				DT = item.Start;
				item.Start = item.Finish;
				item.Finish = DT;
			}
			bool isTimeItem = item.Duration.TotalDays < 1;
			IAppointments appointments = Appointments;
			if (isTimeItem)
			{
				int column = 0;
				dayColumns.FindIndexOfDate(start, ref column);
				appointments = dayColumns[column].Appointments;
				level = FindLevel(column, item, false);
			}
			IAppointment appointment = null;
			if (index < appointments.Count)
			{
				appointment = appointments[index];
				if (appointment.Item != item)
					appointment = null;
			}
			bool redraw = appointment == null;
			if (redraw)
			{
				appointment = new Appointment();
				appointments.Insert(index, appointment);
				appointment.Start = start;
				appointment.Finish = isTimeItem ? start : finish;
				appointment.Item = item;
				appointment.Level = level;
			}
			bool editHint = IsEditHintItem(item);
			// Selected only while the SelectItem state is set, the item is the selection's item,
			// and it is not the temporary edit hint.
			bool select = 
				(State & ControlViewState.SelectItem) != 0 && item == Selection.SelectedItem &&
				!editHint;
			if (appointment.Selected != select)
			{
				redraw = true;
				appointment.Selected = select;
			}
			if (appointment != null)
				appointment.Temporary = editHint; 
			return redraw;
		}

		/// <summary>
		/// Removes the entry at index only when it belongs to the item, and reports whether it did.
		/// </summary>
		protected override bool DoRemoveItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level)
		{
			IAppointments appointments;
			if (item.Duration.TotalDays < 1)
			{
				int column = 0;
				dayColumns.FindIndexOfDate(start, ref column);
				appointments = dayColumns[column].Appointments;
			}
			else
				appointments = Appointments;
			bool result = index < appointments.Count && appointments[index].Item == item;
			if (result)
				appointments.RemoveAt(index);
			return result;
		}

		/// <summary>
		/// Sets the appointment's Selected flag to the SelectItem state and repaints it when that
		/// changes. A time item whose start date has no column is skipped.
		/// </summary>
		protected override bool DoSelectItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level)
		{
			bool result = false;
			bool select = (State & ControlViewState.SelectItem) != 0;
			bool isTime = item.Duration.TotalDays < 1;
			IAppointments appointments = null;
			if (isTime)
			{
				int column = 0;
				if (!dayColumns.FindIndexOfDate(start, ref column))
					return result;
				appointments = dayColumns[column].Appointments;
			}
			else
				appointments = Appointments;
			if (index >= 0 && index < appointments.Count)
			{
				IAppointment appointment = appointments[index];
				if (appointment.Selected != select)
				{
					result = true;
					appointment.Selected = select;
					TimeSpan itemSpan = TimeSpan.FromDays(1);
					if (isTime)
					{
						Invalidate(start, start, itemSpan, item, hitTest.TimeAppointment);
						Invalidate(start, start, itemSpan, item, hitTest.TopDragBar);
						Invalidate(start, start, itemSpan, item, hitTest.BottomDragBar);
					}
					else
						Invalidate(start, start, itemSpan, item, hitTest.Appointment);
				}
			}
			return result;
		}

		public override void StartEdit(bool isTime)
		{
			base.StartEdit(isTime);
			if (ItemEditor != null)
			{
				IFontItemStyle s = isTime ? Style.TimeItemStyle.FontStyle : Style.AppointmentStyle.FontStyle;
				Font font = editorFont;
				// When the style has no font, a new one is built from the control's font family
				// with the style's size and style used where they are set. The previous built font
				// is disposed only after the editor has been given its replacement.
				editorFont = s.Font != null ? null :
					new Font(Font.FontFamily,
						s.FontSize != default(float) ? s.FontSize : Font.Size,
						s.FontStyle != default(FontStyle) ? s.FontStyle : Font.Style);
				ItemEditor.Font = s.Font != null ? s.Font : editorFont;
				if (font != null)
					font.Dispose();
			}
		}

		/// <summary>
		/// An all-day item covers the first selected column from midnight to the next midnight; a
		/// timed item lasts one row.
		/// </summary>
		protected override IEventItem CreateItem(bool allDay)
		{
			IEventItem item = base.CreateItem(allDay);
			if (allDay)
			{
				foreach (IDayColumn dayColumn in dayColumns)
					if (dayColumn.Selected)
					{
						item.Start = dayColumn.DateTime;
						item.Finish = dayColumn.DateTime.AddDays(1);
						break;
					}
			}
			else
				item.Finish = item.Start.Add(TimeSpan.FromMinutes(TimeInterval));
			return item;
		}

		/// <summary>
		/// Scrolls a column toward its hidden appointments and reports the click as handled. For
		/// MoreUp the latest start above the view becomes the top row. For MoreDown the earliest
		/// finish below the view becomes the row just past the bottom. With StartRow 16, starts at
		/// rows 4 and 10 give StartRow 10.
		/// </summary>
		protected override bool OnNavigateClick(IEventHitTestInfo hitTestInfo)
		{
			if (base.OnNavigateClick(hitTestInfo))
				return true;
			if (hitTestInfo.HitTest != hitTest.MoreUp && hitTestInfo.HitTest != hitTest.MoreDown)
				return false;
			int visibleItemsCount = VisibleItemsCount;
			int newStartRow = -1;
			IDayColumn dayColumn = dayColumns[hitTestInfo.Column];
			int timeIndex;
			foreach (IAppointment appointment in dayColumn.Appointments)
			{
				timeIndex = hitTestInfo.HitTest == hitTest.MoreUp ? 
					GetTimeIndex(appointment.Item.Start.TimeOfDay) : 
					GetTimeIndex(appointment.Item.Finish.TimeOfDay);
				if ((hitTestInfo.HitTest == hitTest.MoreUp && timeIndex < StartRow) || 
					(hitTestInfo.HitTest == hitTest.MoreDown && timeIndex > StartRow + visibleItemsCount))
				{
					if (newStartRow < 0)
						newStartRow = timeIndex;
					else
						newStartRow = hitTestInfo.HitTest == hitTest.MoreUp ?
							Math.Max(newStartRow, timeIndex) :
							Math.Min(newStartRow, timeIndex);
				}
			}
			if (newStartRow >= 0)
				StartRow = hitTestInfo.HitTest == hitTest.MoreUp ?
					newStartRow : Math.Max(newStartRow - visibleItemsCount, 0);
			return true;
		}

		protected override void OnSelect(DateTime start, DateTime finish)
		{
			// The bounds are put in order, so a selection dragged upward works the same as one
			// dragged downward.
			DateTime selectionStart = DateTimeUtils.MinDate(start, finish);
			DateTime selectionEnd = DateTimeUtils.MaxDate(start, finish);
			if (start != DateTime.MinValue || finish != DateTime.MinValue)
			{
				int l = 0;
				int r = 0;
				dayColumns.FindIndexOfDate(selectionStart, ref l);
				dayColumns.FindIndexOfDate(selectionEnd, ref r);
				// A column is marked selected only when the whole day is covered. Stepping l back
				// when the range starts at midnight, and r forward when it ends within the last
				// row, makes the end columns count. Selecting from 00:00 on day 0 to 10:00 on day
				// 2 marks columns 0 and 1.
				if (selectionStart.TimeOfDay == TimeSpan.Zero)
					l--;
				if (selectionEnd.TimeOfDay > TimeSpan.FromDays(1) - TimeSpan.FromMinutes(timeInterval))
					r++;
				for (int i = 0; i < dayColumns.Count; i++)
					dayColumns[i].Selected = i > l && i < r;
			}
			selStartRow = GetTimeIndex(selectionStart.TimeOfDay);
			selFinishRow = GetTimeIndex(selectionEnd.TimeOfDay);
			Invalidate();
			base.OnSelect(start, finish);
		}

		/// <summary>
		/// While a row-based selection is extended, reaching the top or bottom visible row scrolls
		/// one row and moves the target date with it. Dates and all-day appointments switch to
		/// column selection instead: the old time range is repainted and cleared.
		/// </summary>
		protected override void MoveSelection(IEventHitTestInfo hitTestInfo)
		{
			switch (hitTestInfo.HitTest)
			{
				case hitTest.TimeAppointment:
				case hitTest.MoreDown:
				case hitTest.MoreUp:
				case hitTest.TopDragBar:
				case hitTest.BottomDragBar:
				case hitTest.DayItem:
				case hitTest.TimeRuler:
					if (hitTestInfo.Row == StartRow && StartRow != 0)
					{
						TopTime -= TimeSpan.FromMinutes(timeInterval);
						hitTestInfo.DateTime -= TimeSpan.FromMinutes(timeInterval);
					}
					else if (hitTestInfo.Row == StartRow + VisibleItemsCount - 1 &&
						hitTestInfo.Row < (Consts.MinutesInDay/timeInterval) - 1)
					{
						TopTime += TimeSpan.FromMinutes(timeInterval);
						hitTestInfo.DateTime += TimeSpan.FromMinutes(timeInterval);
					}
					Selection.SelectDates(Selection.SelectionStart, hitTestInfo.DateTime);
					break;
				case hitTest.Date:
				case hitTest.Appointment:
					DateTime start = DateTime.MinValue;
					DateTime finish = DateTime.MinValue;
					Selection.GetSelectionRange(ref start, ref finish);
					Invalidate(start, finish, TimeSpan.FromMinutes(timeInterval), null, hitTest.DayItem);
					dayColumns[hitTestInfo.Column].Selected = true;
					Selection.SetSelectionRange(Selection.SelectionStart, DateTime.MinValue);
					break;
			}
			base.MoveSelection(hitTestInfo);
		}

		/// <summary>
		/// Clears every form of range selection, repainting the rows it covered, and then marks the
		/// item's appointments selected.
		/// </summary>
		protected override void SetSelectedItem(IEventItem item, bool selected)
		{
			base.SetSelectedItem(item, selected);
			DateTime start = DateTime.MinValue;
			DateTime finish = DateTime.MinValue;
			Selection.GetSelectionRange(ref start, ref finish);
			Invalidate(start, finish, TimeSpan.FromMinutes(timeInterval), null, hitTest.DayItem);
			Selection.SetSelectionRange(DateTime.MinValue, DateTime.MinValue);
			foreach (IDayColumn dayColumn in dayColumns)
				dayColumn.Selected = false;
			DoWithItem(item, DoSelectItem, 0, false);
		}

		protected override void SelectByMouse(IEventHitTestInfo hitTestInfo, 
			MouseEventArgs e)
		{
			// The previous selection start is read before the base call, which may change it, so
			// that shift-click can extend from it.
			DateTime dateTime = Selection.SelectionStart;
			base.SelectByMouse(hitTestInfo, e);
			if (e.Button == MouseButtons.Left)
			{
				bool shiftPressed = false;
				int column1 = -1;
				shiftPressed = (ModifierKeys & Keys.Shift) != 0;
				int l;
				if (hitTestInfo.HitTest == hitTest.Date)
					for (l = 0; l < dayColumns.Count; l++)
					{
						if (dayColumns[l].Selected)
						{
							column1 = l;
							break;
						}
					}
				switch (hitTestInfo.HitTest)
				{
					case hitTest.Date:
					case hitTest.DayItem:
					case hitTest.TimeRuler:
						Selection.Start();
						if (hitTestInfo.HitTest == hitTest.Date)
						{
							// Shift-click on a date band selects every column between the first
							// selected column and the clicked one, in either direction.
							if (shiftPressed && column1 >= 0)
							{
								if (hitTestInfo.Column < column1)
									l = hitTestInfo.Column;
								else
								{
									l = column1;
									column1 = hitTestInfo.Column;
								}
								for (int i = l; i <= column1; i++)
									dayColumns[i].Selected = true;
							}
							else
								dayColumns[hitTestInfo.Column].Selected = true;
						}
						else
							if (shiftPressed)
								Selection.SelectDates(dateTime, hitTestInfo.DateTime);
							else
								Selection.SelectDates(hitTestInfo.DateTime, hitTestInfo.DateTime);
						// A double click ends the selection and, where allowed, adds an item,
						// all-day when the click was on a date band. A single click leaves the
						// Selecting state on until OnMouseUp ends it.
						if (e.Clicks == 2)
						{
							Selection.Finish();
							if (CanAddItem())
								OnAddItem(hitTestInfo.HitTest == hitTest.Date, false);
						}
						else
						{
							State |= ControlViewState.Selecting;
						}
						break;
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if ((State & ControlViewState.Selecting) != 0)
			{
				State &= ~ControlViewState.Selecting;
				Selection.Finish();
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Reports vertical scrolling only: one scroll unit per row, a page of MaxItemsCount + 1
		/// rows and the position at StartRow. With 48 rows and 20 fitting, size 48 and page 21.
		/// When a whole day fits, all three are zero.
		/// </summary>
		protected override bool GetScrollInfo(ref int size, ref int pagesize, ref int pos, bool vert)
		{
			if (!vert)
				return false;
			if (timeInterval == 0)
			{
				size = 0;
				pagesize = 0;
				pos = 0;
			}
			else
			{
				size = Consts.MinutesInDay/timeInterval;
				pagesize = MaxItemsCount + 1;
				pos = StartRow;
				if (pagesize > size)
				{
					size = 0;
					pagesize = 0;
					pos = 0;
				}
			}
			return true;
		}

		/// <summary>
		/// When the item starts above the top row, the view scrolls to the row containing its
		/// start. A time appointment starting on an earlier day scrolls to midnight. The hit and
		/// editor rectangles are then recomputed for the new position.
		/// </summary>
		protected override void ScrollIntoView(IEventHitTestInfo hitTestInfo)
		{
			if (hitTestInfo.Item.Start.TimeOfDay < TopTime)
			{
				TopTime = TimeSpan.FromMinutes(GetTimeIndex(hitTestInfo.Item.Start.TimeOfDay) * timeInterval);
				GetHitRect(hitTestInfo);
				GetEditorRect(hitTestInfo);
			}
			else if (hitTestInfo.HitTest == hitTest.TimeAppointment &&
				hitTestInfo.Item.Start < dayColumns[hitTestInfo.Column].DateTime)
			{
				TopTime = TimeSpan.Zero;
				GetHitRect(hitTestInfo);
				GetEditorRect(hitTestInfo);
			}
		}

		protected override void DoScroll(ScrollEventType code, int pos, bool vert)
		{
			if (!vert)
				return;
			// Row count of one page, limited to the day. TopTime assignments are clamped again by
			// UpdateStartRow.
			int size = Math.Min(MaxItemsCount + 1, totalItems);
			int itemsCount = VisibleItemsCount;
			switch (code)
			{
				case ScrollEventType.First:
					TopTime = TimeSpan.Zero;
					break;
				case ScrollEventType.Last:
					TopTime = TimeSpan.FromMinutes((totalItems - size) * timeInterval);
					break;
				case ScrollEventType.SmallIncrement:
					if (StartRow <= totalItems - size)
						TopTime += TimeSpan.FromMinutes(timeInterval);
					break;
				case ScrollEventType.SmallDecrement:
					if (StartRow > 0)
						TopTime -= TimeSpan.FromMinutes(timeInterval);
					break; 
				case ScrollEventType.LargeIncrement:
					if (StartRow + itemsCount < totalItems - size)
						TopTime += TimeSpan.FromMinutes(size * timeInterval);
					else
						TopTime = timeInterval != 0 ? TimeSpan.FromMinutes((totalItems - itemsCount) * timeInterval) : TimeSpan.Zero;
					break;
				case ScrollEventType.LargeDecrement:
					if (StartRow < size)
						TopTime = TimeSpan.Zero;
					else
						TopTime -= TimeSpan.FromMinutes(size * timeInterval);
					break;
				case ScrollEventType.ThumbPosition:
					if (pos >= 0 && pos <= totalItems)
						TopTime = TimeSpan.FromMinutes(pos * timeInterval);
					break;
				case ScrollEventType.ThumbTrack:
					if (SmoothScroll)
						if (pos >= 0 && pos <= totalItems)
							TopTime = timeInterval != 0 ? TimeSpan.FromMinutes(pos * timeInterval) : TimeSpan.Zero;
					break;
			}
		}

		/// <summary>
		/// Works out the new start and finish for a drag. Moving a shorter-than-a-day item onto the
		/// date band or an all-day bar makes it last a full day from midnight. Moving a longer item
		/// onto the time grid makes it last one row. Otherwise the duration is kept. DragBottom
		/// puts the finish at the end of the hovered row but never before the start.
		/// </summary>
		protected override void DragTo(IEventItem item, IEventHitTestInfo hitTestInfo, 
			ref DateTime start, ref DateTime finish)
		{
			start = item.Start;
			finish = item.Finish;
			TimeSpan span = item.Duration;
			bool isDayItem = item.Duration.TotalDays < 1;
			switch (DragOperation)
			{
				case DragOperation.Drag:
					start = hitTestInfo.DateTime;
					if (isDayItem && 
						(hitTestInfo.HitTest == hitTest.Date ||
						 hitTestInfo.HitTest == hitTest.Appointment))
					{
						start = start.Date;
						span = TimeSpan.FromDays(1);
					}
					else if (!isDayItem && 
						(hitTestInfo.HitTest == hitTest.TimeAppointment ||
						hitTestInfo.HitTest == hitTest.DayItem))
						span = TimeSpan.FromMinutes(TimeInterval);
					
					finish = start.Add(span);
					break;
				case DragOperation.DragBottom:
					finish = DateTimeUtils.MaxDate(
						start,
						hitTestInfo.DateTime.AddMinutes(timeInterval));
					break;
				default:
					base.DragTo(item, hitTestInfo, ref start, ref finish);
					break;
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop (drgevent);
			// The selection is cleared after a drop, once the base class has handled it.
			Selection.Clear();
		}

		protected override bool OnStartDrag(int xPos, int yPos)
		{
			bool result = base.OnStartDrag(xPos, yPos);
			if (result)
			{
				// Time appointments live in the column lists, so they are added to the selection's
				// item set as well.
				foreach (IDayColumn dayColumn in dayColumns)
					Selection.AddItems(dayColumn.Appointments);
			}
			return result;
		}

		protected override void DoDragScroll()
		{
			// Runs once per DragScrolling flag and clears it. A pointer within one appointment
			// height below the all-day band scrolls up one row, stopping at the top; a pointer
			// within one appointment height of the bottom scrolls down one row.
			if ((State & ControlViewState.DragScrolling) != 0)
			{
				State &= ~ControlViewState.DragScrolling;
				Point mousePos;
				mousePos = PointToClient(Control.MousePosition);
				if ((mousePos.Y >= 0 && mousePos.Y < HeaderHeight + DayHeight + AppointmentHeight))
					UpdateTopDateTime(-1, true);
				else if ((mousePos.Y >= ClientRectangle.Height - AppointmentHeight && mousePos.Y < ClientRectangle.Height))
					UpdateTopDateTime(+1, false);
			}
			base.DoDragScroll();
		}



		/// <summary>
		/// Scrolls so that the item's start row is visible in each column that holds it. Below the
		/// view, the finish row is brought to the bottom when it lies further down, otherwise the
		/// start row is. With 10 visible rows, StartRow 16 and an item on rows 30 to 33, StartRow
		/// becomes 23.
		/// </summary>
		public override void MakeVisible(IEventItem item)
		{
			foreach (IDayColumn dayColumn in dayColumns)
			{
				int index = dayColumn.Appointments.IndexOfItem(item);
				if (index >= 0)
				{
					IAppointment appointment = dayColumn.Appointments[index];
					int top = GetTimeIndex(appointment.Item.Start.TimeOfDay);
					int bottom = appointment.Item.Duration.TotalDays < 1 ? GetTimeIndex(appointment.Item.Finish.TimeOfDay) : -1;
					if (top < StartRow)
					{
						StartRow = top;
					}
					else
					{
						int visibleItemsCount = VisibleItemsCount;
						if (top >= StartRow + visibleItemsCount)
						{
							if (bottom > top && bottom >= StartRow + visibleItemsCount)
								StartRow = bottom - visibleItemsCount;
							else
								StartRow = top - visibleItemsCount + 1;
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Turns topTime into a row and, once the handle exists, clamps it so the last page is full
		/// and snaps topTime to that row. With 48 rows and 20 fitting, a top row of 40 becomes 28,
		/// which is 14:00 with 30 minute rows. The scrollbar is updated only when something
		/// changed.
		/// </summary>
		protected virtual void UpdateStartRow()
		{
			TimeSpan newTopTime = topTime;
			int newStartRow = GetTimeIndex(newTopTime);
			if (IsHandleCreated)
			{
				int itemsCount = Math.Min(MaxItemsCount, totalItems);
				if (itemsCount > totalItems - newStartRow)
					newStartRow = totalItems - itemsCount;
				newTopTime = TimeSpan.FromMinutes(newStartRow * timeInterval);
			}
			if (newStartRow != StartRow || newTopTime != topTime)
			{
				topTime = newTopTime;
				StartRow = newStartRow;
				UpdateScroll();
			}
		}
		
		/// <summary>
		/// Resets the stretch and, when the whole day fits with room to spare, stretches rows to
		/// share the height. With 540 pixels, 24 hourly rows and 18 pixel rows, 540 / 18 = 30 &gt;
		/// 24, so rows become 540 / 24 = 22 pixels.
		/// </summary>
		protected virtual void UpdateTopTime()
		{
			itemMaxHeight = itemHeight;
			int baseHeight = ClientRectangle.Height - HeaderHeight - InternalDayHeight;
			if (totalItems != 0)
			{
				if (baseHeight / ItemHeight > totalItems)
					itemMaxHeight = baseHeight / totalItems;
			}
			UpdateStartRow();
		}

		protected virtual void UpdateTopDateTime(int delta, bool bounds)
		{
			// With bounds, scrolling stops at the first row and at the last full page; without it,
			// only the upward limit at midnight applies.
			if (bounds && ((delta < 0 && StartRow == 0) ||
				(delta > 0 && StartRow == totalItems - VisibleItemsCount)))
				return;
			TimeSpan temp = TopTime.Add(TimeSpan.FromMinutes(delta * timeInterval));
			if (temp < TimeSpan.Zero)
				TopTime = TimeSpan.Zero;
			else
				TopTime = temp;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// Delta is 120 per wheel notch in Windows Forms, so one notch toward the user gives
			// -120 and scrolls one row down. Smaller partial deltas round to zero and are ignored.
			int delta = -e.Delta / 120;
			if (delta != 0)
				UpdateTopDateTime(delta, true);
		}

		protected bool IsPublicHoliday(DateTime dateTime)
		{
			int year = dateTime.Year;
			int month = dateTime.Month;
			int day = dateTime.Day;
			foreach (DateTime dt in holidayDates)
			{
				// An exact match on the full DateTime, or a year-1 entry matching month and day in
				// any year. A year-1 entry for May 1 matches May 1 of every year.
				if (dt == dateTime || (dt.Year == 1 && dt.Month == month && dt.Day == day))
					return true;
			}

			// Dates not listed are decided by the HolidayEvent handlers, and with none attached
			// they are not holidays.
			if (fHolidayEvent != null)
			{
				HolidayEventArgs args = new HolidayEventArgs(dateTime);
				fHolidayEvent(this, args);
				return args.IsHoliday;
			}
			else
				return false;
		}

		/// <summary>
		/// A cell is in working time on a work day that is not a holiday, from the row of
		/// WorkTimeStart up to but not including the row of WorkTimeFinish. Work hours 9 to 17 with
		/// 30 minute rows give rows 18 to 33.
		/// </summary>
		protected bool IsWorkTime(DateTime date, int row)
		{
			return IsWorkDate(date) &&
				!IsPublicHoliday(date.Date) &&
				row >= GetTimeIndex(workTimeStart) && row < GetTimeIndex(workTimeFinish);
		}

		protected bool IsWorkDate(DateTime date)
		{
			// The weekday is turned into a flag and tested against the WorkDays mask.
			return (DateTimeUtils.GetWeekDay(date.DayOfWeek) & WorkDays) != 0;
		}

		#region ShiftToDate
		/// <summary>
		/// Rebuilds the same number of consecutive columns starting at the date and raises
		/// OnStartDateChanged; nothing happens when the first column already shows that date.
		/// </summary>
		protected override void ShiftToDate(DateTime dateTime)
		{
			if (dayColumns.Count > 0 && dayColumns[0].DateTime == dateTime)
				return;
			dayColumns.BeginUpdate();
			try
			{
				int dayCount = dayColumns.Count;
				dayColumns.Clear();
				for (int i = 0; i < dayCount; i++)
				{
					AddDayColumn(dateTime);
					dateTime = dateTime.AddDays(1);
				}
			}
			finally
			{
				dayColumns.EndUpdate();
			}
			OnStartDateChanged();
		}
		#endregion ShiftToDate

		/// <summary>
		/// Builds one list of every non-temporary appointment, all-day ones first and then each
		/// column's, and hands it to the base selection walk.
		/// </summary>
		protected override bool SelectPrevOrNextItem(IAppointments appointments, bool direction)
		{
			IAppointments items = new Appointments();
			foreach (IAppointment appointment in Appointments)
				if (!appointment.Temporary) items.Add(appointment);
			foreach (IDayColumn dayColumn in dayColumns)
			{
				foreach (IAppointment appointment in dayColumn.Appointments)
					if (!appointment.Temporary) items.Add(appointment);
			}
			return base.SelectPrevOrNextItem(items, direction);
		}

		/// <summary>
		/// Scrolls up by a page, or by what is left up to the top, and moves the selection cursor
		/// by the same rows. With StartRow 10 and 20 rows per page both move up 10 rows. At the top
		/// the cursor jumps to midnight.
		/// </summary>
		public override bool MovePageUp()
		{
			bool result = CheckSelected();
			if (result)
			{
				DateTime dateTime = Selection.SelectionFinish;
				if (dateTime == DateTime.MinValue)
					return false;
				int scrollLength = ItemsCount;
				if (StartRow < scrollLength)
					scrollLength = StartRow;
				StartRow -= scrollLength;
				SetSelectedItem(null, false);
				if (scrollLength != 0)
					dateTime = dateTime.Subtract(
						TimeSpan.FromMinutes(scrollLength * timeInterval)
					);
				else
					dateTime = dateTime.Date;
				Selection.SelectDates(dateTime, dateTime);
			}
			return result;
		}

		/// <summary>
		/// Scrolls down by a page and moves the cursor by the same rows, clamping at the last full
		/// page. With 48 rows, 20 per page and StartRow 10, it moves 18 rows to StartRow 28. Once
		/// there, the cursor jumps to the last row of the day.
		/// </summary>
		public override bool MovePageDown()
		{
			bool result = CheckSelected();
			if (result)
			{
				DateTime dateTime = Selection.SelectionFinish;
				if (dateTime == DateTime.MinValue)
					return false;
				int scrollLength = ItemsCount;
				if (StartRow + VisibleItemsCount >= totalItems - scrollLength)
					scrollLength = (totalItems - scrollLength) - StartRow;
				StartRow += scrollLength;
				SetSelectedItem(null, false);
				if (scrollLength != 0)
					dateTime = dateTime.Add(
						TimeSpan.FromMinutes(scrollLength * timeInterval)
					);
				else
					dateTime = dateTime.Date.Add(TimeSpan.FromMinutes((totalItems - 1) * timeInterval));
				Selection.SelectDates(dateTime, dateTime);
			}
			return result;
		}

		/// <summary>
		/// With a selection, it moves one day earlier. If that leaves the first column, the view
		/// shifts a day, and the selection is offset by 1 - count days, which is zero when count is
		/// 1. Without a selection, the column selection flags move one column left, shifting the
		/// view when the first column was selected.
		/// </summary>
		public override bool MoveLeft()
		{
			bool result = dayColumns.Count > 0;
			if (result)
			{
				if (CheckSelected())
				{
					DateTime start = Selection.SelectionStart.AddDays(-1);
					DateTime finish = Selection.SelectionFinish.AddDays(-1);
					SetSelectedItem(null, false);
					int column = 0;
					if (!dayColumns.FindIndexOfDate(start, ref column) && column == 0)
					{
						DateTime firstDate = dayColumns[0].DateTime;
						ShiftLeft();
						int count = Math.Max((int)firstDate.Subtract(dayColumns[dayColumns.Count - 1].DateTime).TotalDays, 1);
						start = start.AddDays(1 - count);
						finish = finish.AddDays(1 - count);
					}
					Selection.SelectDates(start, finish);
				}
				else
				{
					bool last = false;
					if (dayColumns[0].Selected)
					{
						last = dayColumns[dayColumns.Count - 1].Selected;
						ShiftLeft();
					}
					for (int i = 0; i < dayColumns.Count- 1; i++)
						dayColumns[i].Selected = dayColumns[i + 1].Selected;
					dayColumns[dayColumns.Count- 1].Selected = last;
				}
			}
			return result;
		}

		/// <summary>
		/// Mirror of MoveLeft: the selection or the column flags move one day later, and the view
		/// shifts when the last column is left.
		/// </summary>
		public override bool MoveRight()
		{
			bool result = dayColumns.Count > 0;
			if (result)
			{
				if (CheckSelected())
				{
					DateTime start = Selection.SelectionStart.AddDays(1);
					DateTime finish = Selection.SelectionFinish.AddDays(1);
					SetSelectedItem(null, false);
					int column = 0;
					if (!dayColumns.FindIndexOfDate(finish, ref column) && column == dayColumns.Count - 1)
					{
						DateTime dateTime = dayColumns[dayColumns.Count - 1].DateTime;
						ShiftRight();
						int count = Math.Max((int)dayColumns[0].DateTime.Subtract(dateTime).TotalDays, 1);
						start = start.AddDays(count - 1);
						finish = finish.AddDays(count - 1);
					}
					Selection.SelectDates(start, finish);
				}
				else
				{
					bool first = false;
					if (dayColumns[dayColumns.Count - 1].Selected)
					{
						first = dayColumns[0].Selected;
						ShiftRight();
					}
					for (int i = dayColumns.Count - 1; i > 0; i--)
						dayColumns[i].Selected = dayColumns[i - 1].Selected;
					dayColumns[0].Selected = first;
				}
			}
			return result;
		}

		/// <summary>
		/// Moves the cursor one row up on the same day and scrolls so the new row is at the top
		/// when it would leave the view. It returns false at row 0.
		/// </summary>
		public override bool MoveUp()
		{
			bool result = CheckSelected();
			if (result)
			{
				int scrollLength;
				TimeSpan span;
				DateTime dateTime;
				DateTime temp = Selection.SelectionFinish;
				scrollLength = GetTimeIndex(temp.TimeOfDay);
				result = scrollLength > 0;
				if (result)
				{
					span = TimeSpan.FromMinutes(timeInterval * (scrollLength - 1));
					if (scrollLength <= StartRow)
						TopTime = span;
					temp = Selection.SelectionFinish;
					temp = temp.Date;
					dateTime = temp.Add(span);
					SetSelectedItem(null, false);
					Selection.SelectDates(dateTime, dateTime);
				}
			}
			return result;
		}

		/// <summary>
		/// Moves the cursor one row down and scrolls one row when the new row would fall below the
		/// view; it returns false on the last row of the day.
		/// </summary>
		public override bool MoveDown()
		{
			bool result = CheckSelected();
			if (result)
			{
				int scrollLength;
				DateTime dateTime;
				DateTime temp = Selection.SelectionFinish;
				scrollLength = GetTimeIndex(temp.TimeOfDay);
				result = scrollLength < totalItems - 1;
				if (result)
				{
					if (scrollLength + 1 >= StartRow + VisibleItemsCount)
						TopTime = TopTime.Add(TimeSpan.FromMinutes(timeInterval));
					temp = Selection.SelectionFinish;
					temp = temp.Date;
					dateTime = temp.Add(TimeSpan.FromMinutes(timeInterval * (scrollLength + 1)));
					SetSelectedItem(null, false);
					Selection.SelectDates(dateTime, dateTime);
				}
			}
			return result;
		}

		/// <summary>
		/// Moves the cursor to the start of working hours, or to midnight with Ctrl held, then
		/// scrolls it into view. When the cursor was earlier than the target, the target moves back
		/// one row: from 07:00 with work from 09:00 and 30 minute rows, the cursor lands at 08:30.
		/// </summary>
		public override bool MoveHome()
		{
			bool result = !Selection.IsEmpty;
			if (result)
			{
				int visibleItemsCount = ItemsCount;
				TimeSpan timeSpan = (ModifierKeys & Keys.Control) != 0 ? 
					TimeSpan.Zero : WorkTimeStart;
				DateTime dateTime = Selection.SelectionFinish.Date.Add(timeSpan);
				if (Selection.SelectionFinish.TimeOfDay < timeSpan)
					dateTime = dateTime.Subtract(TimeSpan.FromMinutes(timeInterval));
				SetSelectedItem(null, false);
				Selection.SelectDates(dateTime, dateTime);
				int newStart = GetTimeIndex(dateTime.TimeOfDay);
				if (newStart >= StartRow + visibleItemsCount)
				{
					TimeSpan span = TimeSpan.FromMinutes((newStart - visibleItemsCount + 1) * timeInterval);
					TopTime = newStart > visibleItemsCount ? span : TimeSpan.Zero;
				}
				else if (newStart < StartRow)
					TopTime = TimeSpan.FromMinutes(newStart * timeInterval);
			}
			return result;
		}

		/// <summary>
		/// Moves the cursor to the end of working hours, or with Ctrl to the end of the day. With
		/// Ctrl from any earlier time this lands on the last row: 23:30 with 30 minute rows.
		/// </summary>
		public override bool MoveEnd()
		{
			bool result = !Selection.IsEmpty;
			if (result)
			{
				int visibleItemsCount = ItemsCount;
				TimeSpan timeSpan = (ModifierKeys & Keys.Control) != 0 ?
					TimeSpan.FromMinutes(totalItems * timeInterval) : WorkTimeFinish;
				DateTime dateTime = Selection.SelectionFinish.Date.Add(timeSpan);
				if (Selection.SelectionFinish.TimeOfDay < timeSpan)
					dateTime = dateTime.Subtract(TimeSpan.FromMinutes(timeInterval));
				SetSelectedItem(null, false);
				Selection.SelectDates(dateTime, dateTime);
				int newStart = GetTimeIndex(dateTime.TimeOfDay);
				if (newStart >= StartRow + visibleItemsCount)
				{
					TimeSpan span = TimeSpan.FromMinutes((newStart - visibleItemsCount + 1) * timeInterval);
					TopTime = newStart > visibleItemsCount ? span : TimeSpan.Zero;
				}
				else if (newStart < StartRow)
					TopTime = TimeSpan.FromMinutes(newStart * timeInterval);
			}
			return result;
		}

		/// <summary>
		/// A single column just moves to the previous day. Otherwise the last column is dropped and
		/// a new one for the day before the first is inserted at the front, registered with this
		/// view as notifier.
		/// </summary>
		public override bool ShiftLeft()
		{
			if (dayColumns.Count == 0)
				return false;
			dayColumns.BeginUpdate();
			try
			{
				DateTime dateTime = dayColumns[0].DateTime.AddDays(-1);
				if (dayColumns.Count == 1)
					dayColumns[0].DateTime = dateTime;
				else
				{
					dayColumns.RemoveAt(dayColumns.Count - 1);
					IDayColumn dayColumn = new DayColumn();
					dayColumn.AddNotifier(this);
					dayColumn.DateTime = dateTime;
					dayColumns.Insert(0, dayColumn);
				}
			}
			finally
			{
				dayColumns.EndUpdate();
			}
			OnStartDateChanged();
			return true;
		}

		/// <summary>
		/// A single column moves to the next day. Otherwise the first column is dropped and one for
		/// the day after the last is appended.
		/// </summary>
		public override bool ShiftRight()
		{
			if (dayColumns.Count == 0)
				return false;
			dayColumns.BeginUpdate();
			try
			{
				DateTime dateTime = dayColumns[dayColumns.Count - 1].DateTime.AddDays(1);
				if (dayColumns.Count == 1)
					dayColumns[0].DateTime = dateTime;
				else
				{
					dayColumns.RemoveAt(0);
					IDayColumn dayColumn = new DayColumn();
					dayColumn.AddNotifier(this);
					dayColumn.DateTime = dateTime;
					dayColumns.Add(dayColumn);
				}
			}
			finally
			{
				dayColumns.EndUpdate();
			}
			OnStartDateChanged();
			return true;
		}

		/// <summary>
		/// For real items with no time range, the range spans from the first selected column's
		/// midnight to the midnight after the last selected column. With a time range, the finish
		/// is pushed one row later so that the last selected row is included.
		/// </summary>
		protected override void GetEditDateRange(bool isHintItem, ref DateTime start, ref DateTime finish)
		{
			base.GetEditDateRange(isHintItem, ref start, ref finish);
			if (!isHintItem)
			{
				if (start == DateTime.MinValue || finish == DateTime.MinValue)
				{
					for (int i = 0; i < dayColumns.Count; i++)
					{
						IDayColumn dayColumn = dayColumns[i];
						if (dayColumn.Selected)
						{
							start = dayColumn.DateTime;
							finish = dayColumn.DateTime.AddDays(1);
							i++;
							for (; i < dayColumns.Count; i++)
							{
								dayColumn = dayColumns[i];
								if (dayColumn.Selected)
									finish = dayColumn.DateTime.AddDays(1);
							}
							break;
						}
					}
				}
				else if (finish != DateTime.MinValue)
					finish = finish.AddMinutes(timeInterval);
			}
		}

		protected override void HintItemCreated(IEventItem item, IEventHitTestInfo hitTestInfo)
		{
			base.HintItemCreated(item, hitTestInfo);
			// A hint created on a grid cell lasts one row.
			if (hitTestInfo.HitTest == hitTest.DayItem)
				item.Finish = item.Start.AddMinutes(timeInterval);
		}

		#region ProcessDel
		/// <summary>
		/// Collects every selected, deletable appointment and deletes them together, and returns
		/// false only when the view is read-only. When the first one found is a time appointment,
		/// the selection cursor is moved first to that item's slot, its last row left out when the
		/// item is at least one row long.
		/// </summary>
		public override bool ProcessDel()
		{
			if (!ReadOnly)
			{
				IList<IAppointment> appointments = new List<IAppointment>();
				foreach (IAppointment appointment in Appointments)
				{
					if (appointment.Selected && CanDeleteItem(appointment.Item))
						appointments.Add(appointment);
				}
				foreach (IDayColumn dayColumn in dayColumns)
				{
					foreach (IAppointment appointment in dayColumn.Appointments)
					{
						if (appointment.Selected && CanDeleteItem(appointment.Item))
						{
							if (appointments.Count == 0)
							{
								IEventItem item = appointment.Item;
								if (item.Duration < TimeSpan.FromDays(1))
								{
									// With 30 minute rows, 09:00-10:00 selects 09:00 to 09:30,
									// while a 09:00-09:20 item fails the test and selects 09:00 to
									// 09:20.
									if (item.Finish.AddMinutes(-timeInterval) >= item.Start.AddSeconds(-1))
										Selection.SelectDates(item.Start, item.Finish.AddMinutes(-timeInterval));
									else
										Selection.SelectDates(item.Start, item.Finish);
								}
								else
								{
									int column = 0;
									if (dayColumns.FindIndexOfDate(item.Start, ref column))
										dayColumns[column].Selected = true;
								}
							}
							appointments.Add(appointment);
						}
					}
				}
				DeleteAppointments(appointments);
				return true;
			}
			else
				return false;
		}
		#endregion ProcessDel

		#region IEventView

		#region OnResize
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The row stretch and the clamp both depend on the client height, so they are
			// recomputed on every resize.
			UpdateTopTime();
		}
		#endregion OnResize

		#region OnGotFocus
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Focus gained without a selected item and with the selection cursor out of view puts
			// the cursor at the first column's top visible time, unless a column is selected.
			if ((State & ControlViewState.Focusing) == 0 &&
				Selection.SelectedItem == null)
			{
				int top = GetTimeIndex(Selection.SelectionFinish.TimeOfDay);
				int bottom = VisibleItemsCount + StartRow;
				if (top < StartRow || top >= bottom)
				{
					bool selected = false;
					foreach (IDayColumn dayColumn in dayColumns)
					{
						selected = dayColumn.Selected;
						if (selected)
							break;
					}
					if (!selected && dayColumns.Count > 0)
					{
						DateTime dt = dayColumns[0].DateTime.Add(TopTime);
						Selection.SelectDates(dt, dt);
					}
				}
			}
			Invalidate();
		}
		#endregion OnGotFocus

		#endregion IEventView

		#region control

		#region Implementation of control

		/// <summary>
		/// The IControl members forward to the inherited Control members of the same name.
		/// </summary>
		bool control.CanFocus
		{
			get { return base.CanFocus; }
		}

		bool control.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		Point control.Location
		{
			get { return base.Location; }
			set { base.Location = value; }
		}

		Size control.Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		int control.Left
		{
			get { return base.Left; }
			set { base.Left = value; }
		}

		int control.Top
		{
			get { return base.Top; }
			set { base.Top = value; }
		}

		int control.Width
		{
			get { return base.Width; }
			set { base.Width = value; }
		}

		int control.Height
		{
			get { return base.Height; }
			set { base.Height = value; }
		}

		Rectangle control.Bounds
		{
			get { return base.Bounds; }
			set { base.Bounds = value; }
		}

		Region control.Region
		{
			get { return base.Region; }
			set { base.Region = value; }
		}

		Rectangle control.ClientRectangle
		{
			get { return base.ClientRectangle; }
		}

		System.Windows.Forms.Control control.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		bool control.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		bool control.IsHandleCreated
		{
			get { return base.IsHandleCreated; }
		}

		bool control.Created
		{
			get { return base.Created; }
		}

		event EventHandler control.Click
		{
			add
			{
				Click += value;
			}
			remove
			{
				Click -= value;
			}
		}

		#endregion

		#endregion control
	}
}
