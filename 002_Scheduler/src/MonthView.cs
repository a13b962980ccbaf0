/*
 * Renders a month grid of WeeksInView rows by seven day columns, with an optional strip of weekday
 * names on top and an optional column of week ranges on the left, and hit-tests, paints and
 * invalidates it. GetHitRect is the single layout routine: given a hit-test kind plus a date (and
 * for bars an item), it computes the rectangle, Row and Column, and PaintView, GetHitTest,
 * MakeVisible and Invalidate all reuse it. UpdateAppointments rebuilds the Appointments list by
 * fetching items from Server and cutting each into per-week segments through DoWithItem and
 * DoAddItem. The weekLevels array holds a per-row scroll offset into the stacked appointment
 * levels; the More buttons, MakeVisible and UpdateTopLevels change it, and painting and hit
 * testing subtract it. StartDate is always read back snapped to a week start, and keyboard, wheel
 * and scroll-bar handlers move it together with the date selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Styles;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler
{
    /// <summary>
    /// Represents the month view.
    /// </summary>
    [
    ToolboxBitmap(typeof(Scheduler), "Images.MonthView.bmp"),
    ToolboxItem(true)
    ]
    public class MonthView : EventView, IMonthView
    {
        /// <summary>
        /// Backing field for MinScrollDate; only the property setter writes it, and a change just
        /// raises OnMinScrollDateChanged, which repaints.
        /// </summary>
        private DateTime minScrollDate;
        /// <summary>
        /// Backing field for MaxScrollDate; as with the minimum, a change only raises
        /// OnMaxScrollDateChanged.
        /// </summary>
        private DateTime maxScrollDate;
        /// <summary>
        /// Raw designer setting, which may be WeekDay.None; every layout calculation reads
        /// FirstWeekDay instead, which substitutes a default for None.
        /// </summary>
        private WeekDay firstDayOfWeek = Consts.DefaultFirstDayOfWeek;
        /// <summary>
        /// Row count derived by the FinishDate setter; while it is above zero it wins over
        /// weeksInView in the WeeksInView getter, and zero means "use weeksInView". The WeeksInView
        /// setter and a FinishDate of DateTime.MinValue both put it back to zero.
        /// </summary>
        private int internalWeeksInView;
        /// <summary>
        /// Row count set through WeeksInView and serialized by the designer when it differs from
        /// the default.
        /// </summary>
        private int weeksInView = EventViewConsts.DefaultWeeksInView;
        /// <summary>
        /// One entry per visible week row: the appointment level shown in that row's first slot. An
        /// appointment's on-screen slot is its Level minus this value, so a negative result means
        /// it is scrolled above the row and a large one means it is below the More button. The
        /// array is replaced by a zeroed one of length WeeksInView whenever the row count changes,
        /// and it is indexed by the Row that GetHitRect computes.
        /// </summary>
        private int[] weekLevels = new int[EventViewConsts.DefaultWeeksInView];

        /// <summary>
        /// Creates a new instance of the MonthView class.
        /// </summary>
        public MonthView()
        {
        }

        /// <summary>
        /// Creates a new instance of the MonthView class with the specified container.
        /// </summary>
        /// <param name="container"></param>
        public MonthView(IContainer container) :
            base(container)
        {
        }

        /// <summary>
        /// Raises the LookChanged event.
        /// </summary>
        protected override void OnLookChanged()
        {
            // The base class is updated first; then every sub-style of the month style gets the
            // same Look, and Reset is called once after all of them are assigned. A sub-style
            // added to IMonthViewStyle needs its own line here or it keeps whatever look it had
            // before.
            base.OnLookChanged();

            Style.AnotherMonthAreaStyle.Look = Look;
            Style.AppointmentAreaStyle.Look = Look;
            Style.AppointmentHintItemStyle.Look = Look;
            Style.AppointmentStyle.Look = Look;
            Style.DateStyle.Look = Look;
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
            Style.MonthAreaStyle.Look = Look;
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
            Style.TimeTentativeStyle.Look = Look;
            Style.TimeUnknownStyle.Look = Look;
            Style.TodayStyle.Look = Look;
            Style.WeekAreaStyle.Look = Look;
            Style.WeekDaysStyle.Look = Look;
            Style.WeekNumberActiveStyle.Look = Look;
            Style.WeekNumberStyle.Look = Look;
            Style.Reset();
        }

        /// <summary>
        /// Initializes the class members.
        /// </summary>
        protected internal override void InitializeComponent()
        {
            base.InitializeComponent();

            this.DisplayOptions = EventViewConsts.DefaultMonthDisplayOptions;
        }

        /// <summary>
        /// This method is called after the StartDate property has been changed.
        /// </summary>
        protected override void OnStartDateChanged()
        {
            // The appointment list is rebuilt before anything else because a new start date
            // changes which weeks, and therefore which items and segments, are visible;
            // UpdateScroll then runs against the new StartDate, which GetScrollInfo reads, and the
            // base handler comes last so it sees the finished state.
            UpdateAppointments(true);

            UpdateScroll();

            base.OnStartDateChanged();
        }

        /// <summary>
        /// Creates the VControlViewStyle instance.
        /// </summary>
        /// <returns></returns>
        protected override IControlViewStyle CreateStyle()
        {
            // Style casts base.Style with "as" to IMonthViewStyle, so whatever this factory
            // returns must implement that interface or Style will yield null and every style
            // access in this class will fail.
            return new MonthViewStyle();
        }

        /// <summary>
        /// This method is called when the minimum scroll datetime is changed.
        /// </summary>
        protected virtual void OnMinScrollDateChanged()
        {
            // Changing the minimum scroll date only repaints; GetScrollInfo and DoScroll compute
            // their range from the current time instead of this value.
            Invalidate();
        }

        /// <summary>
        /// This method is called when the maximum scroll datetime is changed.
        /// </summary>
        protected virtual void OnMaxScrollDateChanged()
        {
            // Changing the maximum scroll date only repaints, like the minimum.
            Invalidate();
        }

        /// <summary>
        /// This method is called when the first day of week is changed.
        /// </summary>
        protected virtual void OnFirstDayOfWeekChanged()
        {
            // Repaints only; StartDate and each cell's column are derived from FirstWeekDay on
            // every read, so the next paint picks up the new week start.
            Invalidate();
        }

        /// <summary>
        /// This method is called when the weeks to view property has been changed.
        /// </summary>
        protected virtual void OnWeeksInViewChanged()
        {
            // A fresh zeroed array matching the new row count keeps every Row index from
            // GetHitRect inside bounds and discards old per-row scroll offsets; the appointments
            // are then rebuilt because FinishDate, and so the fetched date range, has changed.
            weekLevels = new int[WeeksInView];
            UpdateAppointments(true);
            Invalidate();
        }

        /// <summary>
        /// Creates the selection instance.
        /// </summary>
        /// <returns></returns>
        protected override ISelection CreateSelection()
        {
            // The view registers itself as a notifier on the new selection; GetDragSelection later
            // accepts only this MonthSelection type from drag data.
            ISelection selection = new MonthSelection();
            selection.AddNotifier(this);
            return selection;
        }

        /// <summary>
        /// Gets the first day of week.
        /// </summary>
        protected virtual WeekDay FirstWeekDay
        {
            get
            {
                // WeekDay.None means the first day of week is unset, and Consts.DefaultStartOfWeek
                // is used in its place; FirstDayOfWeek still returns the raw value.
                WeekDay result = firstDayOfWeek;
                if (result == WeekDay.None)
                    result = Consts.DefaultStartOfWeek;
                return result;
            }
        }

        /// <summary>
        /// Resets the MinScrollDate property to its default value.
        /// </summary>
        public void ResetMinScrollDate()
        {
            // The default is one Consts.MonthsInYear span back from the moment of the call, so it
            // depends on the clock when Reset runs rather than being a fixed value.
            MinScrollDate = DateTime.Now.AddMonths(-Consts.MonthsInYear);
        }

        /// <summary>
        /// Resets the MaxScrollDate property to its default value.
        /// </summary>
        public void ResetMaxScrollDate()
        {
            // Mirrors ResetMinScrollDate, one Consts.MonthsInYear span forward from the current
            // time.
            MaxScrollDate = DateTime.Now.AddMonths(+Consts.MonthsInYear);
        }

        /// <summary>
        /// Resets the FirstDayOfWeek property to its default value.
        /// </summary>
        public void ResetFirstDayOfWeek()
        {
            // Assigning through the property rather than the field runs the change check and
            // OnFirstDayOfWeekChanged.
            FirstDayOfWeek = Consts.DefaultFirstDayOfWeek;
        }

        /// <summary>
        /// Resets the WeeksInView property to its default value.
        /// </summary>
        public void ResetWeeksInView()
        {
            // Going through the property clears any FinishDate-derived row count and runs
            // OnWeeksInViewChanged when the effective value changes.
            WeeksInView = EventViewConsts.DefaultWeeksInView;
        }

        /// <summary>
        /// Determines if the DisplayOptions should be serialized.
        /// </summary>
        /// <returns></returns>
        public override bool ShouldSerializeDisplayOptions()
        {
            // Follows the WinForms designer ShouldSerialize pattern: DisplayOptions is written to
            // designer code only when it differs from the month default that InitializeComponent
            // assigns.
            return DisplayOptions != EventViewConsts.DefaultMonthDisplayOptions;
        }

        /// <summary>
        /// Determines if the FirstDayOfWeek should be serialized.
        /// </summary>
        /// <returns></returns>
        public virtual bool ShouldSerializeFirstDayOfWeek()
        {
            // Compares the raw field, so WeekDay.None counts as non-default here unless
            // Consts.DefaultFirstDayOfWeek is itself None, even though FirstWeekDay maps None to
            // another day.
            return firstDayOfWeek != Consts.DefaultFirstDayOfWeek;
        }

        /// <summary>
        /// Determines if the WeeksInView should be serialized.
        /// </summary>
        /// <returns></returns>
        public virtual bool ShouldSerializeWeeksInView()
        {
            // Compares the stored weeksInView, not WeeksInView, so a row count derived from
            // FinishDate never makes this property serialize.
            return weeksInView != EventViewConsts.DefaultWeeksInView;
        }

        /// <summary>
        /// Getst the minimum full month.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public virtual bool GetFullMonth(ref DateTime dateTime)
        {
            // Finds the first calendar month lying wholly inside the view: candidates start at the
            // 1st of StartDate's month and step one month at a time, and a candidate qualifies
            // when its 1st is on or after StartDate and the 1st of the following month is still on
            // or before FinishDate. For a six-week view beginning on the 28th of a month, the 1st
            // of that month is too early, while the next month's 1st is a few days in and the 1st
            // after it is about 35 days in, inside the 41-day span, so that next month is
            // returned.
            DateTime min = StartDate;
            DateTime max = FinishDate;
            dateTime = new DateTime(min.Year, min.Month, 1);

            while (dateTime <= max)
            {
                if (dateTime >= min && dateTime.AddMonths(1) <= max)
                {
                    return true;
                }
                dateTime = dateTime.AddMonths(1);
            }
            // No month fits; dateTime is left at the first candidate past FinishDate, so callers
            // must check the return value before using it.
            return false;
        }

        /// <summary>
        /// Gets or sets the minimum scroll datetime.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual DateTime MinScrollDate
        {
            get { return minScrollDate; }
            set
            {
                // The change handler runs only on a real change, so repeated assignments of the
                // same date do not repaint.
                if (minScrollDate != value)
                {
                    minScrollDate = value;
                    OnMinScrollDateChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum scroll datetime.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual DateTime MaxScrollDate
        {
            get { return maxScrollDate; }
            set
            {
                // Same change-only rule as MinScrollDate.
                if (maxScrollDate != value)
                {
                    maxScrollDate = value;
                    OnMaxScrollDateChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the first day of the week.
        /// </summary>
        [
        Category("DateView")
        ]
        public virtual WeekDay FirstDayOfWeek
        {
            get { return firstDayOfWeek; }
            set
            {
                // Change-only; OnFirstDayOfWeekChanged repaints with the new week start.
                if (firstDayOfWeek != value)
                {
                    firstDayOfWeek = value;
                    OnFirstDayOfWeekChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of weeks to view.
        /// </summary>
        [
        Category("DateView")
        ]
        public virtual int WeeksInView
        {
            get
            {
                // A row count coming from the FinishDate setter overrides the designer value while
                // it is positive.
                return internalWeeksInView > 0 ? internalWeeksInView : weeksInView;
            }
            set
            {
                // Zero or negative input is replaced by the default instead of being rejected.
                if (value <= 0) value = EventViewConsts.DefaultWeeksInView;
                // The comparison uses the effective WeeksInView; if a FinishDate-derived count
                // equals the new value, nothing changes and that derived count stays in effect.
                if (WeeksInView != value)
                {
                    // The derived count is cleared before weeksInView is stored so that the getter
                    // returns the explicit value from now on.
                    internalWeeksInView = 0;
                    weeksInView = value;
                    OnWeeksInViewChanged();
                }
            }
        }

        /// <summary>
        /// Gets the monthview style.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual IMonthViewStyle Style
        {
            // Yields null if the base style is not an IMonthViewStyle; CreateStyle supplies a
            // MonthViewStyle so that does not happen with the default factory.
            get { return base.Style as IMonthViewStyle; }
        }

        /// <summary>
        /// Determines if a specified appointment can be visible.
        /// </summary>
        /// <param name="appointment"></param>
        /// <param name="hitTest"></param>
        /// <returns></returns>
        protected virtual bool MakeVisible(IAppointment appointment, EventHitTest hitTest)
        {
            // Uses the More-button geometry to decide whether the appointment's row must scroll:
            // GetHitRect succeeds for MoreDown only when the segment lies at or below the last
            // visible slot, and for MoreUp only when it lies above the first, and in both cases it
            // sets hitInfo.Row.
            IEventHitTestInfo hitInfo = new EventHitTestInfo();
            hitInfo.DateTime = appointment.Start;
            hitInfo.Item = appointment.Item;
            hitInfo.HitTest = hitTest;

            if (GetHitRect(hitInfo))
            {
                // Slot of the appointment relative to the row's current first visible level.
                int weekLevel = appointment.Level - weekLevels[hitInfo.Row];
                if (weekLevel < 0)
                {
                    // The appointment is above the visible slots, so the row scrolls until its
                    // level is the first one shown.
                    weekLevels[hitInfo.Row] = appointment.Level;
                    return true;
                }
                else
                {
                    int itemHeight = AppointmentHeight;
                    // Estimated height of one row's body: the grid height split across the rows,
                    // minus one HeaderHeight.
                    int rowHeight = (
                        ClientRectangle.Height - HeaderHeight) / WeeksInView -
                        HeaderHeight;

                    // Number of appointment slots that fit above a More button, zero when
                    // AppointmentHeight is not positive. Example: row body 100, button 16, item
                    // height 20 gives 84 / 20 = 4 slots.
                    int topLevel = itemHeight > 0 ? (rowHeight - MoreButtonSize.Height) / itemHeight : 0;
                    if (weekLevel >= topLevel && topLevel > 0)
                    {
                        // Scrolls so the appointment lands in the last visible slot. With 4 slots,
                        // Level 6 and offset 0, the new offset is 6 - 4 + 1 = 3, so levels 3 to 6
                        // show and Level 6 sits in slot 3.
                        weekLevels[hitInfo.Row] = appointment.Level - topLevel + 1;
                        return true;
                    }
                }
            }
            // False means weekLevels was not changed, which tells the caller not to repaint.
            return false;
        }

        /// <summary>
        /// Makes the specified item visible within the current view.
        /// </summary>
        /// <param name="item"></param>
        public override void MakeVisible(IEventItem item)
        {
            // Items without an appointment in the current view are ignored.
            int index = Appointments.IndexOfItem(item);
            if (index >= 0)
            {
                IAppointment appointment = Appointments[index];
                // Tries scrolling down first and then up; the caller repaints only when one of
                // them actually changed the row offset.
                if (MakeVisible(appointment, EventHitTest.MoreDown))
                    Invalidate();
                else if (MakeVisible(appointment, EventHitTest.MoreUp))
                    Invalidate();
            }
        }

        /// <summary>
        /// Determines if the date belongs to an even month, which is painted with the alternate style.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private static bool IsAnotherMonth(DateTime date)
        {
            // Dates in even-numbered months return true, so InitPainter shades adjacent months
            // differently (AnotherMonthAreaStyle against MonthAreaStyle) wherever a week crosses a
            // month boundary.
            return ((date.Month % 2) == 0);
        }

        /// <summary>
        /// Gets the start and finish dates of the week.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        private void GetDateRange(DateTime date, ref DateTime min, ref DateTime max)
        {
            // min is the start of the week containing date, as computed by
            // DateTimeUtils.GetWeekStart for FirstWeekDay; max is six days after it, giving a
            // seven-day inclusive range.
            min = DateTimeUtils.GetWeekStart(date, FirstWeekDay);
            max = min.AddDays(6);
        }

        /// <summary>
        /// Gets the test for the specified mouse position.
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="hitTestInfo"></param>
        /// <returns></returns>
        public override bool GetHitTest(int xPos, int yPos, IEventHitTestInfo hitTestInfo)
        {
            // Areas are tried in priority order: whatever the base class recognizes, then the
            // previous and next appointment arrows, then the grid and the week-number column, and
            // finally the weekday header strip.
            if (base.GetHitTest(xPos, yPos, hitTestInfo))
            {
                return true;
            }
            else if (TestArea(EventHitTest.PrevAppointment, hitTestInfo, xPos, yPos))
            {
                hitTestInfo.HitTest = EventHitTest.PrevAppointment;
                return GetHitRect(hitTestInfo);
            }
            else if (TestArea(EventHitTest.NextAppointment, hitTestInfo, xPos, yPos))
            {
                hitTestInfo.HitTest = EventHitTest.NextAppointment;
                return GetHitRect(hitTestInfo);
            }
            else if (TestArea(EventHitTest.Days, hitTestInfo, xPos, yPos) ||
                TestArea(EventHitTest.WeekNumbers, hitTestInfo, xPos, yPos))
            {
                // Saved because the TestArea calls below are followed by reads of
                // hitTestInfo.Rectangle, and the grid rectangle is restored before the Days
                // fallback at the end.
                Rectangle rect = hitTestInfo.Rectangle;
                // Row is the pointer's offset from the top of the area scaled to WeeksInView, and
                // Column its offset from the week-number column scaled to ColumnCount. Example:
                // area top 20, height 600, six weeks, yPos 270 gives (250 * 6) / 600 = 2, the
                // third row.
                hitTestInfo.Row = hitTestInfo.Rectangle.Height > 0 ?
                    ((yPos - hitTestInfo.Rectangle.Top) * WeeksInView) / hitTestInfo.Rectangle.Height : 0;
                hitTestInfo.Column = DayAreaWidth > 0 ?
                    ((xPos - WeekNumberWidth) * ColumnCount) / DayAreaWidth : 0;

                // The cell's date is StartDate plus whole weeks for the row plus the column; the
                // checks below all work with this date.
                hitTestInfo.DateTime = StartDate.AddDays(hitTestInfo.Row * Consts.DaysInWeek + hitTestInfo.Column);

                if (TestArea(EventHitTest.WeekNumber, hitTestInfo, xPos, yPos))
                {
                    return true;
                }
                else if (TestArea(EventHitTest.WeekNumbers, hitTestInfo, xPos, yPos))
                {
                    return true;
                }
                else if (TestArea(EventHitTest.HeaderDate, hitTestInfo, xPos, yPos))
                {
                    // A header-date hit only counts when headers are shown; otherwise the pointer
                    // falls through to the day-cell checks.
                    if ((DisplayOptions & DisplayOptions.DisplayHeaders) != 0)
                        return true;
                }
                if (TestArea(EventHitTest.Day, hitTestInfo, xPos, yPos))
                {
                    Rectangle rectDay = hitTestInfo.Rectangle;
                    // More buttons take precedence over the appointment bars underneath them, but
                    // only when DisplayMoreUpDown is set.
                    if (TestArea(EventHitTest.MoreDown, hitTestInfo, xPos, yPos))
                    {
                        if ((DisplayOptions & DisplayOptions.DisplayMoreUpDown) != 0)
                            return true;
                    }
                    if (TestArea(EventHitTest.MoreUp, hitTestInfo, xPos, yPos))
                    {
                        if ((DisplayOptions & DisplayOptions.DisplayMoreUpDown) != 0)
                            return true;
                    }

                    int itemHeight = AppointmentHeight;
                    // Converts the pointer's height inside the day cell to a slot and adds the
                    // row's scroll offset to get an absolute level. Example: cell top 120, item
                    // height 18, yPos 160 gives 40 / 18 = 2, and with an offset of 1 the search
                    // level is 3.
                    int itemLevel = (itemHeight > 0 ? (yPos - rectDay.Top) / itemHeight : 0);
                    itemLevel += weekLevels[hitTestInfo.Row];
                    IAppointment appointment = null;
                    // The search runs from the first day of the row's week (the date minus its
                    // column) up to the pointed date, so segments that began earlier in the week
                    // are found too.
                    int itemIndex = Appointments.Find(
                        hitTestInfo.DateTime.AddDays(-hitTestInfo.Column),
                        hitTestInfo.DateTime, itemLevel);
                    if (itemIndex >= 0)
                    {
                        appointment = Appointments[itemIndex];
                    }
                    else if (rectDay.Bottom - yPos < itemHeight)
                    {
                        itemIndex = Appointments.Find(
                            hitTestInfo.DateTime.AddDays(-hitTestInfo.Column),
                            hitTestInfo.DateTime, Int32.MaxValue);
                        if (itemIndex >= 0)
                        {
                            appointment = Appointments[itemIndex];
                        }
                    }

                    if (appointment != null)
                    {
                        hitTestInfo.Appointment = appointment;
                        hitTestInfo.Item = appointment.Item;

                        // Finding an appointment is not enough; the pointer must also be inside
                        // its bar or one of its drag bars, otherwise the click counts as a hit on
                        // the day.
                        if (TestArea(EventHitTest.Appointment, hitTestInfo, xPos, yPos) ||
                            TestArea(EventHitTest.LeftDragBar, hitTestInfo, xPos, yPos) ||
                            TestArea(EventHitTest.RightDragBar, hitTestInfo, xPos, yPos))
                        {
                            return true;
                        }
                    }
                    // The day check is repeated because the appointment tests above replaced the
                    // rectangle and kind in hitTestInfo.
                    if (TestArea(EventHitTest.Day, hitTestInfo, xPos, yPos))
                    {
                        return true;
                    }
                }
                // Any point inside the grid or week-number area that matched nothing more specific
                // reports the whole grid as Days with the saved rectangle.
                hitTestInfo.Rectangle = rect;
                hitTestInfo.HitTest = EventHitTest.Days;
                return true;
            }
            else
            {
                if (TestArea(EventHitTest.WeekDays, hitTestInfo, xPos, yPos))
                {
                    // Each of the seven dates from StartDate is tried in turn; GetHitRect places a
                    // WeekDay cell by the date's weekday relative to FirstWeekDay.
                    DateTime dateTime = StartDate;
                    for (int i = 0; i < Consts.DaysInWeek; i++)
                    {
                        hitTestInfo.DateTime = dateTime.AddDays(i);
                        hitTestInfo.HitTest = EventHitTest.WeekDay;
                        if (TestArea(EventHitTest.WeekDay, hitTestInfo, xPos, yPos))
                        {
                            return true;
                        }
                    }
                }
                // Outside every area: the kind is reset so callers do not act on a stale value
                // from the tests above.
                hitTestInfo.HitTest = EventHitTest.NoWhere;
                return false;
            }
        }

        /// <summary>
        /// Gets the rectangle area for the specified hit test.
        /// </summary>
        /// <param name="hitTestInfo"></param>
        /// <returns></returns>
        public override bool GetHitRect(IEventHitTestInfo hitTestInfo)
        {
            // Base kinds come first; this switch only handles kinds the base class does not lay
            // out.
            bool result = base.GetHitRect(hitTestInfo);
            if (!result)
            {
                switch (hitTestInfo.HitTest)
                {
                    case EventHitTest.WeekNumbers:

                        // The week-number column spans the full client height, including the
                        // header strip.
                        hitTestInfo.Rectangle = new Rectangle(
                            0, 0, WeekNumberWidth,
                            ClientRectangle.Height);
                        return true;

                    case EventHitTest.Days:

                        // The day grid sits right of the week numbers and below the header strip.
                        hitTestInfo.Rectangle = new Rectangle(
                            WeekNumberWidth, HeaderHeight, DayAreaWidth,
                            ClientRectangle.Height - HeaderHeight);
                        return true;

                    case EventHitTest.WeekNumber:

                        // Row follows from the date's whole-day distance from StartDate; dates
                        // outside the visible rows fall through to break and leave the result
                        // false.
                        hitTestInfo.Row = (
                            hitTestInfo.DateTime - StartDate).Days / Consts.DaysInWeek;

                        if (hitTestInfo.Row >= 0 && hitTestInfo.Row < WeeksInView)
                        {
                            // Row boundaries are HeaderHeight + (H - HeaderHeight) * row /
                            // WeeksInView, multiplied before dividing so rounding does not build
                            // up and the last row ends exactly at the client bottom. Example:
                            // height 620, header 20, six weeks gives boundaries 20, 120, 220 and
                            // so on; the label starts DateHeight below its row's boundary.
                            int top = HeaderHeight + DateHeight +
                                ((ClientRectangle.Height - HeaderHeight) *
                                (hitTestInfo.Row + 0) / WeeksInView);

                            // Inset two pixels from the left edge; the height runs down to the
                            // next row boundary.
                            hitTestInfo.Rectangle = new Rectangle(
                                2, top, WeekNumberWidth - 2,
                                HeaderHeight + (ClientRectangle.Height -
                                HeaderHeight) * (hitTestInfo.Row + 1) / WeeksInView - top);

                            return true;
                        }
                        break;

                    case EventHitTest.WeekDays:

                        // Without headers the weekday strip has no area, so the WeekDays case
                        // returns false.
                        if ((DisplayOptions & DisplayOptions.DisplayHeaders) != 0)
                        {
                            hitTestInfo.Rectangle = new Rectangle(
                                WeekNumberWidth, 0, DayAreaWidth, HeaderHeight);
                            return true;
                        }
                        break;

                    case EventHitTest.NextAppointment:
                    case EventHitTest.PrevAppointment:
                        {
                            // Both arrows are centred vertically on the grid; the previous arrow
                            // sits against the week-number column and the next arrow against the
                            // right edge.
                            if (IsPrevNextVisible())
                            {
                                Size size = NextAppointmentSize;
                                if (hitTestInfo.HitTest == EventHitTest.PrevAppointment)
                                    hitTestInfo.Rectangle = new Rectangle(
                                        WeekNumberWidth - 1,
                                        HeaderHeight + (DayAreaHeight - size.Height) / 2,
                                        size.Width, size.Height);
                                else
                                    hitTestInfo.Rectangle = new Rectangle(
                                        ClientRectangle.Width - size.Width,
                                        HeaderHeight + (DayAreaHeight - size.Height) / 2,
                                        size.Width, size.Height);
                                return true;
                            }
                            return false;
                        }

                    case EventHitTest.Date:
                    case EventHitTest.HeaderDate:
                    case EventHitTest.Appointment:
                    case EventHitTest.MoreDown:
                    case EventHitTest.MoreUp:
                    case EventHitTest.LeftDragBar:
                    case EventHitTest.RightDragBar:
                    case EventHitTest.Day:
                    case EventHitTest.WeekDay:
                        {
                            // Start and Finish default to the single date; the bar branch below
                            // replaces them with the segment's range.
                            hitTestInfo.Start = hitTestInfo.DateTime;
                            hitTestInfo.Finish = hitTestInfo.DateTime;

                            // Column is the date's weekday offset from the first day of the week,
                            // wrapped into 0 to 6. Example: weeks starting Monday (1) and a Sunday
                            // date (0) give -1, wrapped to 6, the last column.
                            int delta = (int)hitTestInfo.DateTime.DayOfWeek -
                                (int)DateTimeUtils.GetDayOfWeek(FirstWeekDay);
                            if (delta < 0) delta += Consts.DaysInWeek;

                            hitTestInfo.Column = delta;
                            // Row uses whole days from StartDate divided by seven; this relies on
                            // StartDate being snapped to a week start.
                            hitTestInfo.Row = hitTestInfo.DateTime.Subtract(StartDate).Days / Consts.DaysInWeek;

                            // Column edges are computed from the start of the grid, multiplied
                            // before dividing, so neighbouring cells share edges exactly. Example:
                            // day area 700 wide gives column 3 spanning 300 to 400 past the
                            // week-number column.
                            int left = WeekNumberWidth + (DayAreaWidth * hitTestInfo.Column) / ColumnCount;
                            int right = WeekNumberWidth + (DayAreaWidth * (hitTestInfo.Column + 1)) / ColumnCount;

                            int top = HeaderHeight + ((ClientRectangle.Height - HeaderHeight) * (hitTestInfo.Row + 0)) / WeeksInView;
                            int bottom = HeaderHeight + ((ClientRectangle.Height - HeaderHeight) * (hitTestInfo.Row + 1)) / WeeksInView;

                            // First day of the row's week, used as the lower bound when searching
                            // for segments that need More buttons.
                            DateTime date = StartDate.AddDays(hitTestInfo.Row * Consts.DaysInWeek);
                            switch (hitTestInfo.HitTest)
                            {
                                case EventHitTest.WeekDay:
                                    {
                                        // A weekday cell in the header strip has the column's
                                        // width and the header's height, and exists only while
                                        // headers are shown.
                                        if ((DisplayOptions & DisplayOptions.DisplayHeaders) != 0)
                                        {
                                            hitTestInfo.Rectangle = new Rectangle(
                                                left, 0, right - left, HeaderHeight);
                                            return true;
                                        }
                                    }
                                    break;
                                case EventHitTest.Day:
                                    {
                                        // The day body starts below the date line.
                                        top += DateHeight;

                                        if (hitTestInfo.Column > 0)
                                        {
                                            // Today's cell, when not in the first column, is
                                            // widened one pixel to the left so it covers the edge
                                            // shared with its left neighbour.
                                            if (hitTestInfo.DateTime.Date == DateTime.Now.Date)
                                                left--;
                                        }

                                        hitTestInfo.Rectangle = new Rectangle(
                                            left, top, right - left, bottom - top);
                                        return true;
                                    }

                                case EventHitTest.Appointment:
                                case EventHitTest.MoreDown:
                                case EventHitTest.MoreUp:
                                case EventHitTest.LeftDragBar:
                                case EventHitTest.RightDragBar:
                                    {
                                        // For More buttons painted without a specific item,
                                        // Appointments.Find is asked with level -1 (MoreDown) or
                                        // -2 (MoreUp), and the item it returns decides where the
                                        // button goes.
                                        IEventItem item = hitTestInfo.Item;
                                        if (item == null &&
                                            (hitTestInfo.HitTest == EventHitTest.MoreDown ||
                                            hitTestInfo.HitTest == EventHitTest.MoreUp))
                                        {
                                            int index = Appointments.Find(
                                                date, hitTestInfo.DateTime,
                                                hitTestInfo.HitTest == EventHitTest.MoreDown ?
                                                    -1 : -2);
                                            if (index >= 0) item = Appointments[index].Item;
                                        }

                                        if (item != null)
                                        {
                                            // Appointment slots start one HeaderHeight below the
                                            // row boundary.
                                            top += HeaderHeight;

                                            DateTime min = DateTime.Now;
                                            DateTime max = DateTime.Now;
                                            // An item shorter than one full day occupies only the
                                            // tested date; longer items take the date's whole
                                            // week, which is then clipped to the item's start here
                                            // and to its end further down.
                                            if ((item.Finish -
                                                item.Start).Days < 1)
                                            {
                                                min = hitTestInfo.DateTime.Date;
                                                max = hitTestInfo.DateTime.Date;
                                            }
                                            else
                                            {
                                                GetDateRange(hitTestInfo.DateTime, ref min, ref max);
                                            }

                                            DateTime minItem = item.Start.Date;
                                            if (min < minItem) min = minItem;

                                            int level = -1;

                                            int itemIndex = 0;
                                            IAppointment appointment = null;
                                            // Looks up the item's segment that starts at min;
                                            // level stays -1 if none is found, otherwise it
                                            // becomes the segment's slot relative to the row's
                                            // scroll offset.
                                            if (Appointments.Find(min, item, ref itemIndex))
                                            {
                                                appointment = Appointments[itemIndex];
                                                level = appointment.Level - weekLevels[hitTestInfo.Row];
                                            }

                                            Size moreBtnSize = MoreButtonSize;
                                            if (hitTestInfo.HitTest == EventHitTest.MoreUp)
                                            {
                                                // The up button appears at the top-right of the cell
                                                // when the segment is above the first visible slot,
                                                // which also covers the not-found case where level
                                                // stays -1.
                                                if (level < 0)
                                                {
                                                    hitTestInfo.Rectangle = new Rectangle(
                                                        right - EventViewConsts.DefaultMoreButtonsOffset - moreBtnSize.Width,
                                                        top + 1, moreBtnSize.Width, moreBtnSize.Height);
                                                    return true;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }

                                            if (level >= 0)
                                            {
                                                int itemHeight = AppointmentHeight;
                                                // Slots that fit between the slot top and a More
                                                // button at the bottom of the cell; zero when
                                                // AppointmentHeight is not positive.
                                                int topLevel = itemHeight > 0 ? ((bottom - top - moreBtnSize.Height) / itemHeight) : 0;
                                                if (hitTestInfo.HitTest == EventHitTest.MoreDown)
                                                {
                                                    // The down button appears at the bottom-right when
                                                    // the segment's slot is past the last visible one;
                                                    // segments pinned with Int32.MaxValue never trigger
                                                    // it.
                                                    if (level >= topLevel && level != Int32.MaxValue)
                                                    {
                                                        right = WeekNumberWidth + (DayAreaWidth * (delta + 1)) / Consts.DaysInWeek;
                                                        hitTestInfo.Rectangle = new Rectangle(
                                                            right - EventViewConsts.DefaultMoreButtonsOffset - moreBtnSize.Width,
                                                            bottom - moreBtnSize.Height - 1,
                                                            moreBtnSize.Width, moreBtnSize.Height);
                                                        return true;
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }
                                                else
                                                {
                                                    // The bar is laid out only when its slot is visible
                                                    // or it is pinned to the bottom; otherwise the call
                                                    // returns false and nothing is drawn.
                                                    if (level < topLevel || level == Int32.MaxValue)
                                                    {
                                                        // The segment is clipped at the day derived from the
                                                        // item's finish minus one day via
                                                        // DateTimeUtils.Ceil.
                                                        DateTime max2 = DateTimeUtils.Ceil(item.Finish.AddDays(-1));
                                                        if (max > max2) max = max2;

                                                        // indStart and indEnd are the columns of the
                                                        // segment's first and last day within this row.
                                                        // Example: tested column 3, min two days earlier and
                                                        // max two days later give columns 1 and 5.
                                                        int indStart = hitTestInfo.Column - (
                                                            hitTestInfo.DateTime - min).Days;
                                                        int indEnd = hitTestInfo.Column + (
                                                            max - hitTestInfo.DateTime).Days;

                                                        // leftSide is false only in the first column when
                                                        // the item started before that date, meaning the bar
                                                        // continues from the previous week; rightSide is
                                                        // false only in the last column when the item ends
                                                        // after that date.
                                                        bool leftSide = (hitTestInfo.Column > 0 ||
                                                            item.Start.Date >= GetDateAt(hitTestInfo.Row, hitTestInfo.Column));
                                                        // A finish exactly at midnight counts as ending on
                                                        // the previous day.
                                                        DateTime dateFinish = item.Finish.TimeOfDay > TimeSpan.Zero ?
                                                            item.Finish : hitTestInfo.Item.Finish.AddDays(-1);
                                                        bool rightSide = (hitTestInfo.Column < ColumnCount - 1 ||
                                                            dateFinish <= GetDateAt(hitTestInfo.Row, hitTestInfo.Column));

                                                        hitTestInfo.Start = min;
                                                        hitTestInfo.Finish = max;
                                                        hitTestInfo.Selected = (appointment != null && appointment.Selected);
                                                        hitTestInfo.Temporary = (appointment != null && appointment.Temporary);

                                                        // Sides where the item really starts or ends are
                                                        // inset by DefaultAppointmentOffset, while
                                                        // continuing sides run to the cell edge; Math.Min
                                                        // keeps the right edge inside the grid.
                                                        left = WeekNumberWidth + (DayAreaWidth * indStart) / ColumnCount +
                                                            (leftSide ? EventViewConsts.DefaultAppointmentOffset : 0);
                                                        right = WeekNumberWidth + (DayAreaWidth * Math.Min(indEnd + 1, ColumnCount)) / ColumnCount -
                                                            (rightSide ? EventViewConsts.DefaultAppointmentOffset : 0);

                                                        // Pinned segments sit in the bottom item-height band
                                                        // of the cell; all others stack down by their
                                                        // visible slot.
                                                        if (appointment != null && appointment.Level == Int32.MaxValue)
                                                            top = bottom - itemHeight;
                                                        else
                                                            top += level * itemHeight;

                                                        // Drag bars are small squares centred on the bar's
                                                        // left or right edge and are never laid out for
                                                        // temporary hint items; the return value is false on
                                                        // a continuing side, so no drag bar is drawn or hit
                                                        // where the bar only carries on into another week.
                                                        if (hitTestInfo.HitTest == EventHitTest.LeftDragBar && !hitTestInfo.Temporary)
                                                        {
                                                            hitTestInfo.Rectangle = new Rectangle(
                                                                left + 1 - EventViewConsts.DefaultDragBarSize / 2,
                                                                top + (itemHeight - EventViewConsts.DefaultDragBarSize) / 2,
                                                                EventViewConsts.DefaultDragBarSize,
                                                                EventViewConsts.DefaultDragBarSize);
                                                            return leftSide;
                                                        }
                                                        else if (hitTestInfo.HitTest == EventHitTest.RightDragBar && !hitTestInfo.Temporary)
                                                        {
                                                            hitTestInfo.Rectangle = new Rectangle(
                                                                right - 1 - EventViewConsts.DefaultDragBarSize / 2,
                                                                top + (itemHeight - EventViewConsts.DefaultDragBarSize) / 2,
                                                                EventViewConsts.DefaultDragBarSize,
                                                                EventViewConsts.DefaultDragBarSize);
                                                            return rightSide;
                                                        }

                                                        hitTestInfo.Rectangle = new Rectangle(
                                                            left, top, right - left, itemHeight);
                                                        return true;
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                            // Reached for bars with no item or with a segment
                                            // above the row; result is still false from the base
                                            // call.
                                            return result;
                                        }
                                    }
                                    break;
                                default:
                                    {
                                        // Date and HeaderDate fall here: a DateHeight-tall strip
                                        // at the top of the cell, with today's cell widened one
                                        // pixel left as for Day.
                                        if (hitTestInfo.Column > 0)
                                        {
                                            if (hitTestInfo.DateTime.Date == DateTime.Now.Date)
                                                left--;
                                        }

                                        hitTestInfo.Rectangle = new Rectangle(
                                            left, top, right - left, DateHeight);
                                        return true;
                                    }
                            }
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the start date.
        /// </summary>
        public override DateTime StartDate
        {
            // Whatever date the base holds, the view always starts on the first day of its week,
            // so every row and column calculation can divide whole days by seven.
            get { return DateTimeUtils.GetWeekStart(base.StartDate, FirstWeekDay); }
        }

        /// <summary>
        /// Gets or sets the finish date.
        /// </summary>
        public override DateTime FinishDate
        {
            // Last day of the last row. Example: six weeks gives StartDate plus 41 days.
            get { return StartDate.AddDays(WeeksInView * Consts.DaysInWeek - 1); }
            set
            {
                if (FinishDate != value)
                {
                    // DateTime.MinValue clears the derived row count; any other date yields the
                    // number of weeks needed to reach it, at least one and at most
                    // DefaultWeeksInView. Example: a date 20 days after StartDate gives 20 / 7 + 1
                    // = 3 weeks.
                    if (value == DateTime.MinValue)
                        internalWeeksInView = 0;
                    else
                        internalWeeksInView = Math.Min(Math.Max((
                            value - StartDate).Days / Consts.DaysInWeek, 0) + 1, EventViewConsts.DefaultWeeksInView);
                    // Runs even though weeksInView is untouched, so weekLevels is resized and the
                    // appointments rebuilt for the new span.
                    OnWeeksInViewChanged();
                }
            }
        }

        /// <summary>
        /// Gets the weekday's string representation.
        /// </summary>
        /// <param name="hitTestInfo"></param>
        /// <param name="longText"></param>
        /// <returns></returns>
        private string GetWeekDayString(IEventHitTestInfo hitTestInfo, bool longText)
        {
            // Only WeekDay hits carry text; every other kind yields an empty string.
            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.WeekDay:
                    return longText ?
                        DateTimeFormat.GetDayOfWeekStr(hitTestInfo.DateTime) :
                        DateTimeFormat.GetShortDayOfWeekStr(hitTestInfo.DateTime);
            }
            return String.Empty;
        }

        /// <summary>
        /// Gets the date at the specified row and column.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private DateTime GetDateAt(int row, int column)
        {
            // Inverse of the Row and Column calculation in GetHitRect for per-date kinds.
            return StartDate.AddDays(row * Consts.DaysInWeek + column);
        }

        /// <summary>
        /// Measures with of the longest weekday name.
        /// </summary>
        /// <param name="painter"></param>
        /// <returns></returns>
        protected virtual int MeasureWeekWidth(IViewPainter painter)
        {
            // Measures the long name of seven consecutive dates from DateTime.MinValue, which
            // covers each weekday once; PaintView compares the widest against the column width to
            // choose long or short names.
            int width = 0;
            DateTime dateTime = DateTime.MinValue;
            for (int row = 0; row < Consts.DaysInWeek; row++)
            {
                string s = DateTimeFormat.GetDayOfWeekStr(dateTime);
                width = Math.Max(width, painter.StringWidth(s));
                dateTime = dateTime.AddDays(1);
            }
            return width;
        }

        /// <summary>
        /// Paints the weekdays area.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintWeekDays(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
        }

        /// <summary>
        /// Paints the weekday.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="longWeeks"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintWeekDay(IViewPainter painter, bool longWeeks, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            string s = GetWeekDayString(hitTestInfo, longWeeks);
            rect = hitTestInfo.Rectangle;
            // DrawEdge receives the rectangle by reference, and the text is centred in the
            // rectangle as it stands after that call.
            painter.DrawEdge(ref rect, true);
            painter.DrawText(s, rect, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Pains the week numbers.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintWeekNumbers(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
        }

        /// <summary>
        /// Pains the week number.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintWeekNumber(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);

            // The label covers the seven days of the row; when the week stays within one month the
            // first date uses the shorter single-day form, otherwise both ends use the compact
            // form.
            DateTime dateTime = hitTestInfo.DateTime.Date;
            string s = String.Empty;

            DateTime finish = dateTime.AddDays(6);
            if (finish.Month == dateTime.Month)
            {
                s = String.Format(CultureInfo.CurrentCulture,
                    "{0} - {1}",
                    DateTimeFormat.GetSingleDayDateStr(dateTime),
                    DateTimeFormat.GetCompactDateStr(finish));
            }
            else
            {
                s = String.Format(CultureInfo.CurrentCulture, "{0} - {1}",
                    DateTimeFormat.GetCompactDateStr(dateTime),
                    DateTimeFormat.GetCompactDateStr(finish));
            }

            // Drawn with DrawVertText because the week-number column is only about one font height
            // wide.
            painter.DrawVertText(s, rect);
        }

        /// <summary>
        /// Pains the date.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintDate(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
        }

        /// <summary>
        /// Pains the header date.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintHeaderDate(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            // The first cell of the view and the 1st of each month show the compact date; other
            // days show the single-day form.
            bool full = (StartDate == hitTestInfo.DateTime ||
                hitTestInfo.DateTime.Day == 1);

            DateTime date = hitTestInfo.DateTime;
            string s = full ? DateTimeFormat.GetCompactDateStr(date) : DateTimeFormat.GetSingleDayDateStr(date);

            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawText(s, rect, TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Paints the day.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintDay(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
        }

        /// <summary>
        /// Paints the apppointment.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintAppointment(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;

            // Same side rules as GetHitRect: when the border style is active, continuing sides
            // lose their border and rounded corners, so a segment that carries on into the next
            // week reads as one bar across rows.
            bool leftSide = (hitTestInfo.Column > 0 ||
                hitTestInfo.Item.Start.Date >= GetDateAt(hitTestInfo.Row, hitTestInfo.Column));
            DateTime dateFinish = hitTestInfo.Item.Finish.TimeOfDay > TimeSpan.Zero ?
                hitTestInfo.Item.Finish : hitTestInfo.Item.Finish.AddDays(-1);
            bool rightSide = (hitTestInfo.Column < ColumnCount - 1 ||
                dateFinish <= GetDateAt(hitTestInfo.Row, hitTestInfo.Column));

            if (painter.Style.BorderStyle.Active)
            {
                if (!leftSide)
                {
                    painter.Style.BorderStyle.BorderSide &= ~Border3DSide.Left;
                    painter.Style.BorderStyle.BorderCorners &= ~
                        ( BorderCorner.TopLeft | BorderCorner.BottomLeft);
                }
                if (!rightSide)
                {
                    painter.Style.BorderStyle.BorderSide &= ~Border3DSide.Right;
                    painter.Style.BorderStyle.BorderCorners &= ~ 
                        (BorderCorner.TopRight | BorderCorner.BottomRight);
                }
            }

            painter.DrawEdge(ref rect, true);

            // While the item is being edited only the frame is drawn; text, icons and times are
            // skipped.
            if (IsEditing(hitTestInfo.Item)) return;

            int deltaStart = 0;
            int deltaFinish = 0;
            string startText = String.Empty;
            string finishText = String.Empty;

            // Two pixels of horizontal padding inside the frame for everything drawn below.
            rect.Inflate(-2, 0);

            string s = hitTestInfo.Item.Text;
            // OnGetDisplayText may replace the item's text before it is measured.
            OnGetDisplayText(hitTestInfo, ref s);

            int textWidth = painter.StringWidth(s);
            Size imageSize = Images.Images.ImageSize;

            RecurrenceType recurrence = hitTestInfo.Item.Recurrence.RecurrenceType;

            // Text is centred in the bar and its width is capped at the bar's width.
            Rectangle textRect = new Rectangle(
                rect.Left + Math.Max((rect.Width - textWidth) / 2, 0), rect.Top,
                Math.Min(textWidth, rect.Width), rect.Height);

            Rectangle imageRect;

            // When a recurrence icon will fit, its width is added to the text block and the block
            // is centred again so text and icon stay centred together.
            if (recurrence != RecurrenceType.None && rect.Width > imageSize.Width)
            {
                imageRect = new Rectangle(textRect.Right, rect.Top, imageSize.Width, rect.Height);
                if (CanPaintImage(recurrence == RecurrenceType.Recurrence ?
                    Images.RecurrenceImage : Images.RecurrenceCancelImage, imageRect))
                {
                    textWidth += imageSize.Width;

                    textRect = new Rectangle(
                        rect.Left + Math.Max((rect.Width - textWidth) / 2, 0), rect.Top,
                        Math.Min(textWidth, rect.Width), rect.Height);
                }
            }


            // In the first row a segment continuing from before the view can show a previous-date
            // marker at its left; if one is painted the usable area moves right by one image width
            // and the text is centred again.
            if (!leftSide && hitTestInfo.Row == 0)
            {
                if (rect.Width > imageSize.Width)
                {
                    if (PaintPrevDate(painter, hitTestInfo, hitTestInfo.Item.Start.Date,
                        new Rectangle(rect.Left, rect.Top, Math.Max(textRect.Left - rect.Left, imageSize.Width), rect.Height)))
                    {
                        rect.Width -= imageSize.Width;
                        rect.X += imageSize.Width;

                        textRect = new Rectangle(
                            rect.Left + Math.Max((rect.Width - textWidth) / 2, 0), rect.Top,
                            Math.Min(textWidth, rect.Width), rect.Height);
                    }
                }
            }

            // In the last row a segment continuing past the view can show a next-date marker at
            // its right; if painted the usable width shrinks by one image width.
            if (!rightSide && hitTestInfo.Row == WeeksInView - 1)
            {
                if (rect.Width > imageSize.Width)
                {
                    if (PaintNextDate(painter, hitTestInfo, hitTestInfo.Item.Finish.Date,
                        new Rectangle(textRect.Right, rect.Top, rect.Right - textRect.Right, rect.Height)))
                    {
                        rect.Width -= imageSize.Width;

                        textRect = new Rectangle(
                            rect.Left + Math.Max((rect.Width - textWidth) / 2, 0), rect.Top,
                            Math.Min(textWidth, rect.Width), rect.Height);
                    }
                }
            }

            // Times are added only while the bar has room beyond the text.
            if (rect.Width > textWidth)
            {
                // Items shorter than a day try the full start-to-finish range, then the start time
                // alone, and finally show no time when neither fits beside the text.
                if (hitTestInfo.Item.Duration.TotalSeconds < Consts.SecondsInDay)
                {
                    startText = String.Format(CultureInfo.CurrentCulture, StringConsts.TimeRangeStr,
                        DateTimeFormat.GetTimeStr(hitTestInfo.Item.Start),
                        DateTimeFormat.GetTimeStr(hitTestInfo.Item.Finish));
                    deltaStart = painter.StringWidth(startText);

                    if (rect.Width < textWidth + deltaStart)
                    {
                        startText = DateTimeFormat.GetTimeStr(hitTestInfo.Item.Start);
                        deltaStart = painter.StringWidth(startText);
                    }

                    if (rect.Width < textWidth + deltaStart)
                    {
                        deltaStart = 0;
                        startText = String.Empty;
                    }
                }
                else if (hitTestInfo.Item.Start.TimeOfDay != TimeSpan.Zero ||
                    hitTestInfo.Item.Finish.TimeOfDay != TimeSpan.Zero)
                {
                    // Longer items with non-midnight times show the start time only on the segment
                    // holding the real start and the finish time only on the segment holding the
                    // real end; both are dropped if they do not fit together beside the text.
                    startText = leftSide ? DateTimeFormat.GetTimeStr(hitTestInfo.Item.Start) : String.Empty;
                    finishText = rightSide ? DateTimeFormat.GetTimeStr(hitTestInfo.Item.Finish) : String.Empty;
                    deltaStart = startText.Length != 0 ? painter.StringWidth(startText) : 0;
                    deltaFinish = finishText.Length != 0 ? painter.StringWidth(finishText) : 0;

                    if (rect.Width - textWidth < deltaStart + deltaFinish)
                    {
                        startText = String.Empty;
                        finishText = String.Empty;
                        deltaStart = 0;
                        deltaFinish = 0;
                    }
                }
            }

            // Pushes the text right so it cannot overlap a left-aligned start time.
            textRect.X = Math.Max(textRect.X, rect.Left + deltaStart);

            // The recurrence icon takes the right end of the text rectangle, and the text width
            // shrinks only if the icon was painted.
            if (recurrence != RecurrenceType.None && textRect.Width > imageSize.Width)
            {
                imageRect = new Rectangle(textRect.Right - imageSize.Width, rect.Top, imageSize.Width, rect.Height);
                if (PaintImage(painter, hitTestInfo,
                    recurrence == RecurrenceType.Recurrence ? Images.RecurrenceImage : Images.RecurrenceCancelImage, ref imageRect))
                {
                    textRect.Width -= imageSize.Width;
                }
            }

            painter.DrawText(s, textRect, TextFormatFlags.HorizontalCenter |
                TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);

            if (startText.Length != 0 || finishText.Length != 0)
            {
                // Switches the painter to the time style, so times draw with it, the start
                // left-aligned and the finish right-aligned across the whole bar.
                painter.Style = Style.TimeAppointmentStyle;
                if (startText.Length != 0)
                    painter.DrawText(startText, rect, TextFormatFlags.VerticalCenter);
                if (finishText.Length != 0)
                    painter.DrawText(finishText, rect, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// Pains the weeklevels.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected virtual void PaintWeekLevels(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            // Buttons are drawn only when DisplayMoreUpDown is set; for each appointment the days
            // from its start are walked, drawing a More button on each day until GetHitRect first
            // reports none, first for the down buttons and then for the up buttons.
            if ((DisplayOptions & DisplayOptions.DisplayMoreUpDown) != 0)
            {

                foreach (IAppointment appointment in Appointments)
                {
                    hitTestInfo.DateTime = appointment.Start;
                    hitTestInfo.Item = appointment.Item;

                    DateTime min = hitTestInfo.DateTime;
                    while (min <= appointment.Finish)
                    {
                        hitTestInfo.DateTime = min;
                        hitTestInfo.HitTest = EventHitTest.MoreDown;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintMoreButtons(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
                        }
                        else
                        {
                            break;
                        }
                        min = min.AddDays(1);
                    }
                    min = appointment.Start;
                    while (min <= appointment.Finish)
                    {
                        hitTestInfo.DateTime = min;
                        hitTestInfo.HitTest = EventHitTest.MoreUp;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintMoreButtons(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
                        }
                        else
                        {
                            break;
                        }
                        min = min.AddDays(1);
                    }
                }
            }
        }

        /// <summary>
        /// Paints the apppointments.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        /// <param name="selected"></param>
        protected virtual void PaintAppointments(IViewPainter painter, IEventHitTestInfo hitTestInfo, bool selected)
        {
            // Paints one group, selected or not; PaintView calls this for the unselected group
            // first and the selected group second, so selected bars end up on top.
            foreach (IAppointment appointment in Appointments)
            {
                if (appointment.Selected == selected)
                {
                    hitTestInfo.DateTime = appointment.Start;
                    hitTestInfo.Item = appointment.Item;
                    hitTestInfo.HitTest = EventHitTest.Appointment;

                    if (GetHitRect(hitTestInfo))
                    {
                        if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                        {
                            PaintAppointment(painter, hitTestInfo);
                            OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                        }

                        // The item-kind marker reuses the bar's rectangle, since no GetHitRect
                        // call sits between the bar and the marker.
                        hitTestInfo.HitTest = EventHitTest.ItemKind;
                        if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                        {
                            PaintItemKind(painter, hitTestInfo, hitTestInfo.Item);
                            OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                        }

                        // GetHitRect decides whether each drag bar exists; it refuses temporary
                        // items and continuing sides.
                        hitTestInfo.HitTest = EventHitTest.LeftDragBar;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintDragBar(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
                        }

                        hitTestInfo.HitTest = EventHitTest.RightDragBar;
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

        /// <summary>
        /// Initializes the specified VViewPainter instance.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="hitTestInfo"></param>
        protected override void InitPainter(IViewPainter painter, IEventHitTestInfo hitTestInfo)
        {
            // The base sets a default style first; each case below then replaces or adjusts
            // painter.Style, and the style is initialised with the element's rectangle at the end.
            base.InitPainter(painter, hitTestInfo);

            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.WeekNumbers:
                    painter.Style = Style.WeekAreaStyle;
                    break;

                case EventHitTest.WeekNumber:
                    {
                        // Hover styling: the active style is used while the mouse is over the week
                        // label.
                        Point pos = PointToClient(Control.MousePosition);
                        painter.Style = PointInRect(hitTestInfo.Rectangle, pos) ?
                            Style.WeekNumberActiveStyle : Style.WeekNumberStyle;
                    }
                    break;

                case EventHitTest.WeekDay:
                case EventHitTest.WeekDays:
                    painter.Style = Style.WeekDaysStyle;
                    break;

                case EventHitTest.Day:
                    {
                        // Alternating month shading is chosen first; a selected date range
                        // replaces it with the selection style while focused or when selection is
                        // not hidden, copying the day's border when that border is active.
                        IItemStyle style = IsAnotherMonth(hitTestInfo.DateTime) ?
                            Style.AnotherMonthAreaStyle : Style.MonthAreaStyle;
                        painter.Style = style;

                        DateTime date = hitTestInfo.DateTime.Date;
                        DateTime min = DateTime.MinValue;
                        DateTime max = DateTime.MinValue;
                        Selection.GetSelectionRange(ref min, ref max);
                        if (min != DateTime.MinValue && max != DateTime.MinValue &&
                            (!Selection.HideSelection || (State & ControlViewState.Focused) != 0) &&
                            date >= min.Date && date <= max.Date)
                        {
                            if ((State & ControlViewState.Focused) != 0)
                            {
                                painter.Style = Selection.SelectionStyle.ActiveStyle;
                                if (style.BorderStyle.Active)
                                    painter.Style.BorderStyle.Assign(style.BorderStyle);
                            }
                            else if (!Selection.HideSelection)
                            {
                                painter.Style = Selection.SelectionStyle.InactiveStyle;
                                if (style.BorderStyle.Active)
                                    painter.Style.BorderStyle.Assign(style.BorderStyle);
                            }
                        }

                        // Today's cell takes the today border without its top side; under the
                        // Office2007 look that border is one pixel wider.
                        if (hitTestInfo.DateTime.Date == DateTime.Today)
                        {
                            painter.Style.BorderStyle.Assign(Style.TodayStyle.BorderStyle);
                            painter.Style.BorderStyle.BorderSide &= ~Border3DSide.Top;
                            if (Look == ControlViewLook.Office2007)
                                painter.Style.BorderStyle.BorderWidth += 1;
                        }
                    }
                    break;
                case EventHitTest.HeaderDate:
                    painter.Style = Style.DateStyle;
                    break;

                case EventHitTest.Date:
                    // Today's date line uses TodayStyle; other date lines show a hover state and
                    // drop their left border except in the first column.
                    if (hitTestInfo.DateTime.Date == DateTime.Today)
                    {
                        painter.Style = Style.TodayStyle;
                    }
                    else
                    {
                        Point pos = PointToClient(Control.MousePosition);
                        painter.Style = PointInRect(hitTestInfo.Rectangle, pos) ?
                            Style.HeaderActiveStyle : Style.HeaderStyle;

                        if (hitTestInfo.Column > 0)
                            painter.Style.BorderStyle.BorderSide &= ~Border3DSide.Left;
                    }
                    break;

                case EventHitTest.ItemKind:
                    if (hitTestInfo.Item != null)
                    {
                        // Only the listed kinds change the style; any other kind keeps the style
                        // already set.
                        switch (hitTestInfo.Item.Kind)
                        {
                            case ItemKind.Busy: painter.Style = Style.TimeBusyStyle; break;
                            case ItemKind.Absent: painter.Style = Style.TimeAbsentStyle; break;
                            case ItemKind.Tentative: painter.Style = Style.TimeTentativeStyle; break;
                            case ItemKind.Free: painter.Style = Style.TimeFreeStyle; break;
                            case ItemKind.Other: painter.Style = Style.TimeUnknownStyle; break;
                        }

                        // A selected item's marker takes the selection border but keeps its own
                        // border sides.
                        if (hitTestInfo.Selected)
                        {
                            Border3DSide side = painter.Style.BorderStyle.BorderSide;
                            if ((State & ControlViewState.Focused) != 0)
                                painter.Style.BorderStyle.Assign(Selection.SelectionStyle.ActiveStyle.BorderStyle);
                            else if (!Selection.HideSelection)
                                painter.Style.BorderStyle.Assign(Selection.SelectionStyle.InactiveStyle.BorderStyle);
                            painter.Style.BorderStyle.BorderSide = side;
                        }
                    }
                    break;

                case EventHitTest.Appointment:
                    // Temporary hint items get the hint style; otherwise items under a day use the
                    // time-item style and longer ones the appointment style, and any label
                    // replaces both.
                    if (hitTestInfo.Temporary)
                    {
                        painter.Style = Style.AppointmentHintItemStyle;
                    }
                    else
                    {
                        painter.Style = ((hitTestInfo.Item != null && hitTestInfo.Item.Duration.TotalSeconds < Consts.SecondsInDay)) ?
                            painter.Style = Style.TimeItemStyle : painter.Style = Style.AppointmentStyle;
                    }

                    if (hitTestInfo.Item != null && hitTestInfo.Item.Label != ItemLabel.None)
                    {
                        painter.Style = Style.GetLabelStyle(hitTestInfo.Item.Label);
                    }

                    if (hitTestInfo.Selected)
                    {
                        if ((State & ControlViewState.Focused) != 0)
                        {
                            painter.Style.BorderStyle.Assign(Selection.SelectionStyle.ActiveStyle.BorderStyle);
                        }
                        else if (!Selection.HideSelection)
                        {
                            painter.Style.BorderStyle.Assign(Selection.SelectionStyle.InactiveStyle.BorderStyle);
                        }
                    }
                    break;

                case EventHitTest.PrevAppointment:
                    // The previous arrow looks enabled (hover-sensitive) only when
                    // FindPrevAppointment finds something before the date; Selected records that
                    // state for the painting code, and rounded corners go on the side facing into
                    // the view.
                    if (FindPrevAppointment(hitTestInfo.DateTime) != null)
                    {
                        Point cursorPos = PointToClient(Control.MousePosition);
                        painter.Style = PointInRect(hitTestInfo.Rectangle, cursorPos) ?
                            Style.NextAppointmentActiveStyle : Style.NextAppointmentStyle;
                        hitTestInfo.Selected = true;
                    }
                    else
                    {
                        painter.Style = Style.NextAppointmentInactiveStyle;
                        hitTestInfo.Selected = false;
                    }
                    painter.Style.BorderStyle.BorderCorners = BorderCorner.TopRight | BorderCorner.BottomRight;
                    break;

                case EventHitTest.NextAppointment:
                    // Same rule as the previous arrow, with FindNextAppointment and corners on the
                    // left.
                    if (FindNextAppointment(hitTestInfo.DateTime) != null)
                    {
                        Point cursorPos = PointToClient(Control.MousePosition);
                        painter.Style = PointInRect(hitTestInfo.Rectangle, cursorPos) ?
                            Style.NextAppointmentActiveStyle : Style.NextAppointmentStyle;
                        hitTestInfo.Selected = true;
                    }
                    else
                    {
                        painter.Style = Style.NextAppointmentInactiveStyle;
                        hitTestInfo.Selected = false;
                    }
                    painter.Style.BorderStyle.BorderCorners = BorderCorner.TopLeft | BorderCorner.BottomLeft;
                    break;

                case EventHitTest.LeftDragBar:
                case EventHitTest.RightDragBar:
                    // Drag bars of a selected item use the drag style when focused or when
                    // selection is not hidden.
                    if (hitTestInfo.Selected)
                    {
                        if ((State & ControlViewState.Focused) != 0)
                            painter.Style = Selection.SelectionStyle.DragStyle;
                        else if (!Selection.HideSelection)
                            painter.Style = Selection.SelectionStyle.DragStyle;
                    }
                    break;

                case EventHitTest.MoreDown:
                case EventHitTest.MoreUp:
                    {
                        // More buttons switch to the active style while the mouse is over them.
                        Point pos = PointToClient(Control.MousePosition);
                        painter.Style = PointInRect(hitTestInfo.Rectangle, pos) ?
                            Style.MoreAreaActiveStyle : Style.MoreAreaStyle;
                    }
                    break;
            }
            painter.Style.Init(hitTestInfo.Rectangle);
        }

        /// <summary>
        /// Calculates standard day area.
        /// </summary>
        protected virtual int DayAreaWidth
        {
            // Grid width is the client width minus the week-number column.
            get { return ClientRectangle.Width - WeekNumberWidth; }
        }

        /// <summary>
        /// Calculates standard day area height.
        /// </summary>
        protected virtual int DayAreaHeight
        {
            // Grid height below the header strip; GetHitRect centres the arrows within it.
            get { return ClientRectangle.Height - HeaderHeight; }
        }


        /// <summary>
        /// Calculates title heigth.
        /// </summary>
        protected override int HeaderHeight
        {
            // Zero when headers are hidden, which collapses the weekday strip and moves the grid
            // to the top.
            get { return (DisplayOptions & DisplayOptions.DisplayHeaders) != 0 ? Font.Height + 8 : 0; }
        }

        /// <summary>
        /// Calculates standard left ruler space.
        /// </summary>
        protected virtual int WeekNumberWidth
        {
            // Zero when week numbers are hidden, so the grid starts at the left edge.
            get { return (DisplayOptions & DisplayOptions.DisplayWeekNumbers) != 0 ? Font.Height + 7 : 0; }
        }

        /// <summary>
        /// Gets the number of columns in the view.
        /// </summary>
        protected virtual int ColumnCount
        {
            // Seven columns; the cell layout in GetHitRect divides the grid width by this value.
            get { return Consts.DaysInWeek; }
        }

        /// <summary>
        /// Paints the view.
        /// </summary>
        /// <param name="painter"></param>
        /// <param name="rect"></param>
        public override void PaintView(IViewPainter painter, Rectangle rect)
        {
            // The view is painted back to front: the base background, weekday strip, week-number
            // column, each day's cell, date line and header date, unselected then selected bars,
            // More buttons, and finally the arrows. Each element goes through OnCustomDraw: a true
            // result from the Before stage skips both the default painting and the After stage.
            base.PaintView(painter, rect);

            IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
            hitTestInfo.HitTest = EventHitTest.View;
            hitTestInfo.Rectangle = ClientRectangle;

            int daysWidth = DayAreaWidth / ColumnCount;
            // Long weekday names are used only when a column is wider than the widest long name.
            bool longWeeks = daysWidth > MeasureWeekWidth(painter);
            DateTime minDate = StartDate;

            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
            {
                {
                    hitTestInfo.HitTest = EventHitTest.WeekDays;
                    if (GetHitRect(hitTestInfo))
                    {
                        if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                        {
                            PaintWeekDays(painter, hitTestInfo);
                            OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                        }

                        for (int i = 0; i < Consts.DaysInWeek; i++)
                        {
                            hitTestInfo.DateTime = minDate.AddDays(i);
                            hitTestInfo.HitTest = EventHitTest.WeekDay;
                            if (GetHitRect(hitTestInfo))
                            {
                                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                {
                                    PaintWeekDay(painter, longWeeks, hitTestInfo);
                                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                }
                            }
                        }
                    }

                    if ((DisplayOptions & DisplayOptions.DisplayWeekNumbers) != 0)
                    {
                        hitTestInfo.HitTest = EventHitTest.WeekNumbers;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintWeekNumbers(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }

                            for (int i = 0; i < WeeksInView; i++)
                            {
                                // Item is cleared so per-date kinds do not pick up an item left
                                // from a previous element.
                                hitTestInfo.Item = null;
                                hitTestInfo.DateTime = minDate.AddDays(i * Consts.DaysInWeek);
                                hitTestInfo.HitTest = EventHitTest.WeekNumber;
                                if (GetHitRect(hitTestInfo))
                                {
                                    if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                    {
                                        PaintWeekNumber(painter, hitTestInfo);
                                        OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                    }
                                }
                            }
                        }
                    }
                }

                hitTestInfo.HitTest = EventHitTest.Days;
                if (GetHitRect(hitTestInfo))
                {
                    // Walks every visible date in order; the same hitTestInfo is reused, with the
                    // kind reset before each GetHitRect call.
                    for (int i = 0; i < WeeksInView * Consts.DaysInWeek; i++)
                    {
                        hitTestInfo.Item = null;
                        hitTestInfo.DateTime = minDate.AddDays(i);
                        hitTestInfo.HitTest = EventHitTest.Day;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintDay(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
                        }

                        hitTestInfo.HitTest = EventHitTest.Date;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintDate(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
                        }

                        hitTestInfo.HitTest = EventHitTest.HeaderDate;
                        if (GetHitRect(hitTestInfo))
                        {
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintHeaderDate(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
                        }
                    }

                    // Bars are painted after all cells so that cell backgrounds and date lines
                    // never cover them.
                    PaintAppointments(painter, hitTestInfo, false);
                    PaintAppointments(painter, hitTestInfo, true);
                    PaintWeekLevels(painter, hitTestInfo);
                }

                hitTestInfo.HitTest = EventHitTest.PrevAppointment;
                hitTestInfo.DateTime = StartDate;
                if (GetHitRect(hitTestInfo))
                {
                    if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                    {
                        PaintPrevAppointment(painter, hitTestInfo);
                        OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                    }
                }

                hitTestInfo.HitTest = EventHitTest.NextAppointment;
                hitTestInfo.DateTime = StartDate;
                if (GetHitRect(hitTestInfo))
                {
                    if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                    {
                        PaintNextAppointment(painter, hitTestInfo);
                        OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                    }
                }

                // Cleared so the final After stage reports the whole view rather than the last
                // arrow.
                hitTestInfo.Init();
                hitTestInfo.HitTest = EventHitTest.View;
                hitTestInfo.Rectangle = ClientRectangle;
                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
            }
        }

        /// <summary>
        /// For items other than the edit hint, a finish that was set is moved one day later;
        /// DateTime.MinValue is passed back unchanged.
        /// </summary>
        protected override void GetEditDateRange(bool isHintItem, ref DateTime start, ref DateTime finish)
        {
            base.GetEditDateRange(isHintItem, ref start, ref finish);
            if (!isHintItem && finish != DateTime.MinValue)
                finish = finish.AddDays(1);
        }

        /// <summary>
        /// Starts editing for the hint item.
        /// </summary>
        /// <param name="isTime"></param>
        public override void StartEdit(bool isTime)
        {
            // After the base starts editing, the editor gets the font of the time-item or
            // appointment style; when that style has no font, one is built from the control's font
            // family with the style's size and style overriding wherever they are non-zero.
            base.StartEdit(isTime);

            if (ItemEditor != null)
            {
                IFontItemStyle fontStyle = isTime ? Style.TimeItemStyle.FontStyle :
                    Style.AppointmentStyle.FontStyle;
                ItemEditor.Font = fontStyle.Font != null ? fontStyle.Font :
                    new Font(Font.FontFamily,
                    fontStyle.FontSize != 0 ? fontStyle.FontSize : Font.Size,
                    fontStyle.FontStyle != 0 ? fontStyle.FontStyle : Font.Style);
            }
        }

        /// <summary>
        /// On a day cell the edit hint is offered only when that cell has no More-down button; note
        /// that hitTestInfo.HitTest is rewritten to MoreDown by this check.
        /// </summary>
        protected override bool ShouldShowEditHint(IEventHitTestInfo hitTestInfo)
        {
            bool result = base.ShouldShowEditHint(hitTestInfo);
            if (!result && CanShowEditHint())
            {
                switch (hitTestInfo.HitTest)
                {
                    case EventHitTest.Day:
                        hitTestInfo.HitTest = EventHitTest.MoreDown;
                        return !GetHitRect(hitTestInfo);
                }
                return false;
            }
            return result;
        }

        /// <summary>
        /// Invalidates the specified interval of view.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <param name="item"></param>
        /// <param name="hitTest"></param>
        /// <param name="step"></param>
        protected void Invalidate(DateTime start, DateTime finish, TimeSpan step, IEventItem item, EventHitTest hitTest)
        {
            // Nothing to invalidate before the window handle exists.
            if (!IsHandleCreated) return;
            // With exactly one of the two dates unset the whole control is invalidated; when both
            // are unset they are equal and the loop below runs once.
            if ((start == DateTime.MinValue || finish == DateTime.MinValue) && start != finish)
            {
                base.Invalidate();
            }
            else
            {
                IEventHitTestInfo hitInfo = new EventHitTestInfo();
                // The loop includes finish: it runs while start < finish + step. Example: start
                // equal to finish with a one-day step gives one pass.
                while (start < finish.Add(step))
                {
                    hitInfo.DateTime = start;
                    hitInfo.HitTest = hitTest;
                    hitInfo.Item = item;
                    bool isDrag = (hitTest == EventHitTest.LeftDragBar ||
                        hitTest == EventHitTest.RightDragBar);
                    hitInfo.Selected = isDrag;
                    // Drag-bar areas are invalidated even when GetHitRect declines them, using
                    // whatever rectangle hitInfo already holds, so a bar that just disappeared is
                    // still repainted.
                    if (GetHitRect(hitInfo) || isDrag)
                        base.Invalidate(hitInfo.Rectangle, false);
                    start += step;
                }
            }
        }

        /// <summary>
        /// Invalidates the specified appointment.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        protected virtual void InvalidateItem(IEventItem item, DateTime start, DateTime finish)
        {
            // Repaints the bar at its start date and the drag bars at both ends, each over a
            // single step.
            TimeSpan day = TimeSpan.FromDays(1);
            Invalidate(start, start, TimeSpan.FromDays(1), item, EventHitTest.Appointment);
            Invalidate(start, start, day, item, EventHitTest.LeftDragBar);
            Invalidate(finish, finish, day, item, EventHitTest.RightDragBar);
        }

        /// <summary>
        /// Adds the item to the view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="item"></param>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <param name="index"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        protected override bool DoAddItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level)
        {
            // A reversed item has its start and finish swapped on the item itself before it is
            // stored.
            if (item.Finish < item.Start)
            {
                DateTime d = item.Start;
                item.Start = item.Finish;
                item.Finish = d;
            }

            IAppointment appointment = null;
            // index comes from Appointments.Find in DoWithItem; an existing segment is reused only
            // if the entry at that index belongs to this item, otherwise a new one is inserted
            // there.
            if (index < Appointments.Count)
            {
                appointment = Appointments[index];
                if (appointment.Item != item) appointment = null;
            }

            bool result = (appointment == null);
            if (result)
            {
                appointment = new Appointment();
                Appointments.Insert(index, appointment);
                appointment.Start = start;
                appointment.Finish = finish;
                appointment.Item = item;
            }

            bool temporary = IsEditHintItem(item);
            // A segment is selected only while the SelectItem state is on and the item is the
            // selection's item; temporary hint items are never selected.
            bool selected = ((State & ControlViewState.SelectItem) != 0) && item == Selection.SelectedItem && !temporary;
            if (appointment.Selected != selected)
            {
                result = true;
                appointment.Selected = selected;
            }

            if (appointment != null)
            {
                appointment.Temporary = temporary;
                // Only the bottom-pinned level is set here; other levels are left for
                // Appointments.SortLevels.
                if (level == Int32.MaxValue)
                    appointment.Level = level;
            }

            // True when a segment was created or its selection changed, which DoWithItem uses to
            // decide on invalidation.
            return result;
        }

        /// <summary>
        /// Executes the passed procedure for each item.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="proc"></param>
        /// <param name="level"></param>
        /// <param name="invalidate"></param>
        /// <returns></returns>
        protected override bool DoWithItem(IEventItem item, AppointmentProc proc, int level, bool invalidate)
        {
            // The base result is kept and combined with what the procedure reports for the
            // segments handled here.
            bool result = base.DoWithItem(item, proc, level, invalidate);

            if (item == null)
            {
                // A null item applies the procedure to every existing segment with its stored
                // range and index.
                for (int i = 0; i < Appointments.Count; i++)
                {
                    IAppointment appointment = Appointments[i];
                    if (proc(this, appointment.Item, appointment.Start,
                        appointment.Finish, i, level))
                    {
                        if (invalidate)
                            InvalidateItem(appointment.Item,
                                appointment.Item.Start,
                                appointment.Item.Finish);
                        result = true;
                    }
                }
            }
            else
            {
                // Otherwise the item is cut into per-week segments clipped to the visible range,
                // and the procedure runs once per segment.
                DateTime min = DateTime.MinValue;
                DateTime max = DateTime.MinValue;

                DateTime minItem = StartDate;
                DateTime maxItem = FinishDate;

                DateTime start = item.Start.Date;
                DateTime finish = DateTimeUtils.Ceil(item.Finish.AddDays(-1));

                if (start < minItem) start = minItem;
                if (finish > maxItem) finish = maxItem;

                int index;
                while (start <= finish)
                {
                    // Items shorter than a day are handled one date per pass; longer items take
                    // the whole week around start, clipped to the item and the view.
                    if ((item.Finish - item.Start).Days < 1)
                    {
                        min = start;
                        max = start;
                    }
                    else
                    {
                        GetDateRange(start, ref min, ref max);
                    }

                    if (min < start) min = start;
                    if (max > finish) max = finish;

                    index = 0;
                    // The index of an existing segment starting on this date is looked up so
                    // DoAddItem can reuse it and DoRemoveItem can remove it; if none matches,
                    // index is whatever Find leaves there.
                    Appointments.Find(start.Date, item, ref index);
                    if (proc(this, item, min, max, index, level))
                    {
                        if (invalidate)
                            InvalidateItem(item, item.Start, item.Finish);
                        result = true;
                    }
                    // The next segment starts the day after this one ends. Example: a ten-day item
                    // starting on a Thursday, with weeks starting Monday, gives Thursday to Sunday
                    // and then Monday to Saturday, provided the derived last day is that Saturday.
                    start = max.Date.AddDays(1);
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the view's appointments.
        /// </summary>
        /// <param name="update"></param>
        protected override void UpdateAppointments(bool update)
        {
            // Nothing happens while an update batch is open.
            if (UpdateCount > 0)
                return;

            base.UpdateAppointments(update);

            if (update)
            {
                // The list is cleared and refilled from the server for StartDate up to the day
                // after the last row; the SelectionHasItem state flag is cleared along with it.
                Appointments.Clear();
                State &= ~ControlViewState.SelectionHasItem;

                IEventItemList items = new EventItemList();
                DateTime start = StartDate;
                DateTime finish = start.AddDays(WeeksInView * Consts.DaysInWeek);
                Server.Items.GetItems(start, finish, items, true);
                foreach (IEventItem item in items)
                {
                    // Items shorter than a day are added only when DisplayTimeAppointments is set,
                    // and every item must also pass CanShowItem.
                    if ((DisplayOptions & DisplayOptions.DisplayTimeAppointments) != 0 ||
                        item.Duration.TotalDays >= 1)
                    {
                        if (CanShowItem(item))
                            DoWithItem(item, new AppointmentProc(DoAddItem), 0, false);
                    }
                }
            }
            // Levels are sorted and row offsets refreshed even when update is false.
            Appointments.SortLevels();
            UpdateTopLevels();
        }

        /// <summary>
        /// Updates the highest appointments levels.
        /// </summary>
        protected virtual void UpdateTopLevels()
        {
            // Walks segments in list order tracking the current week row and the highest level
            // seen in it; on moving to a later row, the previous row's offset is reset to zero
            // when it is at or above that level, and rows with no segments in between are zeroed.
            // Example: offset 3 in a row whose highest recorded level is 2 is reset to 0.
            int currentWeek = 0;
            int maxLevel = 0;

            foreach (IAppointment appointment in this.Appointments)
            {
                int weekIndex = (int)(appointment.Start.Date - StartDate).TotalDays / Consts.DaysInWeek;

                if (weekIndex > currentWeek)
                {
                    if (weekLevels[currentWeek] >= maxLevel)
                        weekLevels[currentWeek] = 0;
                    for (int i = currentWeek + 1; i < weekIndex; i++)
                        weekLevels[i] = 0;
                    currentWeek = weekIndex;
                    maxLevel = 0;
                }
                else if (maxLevel < appointment.Level)
                {
                    maxLevel = appointment.Level;
                }
            }
        }

        /// <summary>
        /// Removes the appointment item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="item"></param>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <param name="index"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        protected override bool DoRemoveItem(object sender, IEventItem item,
            DateTime start, DateTime finish, int index, int level)
        {
            // Removes the entry only when the index is in range and still belongs to the item.
            bool result = index < Appointments.Count && Appointments[index].Item == item;
            if (result) Appointments.RemoveAt(index);
            return result;
        }

        /// <summary>
        /// Overrides the delete any selected item action.
        /// </summary>
        /// <returns></returns>
        public override bool ProcessDel()
        {
            if (!ReadOnly)
            {
                // Selected deletable segments are collected first and deleted afterwards, so
                // Appointments is not changed while it is being enumerated.
                IList<IAppointment> selected = new List<IAppointment>();
                foreach (IAppointment appointment in Appointments)
                {
                    if (appointment.Selected && CanDeleteItem(appointment.Item))
                        selected.Add(appointment);
                }
                DeleteAppointments(selected);
                // True whenever the view is editable, even if nothing was deleted.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overrides the handling hit test objects method.
        /// </summary>
        /// <param name="hitTestInfo"></param>
        /// <returns></returns>
        protected override bool OnNavigateClick(IEventHitTestInfo hitTestInfo)
        {
            if (base.OnNavigateClick(hitTestInfo)) return true;
            if ((DisplayOptions & DisplayOptions.DisplayMoreUpDown) != 0)
            {
                // More buttons scroll their row by one level: up stops at offset zero, down adds
                // one, and both repaint.
                int weekLevel = weekLevels[hitTestInfo.Row];
                switch (hitTestInfo.HitTest)
                {
                    case EventHitTest.MoreUp:
                        if (weekLevel > 0)
                        {
                            weekLevels[hitTestInfo.Row] = weekLevel - 1;
                            Invalidate();
                        }
                        return true;
                    case EventHitTest.MoreDown:
                        weekLevels[hitTestInfo.Row] = weekLevel + 1;
                        Invalidate();
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Overrides the SetSelectedItem method.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="selected"></param>
        protected override void SetSelectedItem(IEventItem item, bool selected)
        {
            // Item selection and date selection are kept apart: the old date range is repainted
            // and cleared before the item's segments are marked through DoSelectItem.
            base.SetSelectedItem(item, selected);

            DateTime min = DateTime.MinValue;
            DateTime max = DateTime.MinValue;
            Selection.GetSelectionRange(ref min, ref max);
            Invalidate(min, max);
            Selection.SetSelectionRange(DateTime.MinValue, DateTime.MinValue);

            DoWithItem(item, new AppointmentProc(DoSelectItem), 0, false);
        }

        /// <summary>
        /// Selects the specified item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="item"></param>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <param name="index"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        protected override bool DoSelectItem(object sender, IEventItem item,
            DateTime start, DateTime finish, int index, int level)
        {

            bool result = false;
            // Selection state comes from the SelectItem flag, not from the item passed in; with a
            // null item DoWithItem applies this to every segment.
            bool selected = ((State & ControlViewState.SelectItem) != 0);
            if (index >= 0 && index < Appointments.Count)
            {
                IAppointment appointment = Appointments[index];
                if (appointment.Selected != selected)
                {
                    result = true;
                    appointment.Selected = selected;
                    TimeSpan day = TimeSpan.FromDays(1);
                    // Repaints every day the segment spans plus its drag bars at both ends.
                    Invalidate(appointment.Start.Date, appointment.Finish.Date,
                        TimeSpan.FromDays(1), item, EventHitTest.Appointment);
                    Invalidate(start, start, day, item, EventHitTest.LeftDragBar);
                    Invalidate(finish, finish, day, item, EventHitTest.RightDragBar);
                }
            }
            return result;
        }

        /// <summary>
        /// Overrides the OnSelect method.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        protected override void OnSelect(DateTime start, DateTime finish)
        {
            // Any selection with a set bound repaints the whole view.
            if (start != DateTime.MinValue || finish != DateTime.MinValue)
                Invalidate();
            base.OnSelect(start, finish);
        }

        protected override void MoveSelection(IEventHitTestInfo hitTestInfo)
        {
            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.Date:
                case EventHitTest.Appointment:
                case EventHitTest.TimeAppointment:
                case EventHitTest.LeftDragBar:
                case EventHitTest.RightDragBar:
                case EventHitTest.Day:
                case EventHitTest.TimeRuler:
                    // Dragging over a cell, bar or drag bar extends the date selection from its
                    // fixed start to the date under the pointer; header dates and arrows leave it
                    // unchanged.
                    Selection.SelectDates(Selection.SelectionStart, hitTestInfo.DateTime);
                    break;
                case EventHitTest.HeaderDate:
                    break;
                case EventHitTest.NextAppointment:
                    break;
                case EventHitTest.PrevAppointment:
                    break;
            }

            base.MoveSelection(hitTestInfo);
        }

        /// <summary>
        /// Selects the object by mouse position.
        /// </summary>
        /// <param name="hitTestInfo"></param>
        /// <param name="e"></param>
        protected override void SelectByMouse(IEventHitTestInfo hitTestInfo, MouseEventArgs e)
        {
            // The start is read before the base call, which may change the selection, so a
            // shift-click extends from the previous start.
            DateTime start = Selection.SelectionStart;
            base.SelectByMouse(hitTestInfo, e);
            if (e.Button != MouseButtons.Left) return;
            bool shift = ((ModifierKeys & Keys.Shift) != 0);

            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.Date:
                case EventHitTest.Day:
                    Selection.Start();
                    if (shift)
                        Selection.SelectDates(start, hitTestInfo.DateTime);
                    else
                        Selection.SelectDates(hitTestInfo.DateTime, hitTestInfo.DateTime);

                    // A double-click adds an item when allowed and closes the selection; a single
                    // click enters Selecting state until OnMouseUp finishes it.
                    if (e.Clicks == 2)
                    {
                        if (CanAddItem()) OnAddItem(true, false);
                        Selection.Finish();
                    }
                    else
                    {
                        State |= ControlViewState.Selecting;
                    }
                    break;
            }
        }

        /// <summary>
        /// Overrides the OnMouseUp method.
        /// </summary>
        /// <param name="e"></param>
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
        /// Gets the scroll info.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="pagesize"></param>
        /// <param name="pos"></param>
        /// <param name="vert"></param>
        /// <returns></returns>
        protected override bool GetScrollInfo(ref int size, ref int pagesize, ref int pos, bool vert)
        {
            if (!vert) return false;
            // The vertical bar maps a two-year window, one year each side of now, onto 104 units,
            // with a page of weeksInView. Example: StartDate at now minus one year gives position
            // 0, at now about 52.
            size = 4 * 26;
            pagesize = weeksInView;

            DateTime start = StartDate.Date;
            DateTime min = DateTime.Now.AddYears(-1).Date;
            if (min < DateTime.MinValue) min = DateTime.MinValue;
            DateTime max = DateTime.Now.AddYears(+1).Date;
            if (max > DateTime.MaxValue) max = DateTime.MaxValue;

            pos = (int)(size * start.Subtract(min).Ticks / max.Subtract(min).Ticks);

            return true;
        }

        /// <summary>
        /// Scrolls to the specified position.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="pos"></param>
        /// <param name="vert"></param>
        protected override void DoScroll(ScrollEventType code, int pos, bool vert)
        {
            if (!vert) return;
            int delta;
            switch (code)
            {
                // First and Last move the start roughly 364 days before or after the current date.
                case ScrollEventType.First: ShiftDays(delta = DateTime.Now.Subtract(StartDate).Days - 364); break;
                case ScrollEventType.Last: ShiftDays(delta = DateTime.Now.Subtract(StartDate).Days + 364); break;
                // Arrow clicks move one week and page clicks move one full view of WeeksInView
                // weeks.
                case ScrollEventType.SmallIncrement: ShiftDays(Consts.DaysInWeek); break;
                case ScrollEventType.SmallDecrement: ShiftDays(-Consts.DaysInWeek); break;
                case ScrollEventType.LargeIncrement: ShiftDays(WeeksInView * Consts.DaysInWeek); break;
                case ScrollEventType.LargeDecrement: ShiftDays(-WeeksInView * Consts.DaysInWeek); break;
                case ScrollEventType.ThumbPosition:
                    {
                        int size = 4 * 26;
                        DateTime min = DateTime.Now.AddYears(-1).Date;
                        DateTime max = DateTime.Now.AddYears(+1).Date;
                        // The thumb position is mapped back into the two-year window. Example:
                        // position 52 of 104 gives half the window's days, which lands near the
                        // current date.
                        delta = max.Subtract(min).Days * pos / size;
                        StartDate = min.AddDays(delta);
                    }
                    break;
                case ScrollEventType.ThumbTrack:
                    // While the thumb is dragged the view follows only when SmoothScroll is on;
                    // otherwise it moves on release via ThumbPosition.
                    if (SmoothScroll)
                    {
                        int size = 4 * 26;
                        DateTime min = DateTime.Now.AddYears(-1).Date;
                        DateTime max = DateTime.Now.AddYears(+1).Date;
                        delta = max.Subtract(min).Days * pos / size;
                        StartDate = min.AddDays(delta);
                    }
                    break;
            }
        }

        /// <summary>
        /// Overrides the OnMouseWheel method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // WinForms reports 120 per wheel notch; any movement of at least one notch scrolls
            // exactly one week, toward later weeks when the wheel turns down, and smaller deltas
            // do nothing.
            int i = -e.Delta / 120;
            if (i > 0) StartDate = StartDate.AddDays(Consts.DaysInWeek);
            else if (i < 0) StartDate = StartDate.AddDays(-Consts.DaysInWeek);
        }

        /// <summary>
        /// Shifts the view to the preceding week.
        /// </summary>
        protected virtual void ShiftTop()
        {
            // StartDate is snapped to a week start on read, so one week back always moves exactly
            // one row.
            StartDate = StartDate.AddDays(-Consts.DaysInWeek);
        }

        /// <summary>
        /// Shifts the view to the following week.
        /// </summary>
        protected virtual void ShiftBottom()
        {
            StartDate = StartDate.AddDays(Consts.DaysInWeek);
        }

        /// <summary>
        /// Shifts the view by the specified days count.
        /// </summary>
        /// <param name="days"></param>
        protected virtual void ShiftDays(int days)
        {
            // Used by scrolling and paging; the result is still snapped to a week start by the
            // StartDate getter.
            StartDate = StartDate.AddDays(days);
        }

        /// <summary>
        /// Overrides the MovePageUp method.
        /// </summary>
        /// <returns></returns>
        public override bool MovePageUp()
        {
            // With a selection present, the view moves back one page and the selection becomes the
            // single date one page before the old selection finish.
            bool result = CheckSelected();
            if (result)
            {
                int delta = -WeeksInView * Consts.DaysInWeek;
                DateTime start = Selection.SelectionFinish.AddDays(delta);
                SetSelectedItem(null, false);
                ShiftDays(delta);
                Selection.SelectDates(start, start);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MovePageDown method.
        /// </summary>
        /// <returns></returns>
        public override bool MovePageDown()
        {
            // Mirrors MovePageUp one page forward.
            bool result = CheckSelected();
            if (result)
            {
                int delta = WeeksInView * Consts.DaysInWeek;
                DateTime start = Selection.SelectionFinish.AddDays(delta);
                SetSelectedItem(null, false);
                ShiftDays(delta);
                Selection.SelectDates(start, start);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MoveLeft method.
        /// </summary>
        /// <returns></returns>
        public override bool MoveLeft()
        {
            bool result = CheckSelected();
            if (result)
            {
                int days = -1;
                DateTime start = Selection.SelectionStart.AddDays(days);
                DateTime finish = Selection.SelectionFinish.AddDays(days);
                SetSelectedItem(null, false);
                // Moves the selection one day earlier and scrolls up a week if it would leave the
                // first row.
                if (DateTimeUtils.MinDate(start, finish) < StartDate) ShiftTop();
                Selection.SelectDates(start, finish);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MoveRight method.
        /// </summary>
        /// <returns></returns>
        public override bool MoveRight()
        {
            bool result = CheckSelected();
            if (result)
            {
                int days = 1;
                DateTime start = Selection.SelectionStart.AddDays(days);
                DateTime finish = Selection.SelectionFinish.AddDays(days);
                SetSelectedItem(null, false);
                // Scrolls down a week when the moved selection reaches the first day past the last
                // row, which for six weeks is StartDate plus 42 days.
                if (DateTimeUtils.MaxDate(start, finish) >= StartDate.AddDays(Consts.DaysInWeek * WeeksInView)) ShiftBottom();
                Selection.SelectDates(start, finish);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MoveUp method.
        /// </summary>
        /// <returns></returns>
        public override bool MoveUp()
        {
            bool result = CheckSelected();
            if (result)
            {
                int days = -Consts.DaysInWeek;
                DateTime start = Selection.SelectionStart.AddDays(days);
                DateTime finish = Selection.SelectionFinish.AddDays(days);
                SetSelectedItem(null, false);
                // Moves the selection up one row, scrolling a week when it would leave the top.
                if (DateTimeUtils.MinDate(start, finish) < StartDate) ShiftTop();
                Selection.SelectDates(start, finish);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MoveDown method.
        /// </summary>
        /// <returns></returns>
        public override bool MoveDown()
        {
            bool result = CheckSelected();
            if (result)
            {
                int days = Consts.DaysInWeek;
                DateTime start = Selection.SelectionStart.AddDays(days);
                DateTime finish = Selection.SelectionFinish.AddDays(days);
                SetSelectedItem(null, false);
                // Moves the selection down one row, scrolling a week when it would pass the last
                // row.
                if (DateTimeUtils.MaxDate(start, finish) >= StartDate.AddDays(Consts.DaysInWeek * WeeksInView)) ShiftBottom();
                Selection.SelectDates(start, finish);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MoveHome method.
        /// </summary>
        /// <returns></returns>
        public override bool MoveHome()
        {
            bool result = !Selection.IsEmpty;
            if (result)
            {
                // Moves the selection so it starts on the first day of its week, shifting the
                // finish by the same amount. Example: Wednesday to Friday with weeks starting
                // Monday becomes Monday to Wednesday.
                DateTime start = DateTimeUtils.GetWeekStart(Selection.SelectionStart, FirstWeekDay);
                int delta = Selection.SelectionStart.Subtract(start).Days;
                DateTime finish = Selection.SelectionFinish.AddDays(-delta);
                SetSelectedItem(null, false);
                Selection.SelectDates(start, finish);
            }
            return result;
        }

        /// <summary>
        /// Overrides the MoveEnd method.
        /// </summary>
        /// <returns></returns>
        public override bool MoveEnd()
        {
            bool result = !Selection.IsEmpty;
            if (result)
            {
                // Moves the selection start to the last day of its week and shifts the finish by
                // the same number of days. Example: Wednesday to Friday becomes Sunday to the
                // Tuesday after it.
                DateTime start = DateTimeUtils.GetWeekStart(Selection.SelectionStart,
                    FirstWeekDay).AddDays(6);
                int delta = Selection.SelectionStart.Subtract(start).Days;
                DateTime finish = Selection.SelectionFinish.AddDays(-delta);
                SetSelectedItem(null, false);
                Selection.SelectDates(start, finish);
            }
            return result;
        }

        /// <summary>
        /// Overrides the ShiftLeft method.
        /// </summary>
        /// <returns></returns>
        public override bool ShiftLeft()
        {
            // Moves a month back; the StartDate getter then snaps the result to the start of its
            // week.
            StartDate = StartDate.AddMonths(-1);
            return true;
        }

        /// <summary>
        /// Overrides the ShiftRight method.
        /// </summary>
        /// <returns></returns>
        public override bool ShiftRight()
        {
            // Moves a month forward, snapped to a week start in the same way.
            StartDate = StartDate.AddMonths(1);
            return true;
        }

        /// <summary>
        /// Overrides the GetDragSelection method.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="selection"></param>
        /// <returns></returns>
        protected override bool GetDragSelection(IDataObject data, ref IEventSelection selection)
        {
            // Only drag data carrying a MonthSelection is accepted; anything else yields a null
            // selection and false.
            selection = data.GetDataPresent(typeof(MonthSelection)) ? data.GetData(typeof(MonthSelection)) as IEventSelection : null;
            return selection != null;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
