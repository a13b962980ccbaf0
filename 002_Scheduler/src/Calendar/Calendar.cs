/*
 * Draws one or more month grids in a Windows Forms control, lays them out to fill the client area,
 * and turns mouse presses and drags into date-range selections. Font and option metrics set
 * MonthWidth and MonthHeight. OnSizeChanged uses those sizes to decide how many months fit across
 * and down. GetHitRect maps a part kind plus month, row and date to a rectangle, and GetHitTest
 * runs the reverse path from a point to a part; PaintView and the mouse handlers both depend on
 * these two methods. Selection is bracketed by StartSelection and FinishSelection, and the
 * Selecting state flag tells mouse moves whether a drag is in progress.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Calendar.Styles;

namespace VelneNo.Scheduler.Calendar
{
	/// <summary>
	/// Represents a calendar that a user can use to display the months within the current month range, view and select dates from month to month.
	/// </summary>
	[ToolboxBitmap(typeof(Scheduler), "Images.Calendar.bmp"), ToolboxItem(true)]
	public class Calendar : DateView, ICalendar
	{
		#region State fields
		/// <summary>
		/// Set once an extended-selection drag crosses into another week; from then on
		/// MoveSelection snaps to whole weeks until StartSelection or FinishSelection clears it.
		/// </summary>
		private bool		extendedMode;
		/// <summary>
		/// Number of week rows drawn per month; the WeeksInView setter replaces non-positive
		/// values, so the field stays positive.
		/// </summary>
		private int			weeksInView = CalendarConsts.WeeksInView;
		private WeekDay		firstDayOfWeek = Consts.DefaultFirstDayOfWeek;
		private CalendarOptions options = CalendarConsts.DefaultCalendarOptions;
		/// <summary>
		/// Anchor of an extended-selection drag; DateTime.MinValue means no anchor has been
		/// captured yet, and the first MoveSelection of a drag fills it from the current selection.
		/// </summary>
		private DateTime	selectionStart = DateTime.MinValue;
		/// <summary>
		/// Months per column and per row of the grid; RecalculateCalendarDimensions keeps both at
		/// least 1, so PaintView always draws at least one month.
		/// </summary>
		private int			rowCount = 1;
		private int			colCount = 1;
        #endregion

        /// <summary>
        /// Initializes new <B>Calendar</B> object.
        /// </summary>
        public Calendar() : base()
		{
			// Clearing ControlStyles.Selectable keeps the control from being treated as a
			// selectable, focus-taking control.
			this.SetStyle(ControlStyles.Selectable, false);
		}
        /// <summary>
        /// Options is reset before the size is computed because MonthWidth and MonthHeight depend
        /// on the week-number and header flags as well as on the font picked for the Look. Looks
        /// other than the two listed keep the inherited font. The control then starts exactly one
        /// month in size.
        /// </summary>
        internal protected override void InitializeComponent()
        {
            
            base.InitializeComponent();
            options = CalendarConsts.DefaultCalendarOptions;

            switch (Look)
            {
                case ControlViewLook.Office2007:
                    this.Font = new Font(CalendarStyles2007Consts.DefaultFontName, (float)CalendarStyles2007Consts.DefaultFontSize);
                    break;
                case ControlViewLook.Office2010:
                    this.Font = new Font(CalendarStyles2010Consts.DefaultFontName, (float)CalendarStyles2010Consts.DefaultFontSize);
                    break;
            }
            this.Size = new Size(this.MonthWidth, this.MonthHeight);
        }

        /// <summary>
        /// Overridden. 
        /// </summary>
        protected override void OnLookChanged()
        {
            // Every sub-style receives the new Look before Style.Reset runs, so the reset sees one
            // consistent look across all of them.
            base.OnLookChanged();
            this.Style.AnotherMonthAreaStyle.Look = Look;
            this.Style.ArrowStyle.Look = Look;
            this.Style.DateStyle.Look = Look;
            this.Style.HeaderStyle.Look = Look;
            this.Style.MonthAreaStyle.Look = Look;
            this.Style.SelectedStyle.Look = Look;
            this.Style.TodayStyle.Look = Look;
            this.Style.WeekAreaStyle.Look = Look;
            this.Style.WeekDaysStyle.Look = Look;
            this.Style.WeekNumberStyle.Look = Look;
            this.Style.Reset();
        }
        /// <summary>
        /// Overriden. 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Overriden.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Grid dimensions are recomputed before Invalidate so the repaint uses the new row and
            // column counts.
            base.OnSizeChanged(e);
            this.RecalculateCalendarDimensions();
            this.Invalidate();
        }
        /// <summary>
        /// Recalculates number of calendars in rows and columns.
        /// </summary>
        private void RecalculateCalendarDimensions()
        {
            // Each column but the last needs MonthWidth plus one gap, so one gap is added to the
            // width to let the last column fit without one; e.g. a width of 500, month width 160
            // and gap 10 give 510 / 170 = 3 columns. Rows have no gap term.
            colCount = Math.Max(1, (this.ClientRectangle.Width + CalendarConsts.DefaultCalendarOffset) / (this.MonthWidth + CalendarConsts.DefaultCalendarOffset));
            rowCount = Math.Max(1, this.ClientRectangle.Height / this.MonthHeight);
        }


        #region Style

        /// <summary>
        /// Creates instance of cell style.
        /// </summary>
        /// <returns>Instance of cell style.</returns>
        protected override IControlViewStyle CreateStyle()
        {
            return new CalendarStyle();
        }

        #endregion
        #region View properties

		/// <summary>
		/// Occurs when the value of <see cref="FirstDayOfWeek"/> property changed.
		/// </summary>
		protected virtual void OnFirstDayOfWeekChanged()
		{
            // Only a repaint is needed, because layout and painting read the week start, week
            // count and options afresh on every paint.
            this.Invalidate();
		}
		/// <summary>
		/// Occurs when the value of <see cref="WeeksInView"/> property changed.
		/// </summary>
		protected virtual void OnWeeksInViewChanged()
		{
            this.Invalidate();
        }
        /// <summary>
        /// Occurs when the value of <see cref="Options"/> property changed.
        /// </summary>
        protected virtual void OnOptionsChanged()
        {
            this.Invalidate();
        }

		// Gets actual week start.
		protected virtual WeekDay FirstWeekDay
		{
			get
			{
				// WeekDay.None stands for "not set" and is mapped to the default start of week, so
				// layout and hit testing always get a concrete day.
				WeekDay firstDay = firstDayOfWeek;
				if(firstDay == WeekDay.None)
					firstDay = Consts.DefaultStartOfWeek;
				return firstDay;
			}
		}

		/// <summary>
		/// Reset first day of the week value.
		/// </summary>
		public void ResetFirstDayOfWeek()
		{
			// Assigns through the property so OnFirstDayOfWeekChanged still fires when the value
			// actually differs.
			this.FirstDayOfWeek = Consts.DefaultFirstDayOfWeek;
		}
		/// <summary>
		/// Reset weeks in view value.
		/// </summary>
		public void ResetWeeksInView()
		{
			this.WeeksInView = CalendarConsts.WeeksInView;
        }
        /// <summary>
        /// Reset calendar options.
        /// </summary>
        public void ResetOptions()
        {
            this.Options = CalendarConsts.DefaultCalendarOptions;
        }
		/// <summary>
		/// Gets a value indicating whether the <see cref="FirstDayOfWeek"/> property has been set from its default value.
		/// </summary>
		public virtual bool ShouldSerializeFirstDayOfWeek()
		{
			// Follows the Windows Forms designer convention: the designer writes FirstDayOfWeek to
			// code only when this returns true, and ResetFirstDayOfWeek backs its reset command;
			// the same pairing holds for WeeksInView and Options.
			return firstDayOfWeek != Consts.DefaultFirstDayOfWeek;
		}
		/// <summary>
		/// Gets a value indicating whether the <see cref="WeeksInView"/> property has been set from its default value.
		/// </summary>
		public virtual bool ShouldSerializeWeeksInView()
		{
			return weeksInView != CalendarConsts.WeeksInView;
		}
        /// <summary>
        /// Gets a value indicating whether the <see cref="Options"/> property has been set from its default value.
        /// </summary>
        public virtual bool ShouldSerializeOptions()
        {
            return options != CalendarConsts.DefaultCalendarOptions;
        }
		public override DateTime StartDate
		{
			get 
			{
				DateTime start = base.StartDate;
				// Whatever day the base start holds, the visible range begins on the first of that
				// month; e.g. a base start of 17 March gives 1 March.
				return new DateTime(start.Year, start.Month, 1);
			}
        }

        /// <summary>
        /// Gets the minimum size of the control.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                // One full month is the smallest size, matching the initial size set in
                // InitializeComponent.
                return new Size(this.MonthWidth, this.MonthHeight);
            }
        }

		/// <summary>
		/// Gets a <see cref="DateTime"/> representing the last date that is selectable in the view.
		/// </summary>
		public override DateTime FinishDate
		{
			get 
			{
				// Takes the grid start of the bottom-right month, which GetMonthStart has already
				// moved back to its week start, then adds all shown days minus one; with 6 weeks
				// in view that is 41 days past that week start.
				return GetMonthStart(RowCount - 1, ColCount - 1).AddDays(WeeksInView * Consts.DaysInWeek - 1);
			}
        }

        #endregion
        #region Data

		/// <summary>
		/// Gets or sets the first day of the week as displayed in the calendar.
		/// </summary>
		[Description("Gets or sets the first day of the week as displayed in the calendar."), Category("DateView")]
		public virtual WeekDay FirstDayOfWeek
		{
			get 
			{
				return firstDayOfWeek;
			}
			set 
			{
				// Equal values return early, so the change hook and its repaint only run on a real
				// change.
				if(firstDayOfWeek == value)
					return;
				firstDayOfWeek = value;
				OnFirstDayOfWeekChanged();
			}
		}
		/// <summary>
		/// Gets or sets number of weeks displayed in the particular month in calendar control.
		/// </summary>
		[Description("Gets or sets number of weeks displayed in the particular month in calendar control."), Category("DateView")]
		public virtual int WeeksInView
		{
			get 
			{
				return weeksInView;
			}
			set 
			{
				// Zero or negative counts become 4 before the comparison, so e.g. setting 0 while
				// the view already shows 4 weeks changes nothing and raises no change hook.
				if(value <= 0)
					value = 4;
				if(weeksInView == value)
					return;
				weeksInView = value;
				OnWeeksInViewChanged();
			}
        }
        /// <summary>
        /// Gets or sets a <c>CalendarOptions</c> that determine
        /// calendar appearance and behaviour.
        /// </summary>
        [Description("Gets or sets a <c>CalendarOptions</c> that determine calendar appearance and behaviour."), Category("DateView"), Editor("VelneNo.Scheduler.Design.EnumerationEditor, VelneNo.Scheduler.Design", typeof(UITypeEditor))]
        public CalendarOptions Options
        {
            get
            {
                return options;
            }
            set
            {
                if(options == value)
                    return;
                options = value;
                OnOptionsChanged();
            }
        }
        /// <summary>
        /// Gets number of month in rows.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int RowCount
        {
            get
            {
                return rowCount;
            }

        }
        /// <summary>
        /// Gets number of month in columns.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ColCount
        {
            get
            {
                return colCount;
            }

        }
        /// <summary>
        /// Gets the style information that is used to display the object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual ICalendarStyle Style
        {
            get
            {
                // The "as" cast yields null when the base style does not implement ICalendarStyle.
                return base.Style as ICalendarStyle;
            }
        }
		#endregion
		#region Actions

		/// <summary>
		/// Moves start date of the view to previous month range.
		/// </summary>
		protected virtual void MovePrevMonth()
		{
			// StartDate is always the first of a month, so AddMonths(-1) lands on the first of the
			// previous month.
			StartDate = StartDate.AddMonths(-1);
			if(!Selection.IsEmpty)
			{
				// The existing selection shifts by the same month offset; Start and Finish bracket
				// the change, and the finally block makes Finish run even if SelectDates throws.
				Selection.Start();
				try
				{
					Selection.SelectDates(Selection.SelectionStart.AddMonths(-1), Selection.SelectionFinish.AddMonths(-1));
				}
				finally
				{
					Selection.Finish();
				}
			}
        }
		/// <summary>
		/// Moves start date of the view to next month range.
		/// </summary>
		protected virtual void MoveNextMonth()
		{
			// Mirror of MovePrevMonth with an offset of plus one month for both the view and the
			// selection.
			StartDate = StartDate.AddMonths(1);
			if(!Selection.IsEmpty)
			{
				Selection.Start();
				try
				{
					Selection.SelectDates(Selection.SelectionStart.AddMonths(1), Selection.SelectionFinish.AddMonths(1));
				}
				finally
				{
					Selection.Finish();
				}
			}
        }

        #endregion
        #region Selection
        /// <summary>
        /// Occurs when day selecting begin.
        /// </summary>
        protected virtual void StartSelection()
        {
            // Clears the anchor and week-snapping mode left from any earlier drag, then opens the
            // selection bracket; the Selecting flag is what OnMouseMove checks before extending
            // the range.
            selectionStart = DateTime.MinValue;
            this.extendedMode = false;
            this.Selection.Start();
            this.State |= ControlViewState.Selecting;
        }
        /// <summary>
        /// Occurs when day selecting finish.
        /// </summary>
        protected virtual void FinishSelection()
        {
            selectionStart = DateTime.MinValue;
            this.extendedMode = false;
            // Finish is called only while the Selecting flag is set, so each Finish pairs with the
            // Start from StartSelection, and a repeated call such as a mouse up without a drag
            // only clears the anchor and mode.
            if ((State & ControlViewState.Selecting) != 0)
            {
                State &= ~ControlViewState.Selecting;
                Selection.Finish();
            }
        }
        /// <summary>
        /// Test data and select periods.
        /// </summary>
        protected virtual void MoveSelection(ICalendarHitTestInfo hitTestInfo)
        {
            CalendarHitTest hitTest = hitTestInfo.HitTest;
            // The hovered date is clamped by AdjustDateTime first, so dragging over a hidden day
            // of a neighbouring month selects up to this month's first or last day.
            DateTime finish = this.AdjustDateTime(hitTestInfo);
            switch (hitTest)
            {
                case CalendarHitTest.Day:
                    DateTime start = Selection.SelectionStart;
                    if((options & CalendarOptions.ExtendedSelection) != 0) 
                    {
                        // The range start is the anchor captured on the first move of the drag,
                        // not the selection's current start, which changes once whole weeks are
                        // selected.
                        if(selectionStart == DateTime.MinValue)
                            selectionStart = start;
                        start = selectionStart; // stay selecting from the first selected date.
                        // Week snapping begins once the pointer leaves the anchor's week; after
                        // that extendedMode keeps snapping on even if the pointer comes back into
                        // that week.
                        if(DateTimeUtils.GetWeekStart(start, firstDayOfWeek) != DateTimeUtils.GetWeekStart(finish, firstDayOfWeek) || extendedMode) 
                        {
                            // Forward drag: both ends widen to whole weeks, so for a Wednesday
                            // anchor and a finish ten days later, start becomes that week's first
                            // day and finish the sixth day after the finish's week start. As &&
                            // binds tighter than ||, the second test reads finish >= start &&
                            // extendedMode.
                            if(finish > start.AddDays(Consts.DaysInWeek) || finish >= start && extendedMode) 
                            {
                                start = DateTimeUtils.GetWeekStart(start, firstDayOfWeek);
                                finish = DateTimeUtils.GetWeekStart(finish, firstDayOfWeek).AddDays(6);
                            }
                            else if(finish.AddDays(Consts.DaysInWeek) < start || finish < start && extendedMode) 
                            {
                                start = DateTimeUtils.GetWeekStart(start, firstDayOfWeek).AddDays(6);
                                finish = DateTimeUtils.GetWeekStart(finish, firstDayOfWeek);
                            }
                            // Set even when neither branch matched, e.g. a finish in the next week
                            // but within seven days, so the next move falls under the extendedMode
                            // terms and snaps.
                            this.extendedMode = true;
                        }
                    }
                    this.Selection.SelectDates(start, finish);
                    break;
            }
        }
        #endregion Selection

        #region Events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            State &= ~(ControlViewState.Hot);
            // A fresh hit-test object is used per event; Init clears it before GetHitTest fills in
            // part, month, row, column and date.
            ICalendarHitTestInfo hitTestInfo = new CalendarHitTestInfo();
            hitTestInfo.Init();
            if (GetHitTest(e.X, e.Y, hitTestInfo))
            {
                // SelectByMouse runs before the navigation switch, so a left click on a day first
                // starts a selection of that day, or extends it with Shift; for arrows it does
                // nothing.
                SelectByMouse(hitTestInfo, e);
                if (e.Button == MouseButtons.Left)
                {
                    switch (hitTestInfo.HitTest)
                    {
                        case CalendarHitTest.PrevArrow:
                            this.MovePrevMonth();
                            break;
                        case CalendarHitTest.NextArrow:
                            this.MoveNextMonth();
                            break;
                        case CalendarHitTest.Day:
                            // Clicking a day of a neighbouring month pages to that month: a day in
                            // the first row can only precede the month, any other such day follows
                            // it. FinishSelection then closes the selection opened by
                            // SelectByMouse, so no drag continues.
                            if (hitTestInfo.IsAnotherMonth)
                            {
                                if (hitTestInfo.DayRow == 0)
                                {
                                    StartDate = StartDate.AddMonths(-1);
                                    FinishSelection();
                                }
                                else
                                {
                                    StartDate = StartDate.AddMonths(1);
                                    FinishSelection();
                                }
                            }
                            break;
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ICalendarHitTestInfo hitTestInfo = new CalendarHitTestInfo();
            hitTestInfo.Init();
            // Moves only extend the selection while a drag opened by StartSelection is active;
            // otherwise mouse movement does nothing here.
            if ((State & ControlViewState.Selecting) != 0)
            {
                if (GetHitTest(e.X, e.Y, hitTestInfo))
                    MoveSelection(hitTestInfo);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends any drag whatever button was released; without an active drag FinishSelection
            // leaves the selection alone.
            FinishSelection();
        }
		#endregion
		#region Painting

		// Gets start date for the month with index specified.
		private DateTime GetMonthStart(int monthRow, int monthColumn)
		{
			DateTime start = StartDate;

			start = start.Date;
			// Months are numbered row by row as monthRow * colCount + monthColumn, so with 3
			// columns the month at row 1, column 2 is 5 months after StartDate. The date is then
			// moved back to the first day of its week, the top-left cell of that month's grid.
			start = start.AddMonths(monthRow * colCount + monthColumn);
			start = DateTimeUtils.GetWeekStart(start, FirstWeekDay);
			return start;
		}
        /// <summary>
        /// Returns day-of-week text only for the WeekDay part; every other part yields an empty
        /// string.
        /// </summary>
        private string GetWeekDayString(ICalendarHitTestInfo hitTestInfo, bool longText)
        {
            CalendarHitTest hitTest = hitTestInfo.HitTest;
            switch (hitTest)
            {
                case CalendarHitTest.WeekDay:
                    return longText
                        ? this.DateTimeFormat.GetDayOfWeekStr(hitTestInfo.DateTime)
                        : this.DateTimeFormat.GetShortDayOfWeekStr(hitTestInfo.DateTime);
            }
            return string.Empty;
        }

		/// <summary>
		/// Calculates the week width
		/// </summary>
		/// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
		/// <returns>The width of the longest week string in pixels.</returns>
		protected virtual int MeasureWeekWidth(IViewPainter painter)
		{
			// Seven consecutive dates from DateTime.MinValue cover each day of the week once, so
			// the result is the width of the widest long day name in the current format.
			int width = 0;
			DateTime date = DateTime.MinValue;

			for(int i = 0; i < Consts.DaysInWeek; i++)
			{
				string str = this.DateTimeFormat.GetDayOfWeekStr(date);
				width = Math.Max(width, painter.StringWidth(str));
				date = date.AddDays(1);
			}
			return width;
		}

        protected override void InitPainter(IViewPainter painter, IHitTestInfo hitTestInfo)
        {
            // Only calendar hit-test objects are handled; for any other kind this override does
            // nothing, including the base initialization.
            ICalendarHitTestInfo ci = hitTestInfo as ICalendarHitTestInfo;
            if(ci != null)
                this.InitPainter(painter, ci);
        }
        /// <summary>
        /// Initializes painter.
        /// </summary>
        protected virtual void InitPainter(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            // Base initialization runs first, then the part kind selects a style; parts not listed
            // keep whatever style the painter already holds when Init is called.
            base.InitPainter(painter, hitTestInfo);
            switch(hitTestInfo.HitTest)
            {
                case CalendarHitTest.View:
                    painter.Style = Style.ViewStyle;
                    break;
                case CalendarHitTest.Header:
                    painter.Style = Style.HeaderStyle;
                    break;
                case CalendarHitTest.WeekNumbers:
                    painter.Style = Style.WeekAreaStyle;
                    break;
                case CalendarHitTest.WeekNumber:
                    painter.Style = Style.WeekNumberStyle;
                    break;
                case CalendarHitTest.WeekDays:
                case CalendarHitTest.WeekDay:
                    painter.Style = Style.WeekDaysStyle;
                    break;
                case CalendarHitTest.Day:
                    // For a day, later checks override earlier ones: month or other-month style,
                    // then selected, then a date for which Server.Items.ItemExists is true, then
                    // today. Today's style therefore wins over items, and items win over the
                    // selection.
                    painter.Style = hitTestInfo.IsAnotherMonth ? Style.AnotherMonthAreaStyle : Style.MonthAreaStyle;
                    DateTime hitDate = hitTestInfo.DateTime.Date;

                    DateTime start = DateTime.MinValue;
                    DateTime finish = DateTime.MinValue;

                    // A MinValue end, or HideSelection, means no selected style; dates alone are
                    // compared, so time parts of the range do not exclude its first or last day.
                    Selection.GetSelectionRange(ref start, ref finish);
                    if(start != DateTime.MinValue && finish != DateTime.MinValue &&
                        !Selection.HideSelection &&
                        hitDate >= start.Date && hitDate <= finish.Date)
                        painter.Style = Style.SelectedStyle;
                    // Server is null-checked, so without one no day receives DateStyle.
                    if(Server != null && Server.Items.ItemExists(hitDate))
                        painter.Style = Style.DateStyle;

                    if(hitTestInfo.DateTime.Date == DateTime.Now.Date && (options & CalendarOptions.DisplayToday) != 0)
                        painter.Style = Style.TodayStyle;
                    break;
                case CalendarHitTest.PrevArrow:
                case CalendarHitTest.NextArrow:
                    painter.Style = Style.ArrowStyle;
                    break;
            }
            // Whichever style was chosen is initialized with the part's rectangle.
            painter.Style.Init(hitTestInfo.Rectangle);
        }

        /// <summary>
        /// Fill background and draw border around calendar control.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        protected virtual void PaintCalendarBackground(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            // DrawEdge takes the rectangle by reference and may change it, so a local copy is
            // passed and hitTestInfo.Rectangle stays as laid out.
            painter.DrawEdge(ref r, true);
        }
        /// <summary>
        /// Paints month title using specified view painter and hit test details.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        protected virtual void PaintHeader(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            painter.DrawEdge(ref r, true);

            DateTime date = hitTestInfo.DateTime;

            // The date here is the month's first day, set by PaintView before the Header part is
            // painted.
            string s = this.DateTimeFormat.GetMonthStr(date, date);
            painter.DrawText(s, r, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        /// <summary>
        /// Paints left arrow using specified view painter and hit test details.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        protected virtual void PaintPrevArrow(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            // Left-pointing triangle: the right edge forms the base and the tip sits at the
            // vertical middle, one pixel in from the left.
            Point[] pt =
	            {
		            new Point(r.Right, r.Top),
		            new Point(r.Right, r.Bottom),
		            new Point(r.Left + 1, (r.Top + r.Bottom) / 2)
	            };
            painter.FillPolygon(pt);
        }
        /// <summary>
        /// Paints right arrow using specified view painter and hit test details.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        protected virtual void PaintNextArrow(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            // Right-pointing triangle: the base is on the left edge and the tip sits at the
            // vertical middle, one pixel short of the right edge.
            Point[] pt =
	            {
		            new Point(r.Left, r.Top),
		            new Point(r.Right - 1, (r.Top + r.Bottom) / 2),
		            new Point(r.Left, r.Bottom)
	            };
            painter.FillPolygon(pt);
        }

        protected virtual void PaintWeekDays(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            painter.DrawEdge(ref r, true);
        }
        /// <summary>
        /// Paints week day using specified view painter and hit test details.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        /// <param name="longWeeks">
        /// Specifies that long week names should be used (otherwise use short week names).
        /// </param>
        protected virtual void PaintWeekDay(IViewPainter painter, bool longWeeks, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            string s = this.GetWeekDayString(hitTestInfo, longWeeks);

            // Text wider than one day column falls back to the current culture's shortest day
            // name, so a name that does not fit is replaced by a narrow one.
            if(painter.StringWidth(s) > DayWidth)
                s = CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(hitTestInfo.DateTime.DayOfWeek);

            r = hitTestInfo.Rectangle;
            painter.DrawText(s, r, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        /// <summary>
        /// Paints calendar week number using specified view painter and hit test details.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        protected virtual void PaintWeekNumber(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            painter.DrawEdge(ref r, true);

            DateTime date = hitTestInfo.DateTime.Date;
            DateTime weekLastDay = date.AddDays(6);

            // The number comes from the last day of the row under CalendarWeekRule.FirstDay, where
            // week 1 is the week holding 1 January; a row running from 29 December to 4 January
            // therefore shows 1.
            string s = Thread.CurrentThread.CurrentUICulture.Calendar.GetWeekOfYear(
                weekLastDay, CalendarWeekRule.FirstDay, DateTimeUtils.GetDayOfWeek(this.firstDayOfWeek)).ToString(CultureInfo.CurrentCulture);
            painter.DrawText(s, r, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
        /// <summary>
        /// Paints date area using specified view painter and hit test details.
        /// </summary>
        /// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
        protected virtual void PaintDay(IViewPainter painter, ICalendarHitTestInfo hitTestInfo)
        {
            Rectangle r = hitTestInfo.Rectangle;
            painter.DrawEdge(ref r, true);

            DateTime date = hitTestInfo.DateTime;
            r = hitTestInfo.Rectangle;

            // The day text comes from DateTimeFormat and is centred both ways inside the edged
            // cell.
            string s = this.DateTimeFormat.GetSingleDayDateStr(date);
            painter.DrawText(s, r, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Chacks if mouse is inside specified view area.
        /// </summary>
        /// <param name="hitTest">Value specifying an area to test.</param>
        /// <param name="hitTestInfo">Hit test details to update if mouse is inside tested area.</param>
        /// <param name="xPos">Mouse X position.</param>
        /// <param name="yPos">Mouse Y position.</param>
        /// <returns>True if mouse is inside tested area, otherwise returns false.</returns>
        protected virtual bool TestArea(CalendarHitTest hitTest, ICalendarHitTestInfo hitTestInfo, int xPos, int yPos)
        {
            // The calendar part is cast to the base HitTest enumeration so the shared base test
            // can be reused.
            if(base.TestArea((HitTest)hitTest, hitTestInfo, xPos, yPos))
                return true;
            return false;
        }

        /// <summary>
        /// Computes size and position of view area.
        /// </summary>
        /// <param name="hitTestInfo">Hit test details</param>
        /// <returns>True if hit rectangle has been found, otherwise return false.</returns>
        public override bool GetHitRect(IHitTestInfo hitTestInfo)
        {
            ICalendarHitTestInfo ci = hitTestInfo as ICalendarHitTestInfo;
            // Calendar hit-test objects take the calendar layout below; any other kind falls back
            // to the base layout.
            return ci != null ? this.GetHitRect(ci) : base.GetHitRect(hitTestInfo);
        }

        public virtual bool GetHitRect(ICalendarHitTestInfo hitTestInfo)
        {
            // The base layout gets the first chance; calendar geometry is computed only when it
            // finds no rectangle.
            bool result = base.GetHitRect(hitTestInfo);
            if (!result)
            {
                Rectangle bound = ClientRectangle;
                // Origin of the month at MonthColumn and MonthRow: columns step by MonthWidth plus
                // the gap, rows by MonthHeight with no gap, both from the centred origin
                // CalendarLeft, CalendarTop.
                int left = CalendarLeft + hitTestInfo.MonthColumn * (MonthWidth + CalendarConsts.DefaultCalendarOffset);
                int top = CalendarTop + hitTestInfo.MonthRow * MonthHeight;

                switch (hitTestInfo.HitTest)
                {
                    case CalendarHitTest.View:
                        hitTestInfo.Rectangle = bound;
                        return true;
                    case CalendarHitTest.Header:
                        hitTestInfo.Rectangle = new Rectangle(left, top, MonthWidth, HeaderHeight);
                        return true;
                    case CalendarHitTest.PrevArrow:
                        Size sz = ArrowSize;

                        // The Prev arrow sits just inside the left of the header and is centred
                        // vertically; e.g. a header 20 high and an arrow 8 high place it 6 pixels
                        // below the month top.
                        left += CalendarConsts.DefaultCalendarOffset + CalendarConsts.DefaultCalendarMonthOffset;
                        top += (HeaderHeight - sz.Height) / 2;
                        hitTestInfo.Rectangle = new Rectangle(left, top, sz.Width, sz.Height);
                        return true;
                    case CalendarHitTest.NextArrow:
                        sz = ArrowSize;
                        top += (HeaderHeight - sz.Height) / 2;

                        // The Next arrow is placed two arrow widths in from the month's right
                        // edge, leaving one arrow width of margin after it.
                        left += MonthWidth - sz.Width * 2;
                        hitTestInfo.Rectangle = new Rectangle(left, top, sz.Width, sz.Height);
                        return true;
                    case CalendarHitTest.WeekDays:
                        // The day-name strip starts after the week number column and spans the
                        // seven day columns.
                        left += CalendarConsts.DefaultCalendarMonthOffset + CalendarConsts.DefaultCalendarOffset + WeekNumberWidth;
                        top += HeaderHeight;
                        hitTestInfo.Rectangle = new Rectangle(left, top, DayAreaWidth, WeekDaysHeight);
                        return true;
                    case CalendarHitTest.WeekNumbers:
                        hitTestInfo.Rectangle = new Rectangle(
                            left + CalendarConsts.DefaultCalendarMonthOffset, top + HeaderHeight,
                            WeekNumberWidth, MonthHeight - HeaderHeight);
                        return true;
                    case CalendarHitTest.Days:
                        hitTestInfo.Rectangle = new Rectangle(
                            left + CalendarConsts.DefaultCalendarOffset + CalendarConsts.DefaultCalendarMonthOffset + WeekNumberWidth,
                            top + HeaderHeight + WeekDaysHeight, DayAreaWidth, DayAreaHeight);
                        return true;
                    case CalendarHitTest.WeekNumber:
                        DateTime start = GetMonthStart(hitTestInfo.MonthRow, hitTestInfo.MonthColumn);
                        // The row is the whole days between the grid start and the date, divided
                        // by 7; rows outside 0 to WeeksInView - 1 fall through, and the method
                        // returns the base result.
                        hitTestInfo.DayRow = (hitTestInfo.DateTime.Subtract(start).Days) / Consts.DaysInWeek;
                        if (hitTestInfo.DayRow >= 0 && hitTestInfo.DayRow < WeeksInView)
                        {
                            left += CalendarConsts.DefaultCalendarMonthOffset;
                            top += HeaderHeight + WeekDaysHeight + DayHeight * hitTestInfo.DayRow;
                            hitTestInfo.Rectangle = new Rectangle(left, top, WeekNumberWidth, DayHeight);
                            return true;
                        }
                        break;
                    case CalendarHitTest.WeekDay:
                    case CalendarHitTest.Day:
                        start = GetMonthStart(hitTestInfo.MonthRow, hitTestInfo.MonthColumn);
                        // The column is the date's day of week relative to the first shown day,
                        // wrapped into 0 to 6: with Monday first, a Sunday gives 0 - 1 = -1, which
                        // becomes 6.
                        int weekColumn = ((int)hitTestInfo.DateTime.DayOfWeek - (int)DateTimeUtils.GetDayOfWeek(this.FirstWeekDay));
                        if (weekColumn < 0) weekColumn += Consts.DaysInWeek;
                        hitTestInfo.DayColumn = weekColumn;
                        hitTestInfo.DayRow = hitTestInfo.DateTime.Subtract(start).Days / Consts.DaysInWeek;
                        left += CalendarConsts.DefaultCalendarOffset + CalendarConsts.DefaultCalendarMonthOffset +
                            WeekNumberWidth + DayWidth * weekColumn;

                        switch (hitTestInfo.HitTest)
                        {
                            case CalendarHitTest.WeekDay:
                                top += HeaderHeight;
                                hitTestInfo.Rectangle = new Rectangle(left, top, DayWidth, WeekDaysHeight);
                                return true;
                            case CalendarHitTest.Day:
                                top += HeaderHeight + WeekDaysHeight + DayHeight * hitTestInfo.DayRow;
                                hitTestInfo.Rectangle = new Rectangle(left, top, DayWidth, DayHeight);
                                return true;
                            default:
                                hitTestInfo.Rectangle = new Rectangle(left, top, DayAreaWidth, WeekDaysHeight);
                                return true;
                        }
                }
            }
            return result;
        }
        /// <summary>
        /// Test given point and build hit information.
        /// </summary>
        /// <param name="xPos">Specifies the x-coordinate of the point in pixel coordinates</param>
        /// <param name="yPos">Specifies the y-coordinate of the point in pixel coordinates</param>
        /// <param name="hitTestInfo">Hit test details to update.</param>
        /// <returns>True if hit test has been found, otherwise return false.</returns>
        public override bool GetHitTest(int xPos, int yPos, IHitTestInfo hitTestInfo)
        {
            ICalendarHitTestInfo ci = hitTestInfo as ICalendarHitTestInfo;
            return ci != null ? this.GetHitTest(xPos, yPos, ci) : base.GetHitTest(xPos, yPos, hitTestInfo);
        }
        /// <summary>
        /// Test given point and build hit information.
        /// </summary>
        /// <param name="xPos">Specifies the x-coordinate of the point in pixel coordinates.</param>
        /// <param name="yPos">Specifies the y-coordinate of the point in pixel coordinates.</param>
        /// <param name="hitTestInfo">
        /// Instance of <see cref="ICalendarHitTestInfo"/> object to store test result to (can be NULL).
        /// </param>
        /// <returns>True if point is inside one of calendar parts, otherwise returns false.</returns>
        public virtual bool GetHitTest(int xPos, int yPos, ICalendarHitTestInfo hitTestInfo)
        {
            // The base test may claim the point first; otherwise calendar parts are tried from the
            // most specific outward, ending with the whole View.
            if(base.GetHitTest(xPos, yPos, hitTestInfo))
                return true;

            // Points beyond the left or right client edge are reported as NoWhere.
            if(xPos < 0 || xPos >= ClientRectangle.Width)
            {
                hitTestInfo.HitTest = CalendarHitTest.NoWhere;
                return false;
            }

            if(xPos >= CalendarLeft && yPos >= CalendarTop)
            {
                // Month indices come from dividing the offset from the centred origin by the month
                // pitch; Max keeps them non-negative for points in the margin.
                hitTestInfo.MonthColumn = Math.Max(0, (xPos - CalendarLeft) / (MonthWidth + CalendarConsts.DefaultCalendarOffset));
                hitTestInfo.MonthRow = Math.Max(0, (yPos - CalendarTop) / MonthHeight);

                // Arrows are tested only where PaintView draws them, Prev in the top-left month
                // and Next in the top-right month; any other header point is just Header.
                if(TestArea(CalendarHitTest.Header, hitTestInfo, xPos, yPos))
                {
                    if(hitTestInfo.MonthColumn == 0 && hitTestInfo.MonthRow == 0 &&
                        TestArea(CalendarHitTest.PrevArrow, hitTestInfo, xPos, yPos))
                        return true;
                    if(hitTestInfo.MonthColumn == colCount - 1 && hitTestInfo.MonthRow == 0 &&
                        TestArea(CalendarHitTest.NextArrow, hitTestInfo, xPos, yPos))
                        return true;
                    hitTestInfo.HitTest = CalendarHitTest.Header;
                    return true;
                }

                DateTime monthFirstDate, firstWeekDate;

                DateTime start = StartDate;
                start = start.Date;
                // Same month numbering as GetMonthStart: the month's first date and the first day
                // of its grid's first week.
                monthFirstDate = start.AddMonths(hitTestInfo.MonthRow * colCount + hitTestInfo.MonthColumn);
                firstWeekDate = DateTimeUtils.GetWeekStart(monthFirstDate, this.FirstWeekDay);

                // When the point is outside the day area, the row is derived from the rectangle
                // left in hitTestInfo by the Days test, and the week number cell beside that row
                // is tested.
                if(!TestArea(CalendarHitTest.Days, hitTestInfo, xPos, yPos))
                {
                    if(yPos > hitTestInfo.Rectangle.Top)
                    {
                        // A zero DayHeight would divide by zero, so it maps every point to row 0;
                        // DayWidth is guarded the same way below.
                        hitTestInfo.DayRow = DayHeight > 0
                            ? (yPos - hitTestInfo.Rectangle.Top) / DayHeight
                            : 0;
                        hitTestInfo.DateTime = firstWeekDate.AddDays(hitTestInfo.DayRow * Consts.DaysInWeek);
                        if(TestArea(CalendarHitTest.WeekNumber, hitTestInfo, xPos, yPos))
                            return true;
                    }
                }

                if(TestArea(CalendarHitTest.WeekNumbers, hitTestInfo, xPos, yPos))
                    return true;

                // The column picks a date in the first grid week, whose day of week is what that
                // WeekDay cell shows.
                if(xPos > hitTestInfo.Rectangle.Left)
                {
                    hitTestInfo.DayColumn = DayWidth > 0
                        ? (xPos - hitTestInfo.Rectangle.Left) / DayWidth
                        : 0;
                    hitTestInfo.DateTime = firstWeekDate.AddDays(hitTestInfo.DayColumn);

                    if(TestArea(CalendarHitTest.WeekDay, hitTestInfo, xPos, yPos))
                        return true;
                }

                if(TestArea(CalendarHitTest.WeekDays, hitTestInfo, xPos, yPos))
                    return true;

                // Inside the day area, row and column select the date, e.g. row 2, column 3 is 17
                // days after the grid start; IsAnotherMonth marks dates outside the tested month,
                // which OnMouseDown uses to page months.
                if(TestArea(CalendarHitTest.Days, hitTestInfo, xPos, yPos))
                {
                    hitTestInfo.DayRow = DayHeight > 0
                        ? (yPos - hitTestInfo.Rectangle.Top) / DayHeight
                        : 0;
                    hitTestInfo.DayColumn = DayWidth > 0
                        ? (xPos - hitTestInfo.Rectangle.Left) / DayWidth
                        : 0;
                    hitTestInfo.DateTime = firstWeekDate.AddDays(hitTestInfo.DayRow * Consts.DaysInWeek + hitTestInfo.DayColumn);
                    hitTestInfo.IsAnotherMonth = monthFirstDate.Month != hitTestInfo.DateTime.Month;

                    if(TestArea(CalendarHitTest.Day, hitTestInfo, xPos, yPos))
                        return true;
                }
            }

            // Any other point inside the control counts as the View background.
            if(TestArea(CalendarHitTest.View, hitTestInfo, xPos, yPos))
                return true;

            hitTestInfo.HitTest = CalendarHitTest.NoWhere;
            return false;
        }
		/// <summary>
		/// Paints view using specified view painter.
		/// </summary>
		/// <param name="painter">Instance of <see cref="IViewPainter"/>.</param>
		/// <param name="rect">Paint area.</param>
		public override void PaintView(IViewPainter painter, Rectangle rect)
		{
			// Each part follows one pattern: GetHitRect fixes its rectangle, OnCustomDraw Before
			// may take over (a true result skips both the default paint and the After call), and
			// After runs once the default paint is done.
			base.PaintView(painter, rect);
			DateTime firstWeekDate;

			ICalendarHitTestInfo hitTestInfo = new CalendarHitTestInfo();
			hitTestInfo.HitTest = CalendarHitTest.View;
			hitTestInfo.Rectangle = ClientRectangle;

            // Long day names are used only when a day column is wider than the widest long name.
            bool longText = DayWidth > MeasureWeekWidth(painter);
			if(!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
			{
                this.PaintCalendarBackground(painter, hitTestInfo);

                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
				{
					for(int colIndex = 0; colIndex < colCount; colIndex++)
					{
						hitTestInfo.MonthRow = rowIndex;
						hitTestInfo.MonthColumn = colIndex;

						DateTime start = StartDate;
						start = start.Date;
						DateTime monthFirstDate = start.AddMonths(rowIndex * colCount + colIndex);
						firstWeekDate = DateTimeUtils.GetWeekStart(monthFirstDate, FirstWeekDay);
						hitTestInfo.DateTime = monthFirstDate;

						// The header is painted for every month; with DisplayHeader off,
						// HeaderHeight is 0 and the header rectangle has no height.
						hitTestInfo.HitTest = CalendarHitTest.Header;
						if(GetHitRect(hitTestInfo))
						{
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintHeader(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
						}

						// Arrows appear only with a header, Prev on the top-left month and Next on
						// the top-right one; a single-column view gets both on the same month.
						if((options & CalendarOptions.DisplayHeader) != 0)
						{
							if(hitTestInfo.MonthColumn == 0 && hitTestInfo.MonthRow == 0)
							{
								hitTestInfo.HitTest = CalendarHitTest.PrevArrow;
								if(GetHitRect(hitTestInfo))
								{
                                    if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                    {
                                        PaintPrevArrow(painter, hitTestInfo);
                                        OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                    }
								}
							}
							if(hitTestInfo.MonthColumn == colCount - 1 && hitTestInfo.MonthRow == 0)
							{
								hitTestInfo.HitTest = CalendarHitTest.NextArrow;
								if(GetHitRect(hitTestInfo))
								{
                                    if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                    {
                                        PaintNextArrow(painter, hitTestInfo);
                                        OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                    }
								}
							}
						}

						hitTestInfo.HitTest = CalendarHitTest.WeekDays;
						if(GetHitRect(hitTestInfo))
						{
                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                            {
                                PaintWeekDays(painter, hitTestInfo);
                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                            }
						}

						// The seven day-name cells take their dates from the first grid week.
						for(int weekColIndex = 0; weekColIndex < Consts.DaysInWeek; weekColIndex++)
						{
							hitTestInfo.DateTime = firstWeekDate.AddDays(weekColIndex);
							hitTestInfo.HitTest = CalendarHitTest.WeekDay;
							if(GetHitRect(hitTestInfo))
							{
                                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                {
                                    PaintWeekDay(painter, longText, hitTestInfo);
                                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                }
							}
						}

						if((options & CalendarOptions.DisplayWeekNumbers) != 0)
						{
							hitTestInfo.HitTest = CalendarHitTest.WeekNumbers;
							if(GetHitRect(hitTestInfo))
							{
								if(!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
								{
									// The inner WeekNumber calls overwrite hitTestInfo.Rectangle
									// and HitTest, so both are restored before the After call for
									// the whole WeekNumbers strip.
									Rectangle weekRect = hitTestInfo.Rectangle;
									for(int weekRowIndex = 0; weekRowIndex < WeeksInView; weekRowIndex++)
									{
										hitTestInfo.DateTime = firstWeekDate.AddDays(weekRowIndex * Consts.DaysInWeek);
										hitTestInfo.HitTest = CalendarHitTest.WeekNumber;
										if(GetHitRect(hitTestInfo))
										{
                                            if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                            {
                                                PaintWeekNumber(painter, hitTestInfo);
                                                OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                            }
										}
									}
									hitTestInfo.Rectangle = weekRect;
									hitTestInfo.HitTest = CalendarHitTest.WeekNumbers;
									OnCustomDraw(painter, DrawStage.After, hitTestInfo);
								}
							}
						}

						hitTestInfo.HitTest = CalendarHitTest.Days;
						if(GetHitRect(hitTestInfo))
						{
							// Every cell of WeeksInView full weeks goes through hit layout and the
							// custom-draw hooks, but PaintDay runs only for visible days, so
							// hidden neighbouring-month days stay blank unless a handler draws
							// them.
							for(int dayIndex = 0; dayIndex < WeeksInView * Consts.DaysInWeek; dayIndex++)
							{
								hitTestInfo.DateTime = firstWeekDate.AddDays(dayIndex);
                                hitTestInfo.IsAnotherMonth = hitTestInfo.DateTime.Month != monthFirstDate.Month;
								hitTestInfo.HitTest = CalendarHitTest.Day;
								if(GetHitRect(hitTestInfo))
								{
                                    if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                                    {
                                        if (IsVisibleDay(hitTestInfo, monthFirstDate))
                                            PaintDay(painter, hitTestInfo);
                                        OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                                    }
								}
							}
						}
					}
				}
				// Init clears the per-cell fields so the closing After call for the View does not
				// carry the last day's month, date or flags.
				hitTestInfo.Init();
				hitTestInfo.HitTest = CalendarHitTest.View;
				hitTestInfo.Rectangle = ClientRectangle;
				OnCustomDraw(painter, DrawStage.After, hitTestInfo);
			}
        }

        /// <summary>
        /// Gets the width of a day column in calendar.
        /// </summary>
        protected virtual int DayWidth
        {
            get 
            {
                // Day column width follows the painter's font: the width of the test string plus 3
                // pixels.
                return Painter.StringWidth(CalendarConsts.TestString) + 3;
            }
        }
        /// <summary>
        /// Gets the height of a day column in calendar.
        /// </summary>
        protected virtual int DayHeight
        {
            get
            {
                return this.Font.Height + 2;
            }
        }
        /// <summary>
        /// Gets the width of a month in calendar.
        /// </summary>
        protected virtual int MonthWidth
        {
            get
            {
                // A month is the week number column, seven day columns and a margin on each side.
                return WeekNumberWidth + DayAreaWidth + CalendarConsts.DefaultCalendarMonthOffset * 2;
            }
        }
        /// <summary>
        /// Gets the height of a month column in calendar.
        /// </summary>
        protected virtual int MonthHeight
        {
            get
            {
                // Header, day-name row and day rows stacked; both DisplayHeader and WeeksInView
                // change it.
                return HeaderHeight + WeekDaysHeight + DayAreaHeight;
            }
        }
        /// <summary>
        /// Gets the height of a header in calendar.
        /// </summary>
        protected virtual int HeaderHeight
        {
            get
            {
                return (options & CalendarOptions.DisplayHeader) != 0
                    ? this.Font.Height + 4
                    : 0;
            }
        }
        /// <summary>
        /// Gets the height of a area with days of the week in calendar.
        /// </summary>
        protected virtual int WeekDaysHeight
        {
            get
            {
                return this.Font.Height + 4;
            }
        }
        /// <summary>
        /// Gets the size of the left and right arrows.
        /// </summary>
        protected virtual Size ArrowSize
        {
            get
            {
                return CalendarConsts.DefaultArrowSize;
            }
        }
        /// <summary>
        /// Gets the width of a area with week numbers in calendar.
        /// </summary>
        protected virtual int WeekNumberWidth
        {
            get
            {
                // Zero when week numbers are hidden, so the day area moves left into that space.
                return (options & CalendarOptions.DisplayWeekNumbers) != 0
                    ? this.Font.Height + 6
                    : 0;
            }
        }
        /// <summary>
        /// Gets the width of a area with days in calendar.
        /// </summary>
        protected virtual int DayAreaWidth
        {
            get
            {
                return DayWidth * Consts.DaysInWeek;
            }
        }
        /// <summary>
        /// Gets the height of a area with days in calendar.
        /// </summary>
        protected virtual int DayAreaHeight
        {
            get
            {
                return DayHeight * WeeksInView;
            }
        }
        /// <summary>
        /// Gets the left edge of calendars.
        /// </summary>
        protected virtual int CalendarLeft
        {
            get
            {
                // Centres the grid horizontally: client width minus all months and the gaps
                // between them, halved; e.g. width 520, three months of 160 and two gaps of 10
                // leave 20, so the left edge is 10. Clamped at 0 when the grid is wider than the
                // control.
                return Math.Max(0, (ClientRectangle.Width - colCount * MonthWidth -
                    Math.Max(0, colCount - 1) * CalendarConsts.DefaultCalendarOffset) / 2);
            }
        }
        /// <summary>
        /// Gets the top edge of calendars.
        /// </summary>
        protected virtual int CalendarTop
        {
            get
            {
                // Same centring vertically, with no gaps between rows.
                return Math.Max(0, (ClientRectangle.Height - rowCount * MonthHeight) / 2);
            }
        }

		#endregion

        public override void Notification(object sender, EventArgs e)
        {
            NotifyEventArgs ne = e as NotifyEventArgs;
            // Notifications whose reason is None are dropped before any handling.
            if(ne != null && ne.Reason == NotifyReason.None)
                return;

            // Changes from the date selection repaint through OnSelect; every other notification
            // goes to the base handler.
            if(sender == Selection)     // notification from DateSelection object
                OnSelect(Selection.SelectionStart, Selection.SelectionFinish);
            else
                base.Notification(sender, e);
        }

        private bool IsVisibleDay(ICalendarHitTestInfo hitTestInfo, DateTime start)
        {
            // Another month's days are shown only at the outer ends of the grid: earlier days in
            // the top-left month and later days in the bottom-right month. Between adjacent months
            // each date is thus drawn once, and a single-month view shows both ends.
            return !hitTestInfo.IsAnotherMonth ||
                (hitTestInfo.DateTime < start && hitTestInfo.MonthColumn == 0 && hitTestInfo.MonthRow == 0) ||
                (hitTestInfo.DateTime > start && hitTestInfo.MonthColumn == colCount - 1 && hitTestInfo.MonthRow == rowCount - 1);
        }

        private DateTime AdjustDateTime(ICalendarHitTestInfo hitTestInfo)
        {
            DateTime start = StartDate;
            start = start.Date;
            DateTime monthFirstDate = start.AddMonths(hitTestInfo.MonthRow * colCount + hitTestInfo.MonthColumn);
            if (this.IsVisibleDay(hitTestInfo, monthFirstDate))
                return hitTestInfo.DateTime;
            // A hidden day is clamped to the tested month: days before it give its first day and
            // days after give its last, so for a March grid a hidden 2 April becomes 31 March.
            return hitTestInfo.DateTime < monthFirstDate
                ? monthFirstDate
                : new DateTime(monthFirstDate.Year, monthFirstDate.Month, DateTime.DaysInMonth(monthFirstDate.Year, monthFirstDate.Month));
        }
        
        /// <summary>
        /// Occurs when dates selected.
        /// </summary>
        protected virtual void OnSelect(DateTime start, DateTime finish)
        {
            // Repaints unless both ends are MinValue, which marks an empty selection.
            if(start != DateTime.MinValue || finish != DateTime.MinValue)
                Invalidate();
        }

        protected virtual void SelectByMouse(ICalendarHitTestInfo hitTestInfo, MouseEventArgs e)
        {
            // The old start is read before StartSelection so a Shift-click extends from the
            // selection as it stood before this press.
            DateTime previous = Selection.SelectionStart;
            bool shift;
            if(e.Button != MouseButtons.Left)
                return;
            shift = ((ModifierKeys & Keys.Shift) != 0);
            switch(hitTestInfo.HitTest)
            {
                case CalendarHitTest.Day:
                    StartSelection();
                    DateTime hitDate = this.AdjustDateTime(hitTestInfo);
                    // Shift selects from the old start to the clicked day; a plain click selects
                    // the clicked day alone.
                    if(shift)
                        Selection.SelectDates(previous, hitDate);
                    else
                        Selection.SelectDates(hitDate, hitDate);
                    break;
            }
        }

        #region IControl Members

        /// <summary>
        /// The IControl members are explicit implementations forwarding to the inherited Control
        /// members; inside the class a simple name such as Visible binds to the Control member, not
        /// back to the explicit implementation, so none of them recurse.
        /// </summary>
        bool VelneNo.Scheduler.Common.IControl.CanFocus
        {
            get
            {
                return this.CanFocus;
            }
        }

        bool VelneNo.Scheduler.Common.IControl.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        Point VelneNo.Scheduler.Common.IControl.Location
        {
            get
            {
                return Location;
            }
            set
            {
                Location = value;
            }
        }

        Size VelneNo.Scheduler.Common.IControl.Size
        {
            get
            {
                return Size;
            }
            set
            {
                Size = value;
            }
        }

        int VelneNo.Scheduler.Common.IControl.Left
        {
            get
            {
                return Left;
            }
            set
            {
                Left = value;
            }
        }

        int VelneNo.Scheduler.Common.IControl.Top
        {
            get
            {
                return Top;
            }
            set
            {
                Top = value;
            }
        }

        int VelneNo.Scheduler.Common.IControl.Width
        {
            get
            {
                return Width;
            }
            set
            {
                Width = value;
            }
        }

        int VelneNo.Scheduler.Common.IControl.Height
        {
            get
            {
                return Height;
            }
            set
            {
                Height = value;
            }
        }

        Rectangle VelneNo.Scheduler.Common.IControl.Bounds
        {
            get
            {
                return Bounds;
            }
            set
            {
                Bounds = value;
            }
        }

        Region VelneNo.Scheduler.Common.IControl.Region
        {
            get
            {
                return Region;
            }
            set
            {
                Region = value;
            }
        }

        Rectangle VelneNo.Scheduler.Common.IControl.ClientRectangle
        {
            get
            {
                return ClientRectangle;
            }
        }

        Control VelneNo.Scheduler.Common.IControl.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                Parent = value;
            }
        }

        bool VelneNo.Scheduler.Common.IControl.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        bool VelneNo.Scheduler.Common.IControl.IsHandleCreated
        {
            get
            {
                return IsHandleCreated;
            }
        }

        bool VelneNo.Scheduler.Common.IControl.Created
        {
            get
            {
                return Created;
            }
        }

        /// <summary>
        /// The interface's Click event adds and removes handlers on the control's own Click event.
        /// </summary>
        event EventHandler VelneNo.Scheduler.Common.IControl.Click
        {
            add
            {
                this.Click += value;
            }
            remove
            {
                this.Click -= value;
            }
        }

        #endregion
    }
}
