/*
 * Hosts a day, a week and a month view as child controls and shows one of them at a time according
 * to ViewMode. Above them it draws a header strip holding Day/Week/Month buttons and a date strip
 * holding previous/next arrows and the visible date range. Server, images, dialogs, options, look
 * and item events are pushed into or forwarded to all three views, while View routes date
 * properties and commands to the active one. Changing ViewMode carries the start date to the new
 * view, swaps visibility and option panels, repaints the strips and pushes the range into an
 * attached calendar. Selection changes in that calendar come back through Notification into
 * SyncViewMode, and the two update counters stop these paths from re-entering each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Styles;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Calendar;

namespace VelneNo.Scheduler
{
    /// <summary>
    /// Defines the Scheduler class.
    /// </summary> 
    [ ToolboxItem(true) ]
    [ ToolboxBitmap(typeof(Scheduler), "Images.Scheduler.bmp") ]
    public class Scheduler: EventView, IScheduler
    {
        #region Fields

        /// <summary>
        /// The three child views are created once in InitializeComponent and kept for the control's
        /// lifetime, and View picks among them by viewMode; most members below dereference them
        /// without null checks, so they assume InitializeComponent has run.
        /// </summary>
        private IDayView dayView;
        private IWeekView weekView;
        private IMonthView monthView;
        /// <summary>
        /// Optional external calendar whose Selection this control registers with as a notifier;
        /// null when no calendar is attached.
        /// </summary>
        private ICalendar calendar;
        private IEventImages eventImages;
        /// <summary>
        /// Panels placed to the right of the three mode buttons; the week panel is shown only in
        /// the week modes and the month panel only in Month mode.
        /// </summary>
        private Panel weekOptionsPanel;
        private Panel monthOptionsPanel;
        /// <summary>
        /// These radio buttons stay null when DisplayHeaderButtons is off at creation time, which
        /// is why every use of them is null-checked.
        /// </summary>
        private RadioButton workWeekButton;
        private RadioButton fullWeekButton;
        private RadioButton minDetailsButton;
        private RadioButton fullDetailsButton;
        /// <summary>
        /// Starts at Day, so OnViewModeChanged at the end of InitializeComponent first shows the
        /// day view.
        /// </summary>
        private ViewMode viewMode = ViewMode.Day;
        /// <summary>
        /// Greater than zero while SyncCalendar or SyncViewMode is running; both return early in
        /// that state, so a calendar update caused by the view cannot loop back into a view-mode
        /// change, and the reverse.
        /// </summary>
        private int syncUpdateCount = 0;
        /// <summary>
        /// Greater than zero while radio-button Checked values are being set from code; the
        /// CheckedChanged handlers return early in that state, so syncing the buttons does not
        /// change ViewMode or DisplayOptions again.
        /// </summary>
        private int modeUpdateCount = 0;
        /// <summary>
        /// Remembers which arrow's tooltip is showing, so ShowHint recreates the tooltip only when
        /// the pointer moves to a different area; NoWhere means no tooltip has been shown yet.
        /// </summary>
        private EventHitTest toolTipHitTest = EventHitTest.NoWhere;

        #endregion

        #region Create

        /// <summary>
        /// Initializes the control
        /// </summary> 
        protected internal override void InitializeComponent()
        {
            base.InitializeComponent();
            eventImages = base.CreateImages();
            dayView = CreateDayView();
            weekView = CreateWeekView();
            monthView = CreateMonthView();
            CreateWeekOptions();
            CreateMonthOptions();
            OnViewModeChanged();
        }

        /// <summary>
        /// Updates the nested controls with a new color scheme
        /// </summary>         
        protected override void OnLookChanged()
        {
            // The nested views get the look first, then every style entry in the scheduler's own
            // style, and base.OnLookChanged runs last, so any repaint it causes uses the updated
            // styles.
            dayView.Look = Look;
            weekView.Look = Look;
            monthView.Look = Look;

            Style.AppointmentAreaStyle.Look = Look;
            Style.AppointmentHintItemStyle.Look = Look;
            Style.AppointmentStyle.Look = Look;
            Style.ButtonActiveHotStyle.Look = Look;
            Style.ButtonActiveStyle.Look = Look;
            Style.ButtonHotStyle.Look = Look;
            Style.ButtonStyle.Look = Look;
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
            Style.MoreAreaActiveStyle.Look = Look;
            Style.MoreAreaStyle.Look = Look;
            Style.NextAppointmentActiveStyle.Look = Look;
            Style.NextAppointmentInactiveStyle.Look = Look;
            Style.NextAppointmentStyle.Look = Look;            
            Style.PrevNextDateHotStyle.Look = Look;
            Style.PrevNextDateStyle.Look = Look;
            Style.TimeAbsentStyle.Look = Look;
            Style.TimeAppointmentStyle.Look = Look;
            Style.TimeBusyStyle.Look = Look;
            Style.TimeFreeStyle.Look = Look;
            Style.TimeItemStyle.Look = Look;
            Style.TimeTentativeStyle.Look = Look;
            Style.TimeUnknownStyle.Look = Look;
            Style.TodayStyle.Look = Look;
            
            base.OnLookChanged();
        }

        /// <summary>
        /// Raised by the event server for due alarms; the dialog is shown against the active view
        /// together with the items carried in the event args.
        /// </summary>
        private void HandleAlarm(object sender, AlarmEventArgs e)
        {
            AlarmDialog.Show(View, e.Items);    
        }    

        /// <summary>
        /// Creates the appointment images imatge list
        /// </summary> 
        protected override IEventImages CreateImages()
        {
            // The image list is registered with the scheduler as a notifier, so its notifications
            // reach Notification, which hands anything that did not come from the calendar to the
            // base class.
            IEventImages images = new SchedEventImages();
            images.AddNotifier(this);
            return images;
        }

        /// <summary>
        /// Creates the event server
        /// </summary> 
        protected override IEventServer CreateEventServer()
        {
            // The server built by the base class gets the alarm handler attached before it is
            // returned, so alarms reach HandleAlarm from the start.
            IEventServer server = base.CreateEventServer();
            server.Alarm += HandleAlarm;
            return server;
        }  
 
        /// <summary>
        /// Updates the nested controls with a new server
        /// </summary> 
        protected override void OnServerChanged()
        {
            base.OnServerChanged();
            // The base class can raise this before InitializeComponent has created the views, so
            // each view is updated only if it already exists.
            if (dayView != null)
                dayView.Server = Server;
            if (weekView != null)
                weekView.Server = Server;
            if (monthView != null)
                monthView.Server = Server;
        }

        /// <summary>
        /// Updates the nested controls with a new imge list
        /// </summary> 
        protected virtual void OnEventImagesChanged()
        {
            // The new image list is pushed into each nested view after the base notification runs.
            base.OnImagesChanged();
            dayView.Images = EventImages;
            weekView.Images = EventImages;
            monthView.Images = EventImages;
        }

        /// <summary>
        /// Updates the nested controls with a new appointment dialog
        /// </summary> 
        protected override void OnAppointmentDialogChanged()
        {
            // Each nested view opens appointments through the same dialog as the scheduler.
            base.OnAppointmentDialogChanged();
            dayView.AppointmentDialog = AppointmentDialog;
            weekView.AppointmentDialog = AppointmentDialog;
            monthView.AppointmentDialog = AppointmentDialog;
        }

        /// <summary>
        /// Updates the nested controls with a new alarm dialog
        /// </summary> 
        protected override void OnAlarmDialogChanged()
        {
            base.OnAlarmDialogChanged();
            dayView.AlarmDialog = AlarmDialog;
            weekView.AlarmDialog = AlarmDialog;
            monthView.AlarmDialog = AlarmDialog;
        }

        /// <summary>
        /// Updates the nested controls with new options
        /// </summary> 
        protected override void OnOptionsChanged()
        {
            // One options object is shared by the scheduler and all three nested views.
            base.OnOptionsChanged();
            dayView.Options = Options;
            weekView.Options = Options;
            monthView.Options = Options;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The date to start a period of time of the visiblity.
        /// </summary> 
        [Category("DateView")]
        public override DateTime StartDate
        {
            // Date range properties have no storage here and always read and write the active
            // view, so their values change when ViewMode switches views.
            get { return View.StartDate; }
            set { View.StartDate = value; }
        }

        /// <summary>
        /// The date to finish a period of time of the visiblity.
        /// </summary> 
        public override DateTime FinishDate
        {
            get { return View.FinishDate; }
            set { View.FinishDate = value; }
        }

        /// <summary>
        /// The appointment collection.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public override IAppointments Appointments
        {
            // Read-only and taken from the active view; it is hidden from the designer because it
            // is not part of the scheduler's own state.
            get { return View.Appointments; }
        }

        /// <summary>
        /// The imges to display.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public override IEventImages Images
        {
            get { return base.Images; }
            set { base.Images = value; }
        }

        /// <summary>
        /// Specifies the imges to display on this TScheduler.
        /// </summary> 
        [ Category("DateView"), TypeConverter(
                typeof(ExpandableObjectConverter)) ]
        public virtual IEventImages EventImages
        {
            // Setting the same instance again does nothing; a different value, including null, is
            // stored and then pushed into all three views through OnEventImagesChanged.
            get { return eventImages; }
            set 
            { 
                if (eventImages != value)
                {
                    eventImages = value;
                    OnEventImagesChanged();
                }
            }
        }

        /// <summary>
        /// Occurs before the new appointment is added.
        /// </summary> 
        public override event EventHandler<ActionEventArgs> ItemAdding
        {
            // One subscription on the scheduler becomes a subscription on each of the three views,
            // so the handler fires for whichever view raises the event, and the sender is that
            // view rather than the scheduler. The views must exist, which they do after
            // InitializeComponent.
            add 
            { 
                dayView.ItemAdding += value;
                monthView.ItemAdding += value;
                weekView.ItemAdding += value;
            }
            // Removal mirrors the add accessor on all three views, so passing the same delegate
            // detaches it everywhere.
            remove 
            { 
                dayView.ItemAdding -= value;
                monthView.ItemAdding -= value;
                weekView.ItemAdding -= value;
            }
        }

        /// <summary>
        /// Occurs before the selected appointment is deleted.
        /// </summary> 
        public override event EventHandler<ActionEventArgs> ItemDeleting
        {
            // Forwarded to the three views in the same way as ItemAdding.
            add 
            { 
                dayView.ItemDeleting += value;
                monthView.ItemDeleting += value;
                weekView.ItemDeleting += value;
            }
            remove 
            { 
                dayView.ItemDeleting -= value;
                monthView.ItemDeleting -= value;
                weekView.ItemDeleting -= value;
            }
        }

        /// <summary>
        /// Occurs before the selected appointment is changed.
        /// </summary> 
        public override event EventHandler<ActionEventArgs> ItemChanging
        {
            // Forwarded to the three views in the same way as ItemAdding.
            add 
            { 
                dayView.ItemChanging += value;
                monthView.ItemChanging += value;
                weekView.ItemChanging += value;
            }
            remove 
            { 
                dayView.ItemChanging -= value;
                monthView.ItemChanging -= value;
                weekView.ItemChanging -= value;
            }
        }

        /// <summary>
        /// Occurs before the selected appointment is showed.
        /// </summary> 
        public override event EventHandler<ActionEventArgs> ItemShowing
        {
            // Forwarded to the three views in the same way as ItemAdding.
            add 
            { 
                dayView.ItemShowing += value;
                monthView.ItemShowing += value;
                weekView.ItemShowing += value;
            }
            remove 
            { 
                dayView.ItemShowing -= value;
                monthView.ItemShowing -= value;
                weekView.ItemShowing -= value;
            }
        }

        /// <summary>
        /// Occurs after a new appointment to be added.
        /// </summary> 
        public override event EventHandler<EventNotifyEventArgs> ItemAdded
        {
            // Forwarded to the three views in the same way as ItemAdding, and the handler runs for
            // items added in any of them.
            add 
            { 
                dayView.ItemAdded += value;
                monthView.ItemAdded += value;
                weekView.ItemAdded += value;
            }
            remove 
            { 
                dayView.ItemAdded -= value;
                monthView.ItemAdded -= value;
                weekView.ItemAdded -= value;
            }
        }

        /// <summary>
        /// Occurs after the selected appointment to be deleted.
        /// </summary> 
        public override event EventHandler<EventNotifyEventArgs> ItemDeleted
        {
            // Forwarded to the three views in the same way as ItemAdding.
            add 
            { 
                dayView.ItemDeleted += value;
                monthView.ItemDeleted += value;
                weekView.ItemDeleted += value;
            }
            remove 
            { 
                dayView.ItemDeleted -= value;
                monthView.ItemDeleted -= value;
                weekView.ItemDeleted -= value;
            }
        }

        /// <summary>
        /// Occurs after the selected appointment to be changed.
        /// </summary> 
        public override event EventHandler<EventNotifyEventArgs> ItemChanged
        {
            // Forwarded to the three views in the same way as ItemAdding.
            add 
            { 
                dayView.ItemChanged += value;
                monthView.ItemChanged += value;
                weekView.ItemChanged += value;
            }
            remove 
            { 
                dayView.ItemChanged -= value;
                monthView.ItemChanged -= value;
                weekView.ItemChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when the date selection has been changed.
        /// </summary>         
        public override event EventHandler SelectionChanged
        {
            // Date-selection changes in any of the three views reach the same handler.
            add 
            { 
                dayView.SelectionChanged += value;
                monthView.SelectionChanged += value;
                weekView.SelectionChanged += value;
            }
            remove 
            { 
                dayView.SelectionChanged -= value;
                monthView.SelectionChanged -= value;
                weekView.SelectionChanged -= value;
            }
        }

        /// <summary>
        /// Occurs while the Scheduler is displaying a Holiday.
        /// </summary>         
        public virtual event EventHandler<HolidayEventArgs> HolidayEvent
        {
            // Unlike the item events, holiday events are wired only to the day view, so week and
            // month views never raise them through this property.
            add { dayView.HolidayEvent += value; }
            remove { dayView.HolidayEvent -= value; }
        }

        /// <summary>
        /// The event server used to link the scheduler to a data source.
        /// </summary> 
        public override IEventServer Server
        {
            // Only the setter is overridden and the getter is inherited. Replacing the server
            // moves the alarm handler from the old server to the new one, so alarms from a
            // discarded server no longer open dialogs. Assigning the same server again does
            // nothing.
            set 
            {
                if (Server != value)
                {
                    if (Server != null)
                        Server.Alarm -= HandleAlarm;
                    base.Server = value;
                    if (value != null)
                        value.Alarm += HandleAlarm;
                }
            }
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Wired to both StartDateChanged and FinishDateChanged of every view: the date strip
        /// repaints its range text and the attached calendar is updated to match.
        /// </summary>
        private void HandleDateChanged(object sender, EventArgs e)
        {
            Invalidate(EventHitTest.Date);
            SyncCalendar();
        }

        /// <summary>
        /// Navigation clicks come only from the week and month views, which are the only ones wired
        /// to this handler. If OnNavigateClick reports the click as handled, the mode switches
        /// below are skipped.
        /// </summary>
        private void HandleNavigateClick(object sender, 
            NavigateClickEventArgs e)
        {
            if (OnNavigateClick(e.HitTestInfo))
                return;
            // Each branch sets ViewMode before the target view's StartDate. The ViewMode setter
            // first copies the old view's start into the new view, and the clicked date then
            // overwrites it; in the reverse order the date would land on the view being left.
            if (sender == monthView)
            {
                switch (e.HitTestInfo.HitTest)
                {
                    // A click on a day's "more" area in the month view opens that day in the day
                    // view and marks the event handled; the other cases leave Handled unchanged.
                    case EventHitTest.MoreDown:
                            ViewMode = ViewMode.Day;
                            dayView.StartDate = e.HitTestInfo.DateTime;
                            e.Handled = true;
                        break;
                    // A week-number click opens the week view, choosing the work week or full week
                    // from the radio buttons, or the full week when the buttons were not created.
                    case EventHitTest.WeekNumber:
                            ViewMode = (workWeekButton != null) && 
                                workWeekButton.Checked ? 
                                ViewMode.WorkWeek : ViewMode.Week;
                            weekView.StartDate = e.HitTestInfo.DateTime;
                        break;
                    case EventHitTest.HeaderDate:
                            ViewMode = ViewMode.Day;
                            dayView.StartDate = e.HitTestInfo.DateTime;
                        break;
                }
            }
            else if ((sender == weekView) && 
                (e.HitTestInfo.HitTest == EventHitTest.HeaderDate))
            {
                ViewMode = ViewMode.Day;
                dayView.StartDate = e.HitTestInfo.DateTime;                
            }    
        }

        /// <summary>
        /// Both detail buttons are wired here, so one toggle fires it twice, once for the button
        /// being unchecked and once for the one being checked; the result depends only on which
        /// button is checked afterwards, so repeating it has no further effect.
        /// </summary>
        private void HandleMonthModeChange(object sender, EventArgs e)
        {
            if (modeUpdateCount > 0)
                return;

            // Minimum details clears DisplayTimeAppointments on the active view and full details
            // sets it; other display flags are kept by the bitwise mask.
            if ((minDetailsButton != null) && minDetailsButton.Checked)
                View.DisplayOptions &= ~DisplayOptions.DisplayTimeAppointments;
            else if ((fullDetailsButton != null) && fullDetailsButton.Checked)
                View.DisplayOptions |= DisplayOptions.DisplayTimeAppointments;
        }

        /// <summary>
        /// Ignores changes made from code and reacts only while a week mode is showing, so toggling
        /// the buttons never switches away from the day or month views.
        /// </summary>
        private void HandleWeekModeChange(object sender, EventArgs e)
        {
            if (modeUpdateCount > 0)
                return;

            switch (ViewMode)
            {
                case ViewMode.WorkWeek:
                case ViewMode.Week:
                    // A checked work-week button selects WorkWeek and anything else selects Week;
                    // the ViewMode setter does nothing if the mode already matches.
                    ViewMode = (workWeekButton != null) && 
                        workWeekButton.Checked ? 
                        ViewMode.WorkWeek : ViewMode.Week;
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the specified TEvnetView
        /// </summary> 
        /// <param name="view">
        /// The timebale to update.
        /// </param>
        protected virtual void UpdateView(IEventView view)
        {
            // The view gets the current server, reports date changes back to HandleDateChanged,
            // drops its own border and becomes a child control of the scheduler. Its position and
            // size are set later by UpdateViewSize.
            view.Server = Server;
            view.StartDateChanged += HandleDateChanged;
            view.FinishDateChanged += HandleDateChanged;
            view.BorderStyle = ViewBorderStyle.None;
            view.Parent = this;
        }

        /// <summary>
        /// Updates the specified TEvnetView
        /// </summary> 
        /// <param name="view">
        /// The timebale to update.
        /// </param>
        protected virtual void UpdateViewSize(IEventView view)
        {
            // The view sits directly below the header and date strips and fills the rest of the
            // client area. For example, with a client height of 400 and a ViewHeight of 44 it is
            // placed at y = 44 with a height of 356. Anchoring keeps it sized to the control on
            // later resizes.
            view.Location = new Point(0, ViewHeight);
            view.Size = new Size(ClientRectangle.Width,
  				ClientRectangle.Height - ViewHeight);
            view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | 
                AnchorStyles.Left | AnchorStyles.Right;
            view.Images = eventImages;
        }

        /// <summary>
        /// Updates the nested controls if the scheduler display options 
        /// changed.
        /// </summary>
        protected override void OnDisplayOptionsChanged(bool update)
        {
            // Header and date strip heights depend on the display options, so the views are laid
            // out again after every options change.
            base.OnDisplayOptionsChanged(update);
            UpdateViews();
        }

        /// <summary>
        /// Creates the day timebale.
        /// </summary> 
        /// <returns>
        /// Returns the day view.
        /// </returns>
        protected virtual IDayView CreateDayView()
        {
            // The day view gets no NavigateClick handler; only week and month views can jump to
            // another view through HandleNavigateClick.
            IDayView view = new DayView();
            UpdateView(view);
            return view;
        }

        /// <summary>
        /// Creates the work week timebale.
        /// </summary> 
        /// <returns>
        /// Returns the week view.
        /// </returns>
        protected virtual IWeekView CreateWeekView()
        {
            IWeekView view = new WeekView();
            UpdateView(view);
            view.NavigateClick += HandleNavigateClick;
            return view;
        }

        /// <summary>
        /// Creates the month timebale.
        /// </summary> 
        /// <returns>
        /// Returns the month view.
        /// </returns>
        protected virtual IMonthView CreateMonthView()
        {
            IMonthView view = new MonthView();
            UpdateView(view);
            view.NavigateClick += HandleNavigateClick;
            return view;
        }

        /// <summary>
        /// Creates a timebale options panel.
        /// </summary> 
        /// <returns>
        /// Returns the timebale options panel.
        /// </returns>
        protected virtual Panel CreateOptionsPanel()
        {
            // The panel starts right after the three mode buttons, which GetHitRect puts at 0,
            // ViewModeWidth and twice ViewModeWidth; for example, with a width of 60 the panel
            // starts at 180 and its width is the control width minus 180.
            Panel panel = new Panel();
            panel.Parent = this;
            panel.Left = ViewModeWidth * 3;
            panel.Width = Width - panel.Left;
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | 
                AnchorStyles.Left | AnchorStyles.Right;
            // A transparent background lets the painted header show through behind the radio
            // buttons.
            panel.BackColor = Color.Transparent;
            return panel;
        }

        /// <summary>
        /// Creates the work week options panel.
        /// </summary> 
        protected virtual void CreateWeekOptions()
        {
            // The panel must exist before the buttons, because CreateWeekButtons places them in
            // weekOptionsPanel.
            weekOptionsPanel = CreateOptionsPanel();
            CreateWeekButtons();
        }

        /// <summary>
        /// Creates the month options panel.
        /// </summary> 
        protected virtual void CreateMonthOptions()
        {
            monthOptionsPanel = CreateOptionsPanel();
            CreateMonthButtons();
        }

        /// <summary>
        /// Creates the work week options radio buttons.
        /// </summary> 
        protected virtual void CreateWeekButtons()
        {
            // Without header buttons no radio buttons are created and the fields stay null; the
            // panel itself is still created, because OnViewModeChanged sets its visibility.
            if ((DisplayOptions & DisplayOptions.DisplayHeaderButtons) == 0)
                return;

            // Both buttons use the same offset: the first starts one offset from the panel's left
            // edge, and the second starts one offset after the first button's right edge.
            int left = EventViewConsts.DefaultSchedRadioButtonOffset;

            // The work-week button starts checked, which matches the default reading of "work week
            // unless full week is chosen" used by the week-mode switches.
            workWeekButton = CreateRadioButton(weekOptionsPanel, left, 
                StringConsts.DisplayWorkWeek, true);
            fullWeekButton = CreateRadioButton(weekOptionsPanel, left + 
                workWeekButton.Width + 
                EventViewConsts.DefaultSchedRadioButtonOffset, 
                StringConsts.DisplayFullWeek, false);

            // Handlers are attached after the initial Checked values are set, so creating the
            // buttons does not trigger a mode change.
            workWeekButton.CheckedChanged += HandleWeekModeChange;
            fullWeekButton.CheckedChanged += HandleWeekModeChange;
        }

        /// <summary>
        /// Creates the month options radio buttons.
        /// </summary> 
        protected virtual void CreateMonthButtons()
        {
            if ((DisplayOptions & DisplayOptions.DisplayHeaderButtons) == 0)
                return;

            int left = EventViewConsts.DefaultSchedRadioButtonOffset;

            // Minimum details starts checked; UpdateViews later resets both buttons from the month
            // view's DisplayTimeAppointments flag.
            minDetailsButton = CreateRadioButton(monthOptionsPanel, left, 
                StringConsts.DisplayMinimumDetails, true);
            fullDetailsButton = CreateRadioButton(monthOptionsPanel, left + 
                minDetailsButton.Width + 
                EventViewConsts.DefaultSchedRadioButtonOffset, 
                StringConsts.DisplayFullDetails, false);

            // Handlers are attached only after the initial Checked state is set, so creation does
            // not change the display options.
            minDetailsButton.CheckedChanged += HandleMonthModeChange;
            fullDetailsButton.CheckedChanged += HandleMonthModeChange;
        }

        /// <summary>
        /// Creates an options radio button.
        /// </summary> 
        protected virtual RadioButton CreateRadioButton(Panel parent,
            int left, string text, bool value)
        {
            RadioButton button = new RadioButton();
            button.Parent = parent;
            button.BackColor = Color.Transparent;
            button.Text = text;
            button.AutoSize = true;
            // Setting Checked on a RadioButton also unchecks the other radio buttons in the same
            // parent panel, so each panel behaves as its own group.
            button.Checked = value;
            // The button is centred vertically in a band of header height at the top of the panel
            // using integer division: for example, a header of 24 and a button of 17 gives a top
            // of 3.
            button.SetBounds(left, (HeaderHeight - button.Height) / 2,
                button.Width, button.Height);
            return button;
        }

        /// <summary>
        /// Updates the scheduler component view mode state
        /// </summary>    
        protected virtual void OnViewModeChanged()
        {
            // Each mode shows exactly one view and at most one options panel and hides the rest.
            switch (viewMode)
            {
                case ViewMode.Day:
                    dayView.Visible = true;
                    weekView.Visible = false;
                    monthView.Visible = false;
                    weekOptionsPanel.Visible = false;
                    monthOptionsPanel.Visible = false;
                    break;
                case ViewMode.WorkWeek:
                case ViewMode.Week:
                    // The week view is reused for both week modes; FullWeek tells it which one to
                    // display.
                    weekView.FullWeek = viewMode == ViewMode.Week;
                    // The radio buttons are set from code while modeUpdateCount is raised, so
                    // HandleWeekModeChange ignores the resulting CheckedChanged events; the
                    // finally block lowers the counter even if a handler throws.
                    modeUpdateCount++;
                    try
                    {
                        if (fullWeekButton != null)
                            fullWeekButton.Checked = viewMode == ViewMode.Week;
                        if (workWeekButton != null)
                            workWeekButton.Checked = viewMode != ViewMode.Week;
                    }
                    finally
                    {
                        modeUpdateCount--;
                    }
                    weekView.Visible = true;
                    dayView.Visible = false;
                    monthView.Visible = false;
                    monthOptionsPanel.Visible = false;
                    weekOptionsPanel.Visible = true;
                    break;
                case ViewMode.Month:
                    monthView.Visible = true;
                    dayView.Visible = false;
                    weekView.Visible = false;
                    weekOptionsPanel.Visible = false;
                    monthOptionsPanel.Visible = true;
                    break;
            }
            // After the view is switched, the active view's FinishDate is set to DateTime.MinValue
            // and the view gets the current server. Then the header (button highlight) and date
            // strip are repainted and the calendar is synced to the new range.
            View.FinishDate = DateTime.MinValue;
            View.Server = Server;
            Invalidate(EventHitTest.Header);
            Invalidate(EventHitTest.Date);
            SyncCalendar();
        }

        /// <summary>
        /// Updates the scheduler calendar state
        /// </summary>    
        protected virtual void SyncCalendar()
        {
            // While SyncViewMode is applying a calendar selection, pushing the view's range back
            // into the calendar is skipped, which breaks the calendar-to-view-to-calendar loop.
            if (syncUpdateCount > 0)
                return;
            if (calendar != null)
            {
                ISelection selection = calendar.Selection;
                // The counter stays raised while the calendar's selection and start date are
                // changed; if those changes notify back into Notification, SyncViewMode returns
                // early. The finally block lowers the counter on exceptions too.
                syncUpdateCount++;
                try
                {
                    selection.SelectDates(View.StartDate, View.FinishDate);
                    calendar.StartDate = View.StartDate;
                    calendar.Update();
                }
                finally
                {
                    syncUpdateCount--;
                }
            }
        }

        /// <summary>
        /// Updates the scheduler view mode state from a specified scheduler 
        /// calendar state.
        /// </summary>    
        protected virtual void SyncViewMode(
            ISelection selection, WeekDay weekStart)
        {
            // Skipped while SyncCalendar is writing to the calendar, so the scheduler's own update
            // does not come back as a mode change.
            if (syncUpdateCount > 0)
                return;
            // The start and finish are ordered, so a selection made backwards gives the same
            // range; a MinValue at either end counts as no selection and nothing changes.
            DateTime start = DateTimeUtils.MinDate(selection.SelectionStart,
                selection.SelectionFinish);
            DateTime finish = DateTimeUtils.MaxDate(selection.SelectionStart,
                selection.SelectionFinish);
            if (start != DateTime.MinValue &&
                finish != DateTime.MinValue)
            {
                syncUpdateCount++;
                try
                {
                    // The finish day is included, so the span counts whole days: selecting one day
                    // gives 1, and a start and finish 13 days apart give 14, which picks Month.
                    // Shorter spans pick Week, then WorkWeek only when the range starts on the
                    // calendar's first day of the week, and otherwise Day.
                    TimeSpan span = finish.AddDays(1).Subtract(start);
                    if (span.TotalDays >= 14)
                        ViewMode = ViewMode.Month;
                    else if (span.TotalDays >= Consts.DaysInWeek)
                        ViewMode = ViewMode.Week;
                    else if ((span.TotalDays >= Consts.DaysInWorkWeek) && 
                        (start.DayOfWeek == 
                        DateTimeUtils.GetDayOfWeek(weekStart)))
                            ViewMode = ViewMode.WorkWeek;
                    else
                        ViewMode = ViewMode.Day;
                    // The dates are set after ViewMode, so they land on the newly active view and
                    // replace the start date and MinValue finish that the mode change wrote.
                    View.StartDate = start;
                    View.FinishDate = finish;
                }
                finally
                {
                    syncUpdateCount--;
                }
            }
        }

        /// <summary>
        /// Resets the ViewMode to its default value.
        /// </summary> 
        public virtual void ResetViewMode()
        {
            // Reset and ShouldSerialize methods follow the WinForms designer naming pattern: the
            // designer calls them to restore defaults and to decide whether to write a property
            // into generated code.
            ViewMode = EventViewConsts.DefaultViewMode;
        }

        /// <summary>
        /// Determines whether the ViewMode should be serialized.
        /// </summary> 
        public virtual bool ShouldSerializeViewMode()
        {
            // ViewMode is written only when it differs from the library default.
            return viewMode != EventViewConsts.DefaultViewMode;
        }

        /// <summary>
        /// Determines whether the DayOptions should be serialized.
        /// </summary> 
        public virtual bool ShouldSerializeDayOptions()
        {
            // Each view's options are compared with that view's default, and the month view has
            // its own default constant.
            return DayOptions != EventViewConsts.DefaultDisplayOptions;
        }

        /// <summary>
        /// Determines whether the WeekOptions should be serialized.
        /// </summary> 
        public virtual bool ShouldSerializeWeekOptions()
        {
            return WeekOptions != EventViewConsts.DefaultDisplayOptions;
        }

        /// <summary>
        /// Determines whether the MonthOptions should be serialized.
        /// </summary> 
        public virtual bool ShouldSerializeMonthOptions()
        {
            return MonthOptions != 
                EventViewConsts.DefaultMonthDisplayOptions;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Specifies display mode for the scheduler component.
        /// </summary> 
        [Category("DateView")]
        public virtual ViewMode ViewMode
        {
            get { return viewMode; }
            set 
            { 
                // Assigning the current mode does nothing. Otherwise the start date is read from
                // the view being left, the mode is switched, and the same date is written into the
                // new view, so switching from month to day keeps the month view's start date.
                if (viewMode != value)
                {
                    DateTime startDate = View.StartDate;
                    viewMode = value;
                    View.StartDate = startDate;
                    OnViewModeChanged();
                }
            }
        }

        /// <summary>
        /// The timebale to display.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public IEventView View
        {
            get
            {
                // WorkWeek and Week share the week view, Month uses the month view, and every
                // other value falls back to the day view.
                switch (ViewMode)
                {
                    case ViewMode.WorkWeek:
                    case ViewMode.Week:
                        return WeekView;
                    case ViewMode.Month:
                        return MonthView;
                    default:
                        return DayView;
                }
            }
        }

        /// <summary>
        /// Specifies the Day View options.
        /// </summary> 
        [
            Category("DateView"), Editor(
                "VelneNo.Scheduler.Design.EnumerationEditor, " +
                "VelneNo.Scheduler.Design", typeof(
                    System.Drawing.Design.UITypeEditor))
        ]
        public virtual DisplayOptions DayOptions
        {
            // Per-view options are stored in the views themselves; setting these properties
            // changes only that view and does not call the scheduler's OnDisplayOptionsChanged.
            get { return dayView.DisplayOptions; }
            set { dayView.DisplayOptions = value; }
        }

        /// <summary>
        /// Specifies the Week View options.
        /// </summary> 
        [
            Category("DateView"), Editor(
                "VelneNo.Scheduler.Design.EnumerationEditor, " +
                "VelneNo.Scheduler.Design", typeof(
                    System.Drawing.Design.UITypeEditor))
        ]
        public virtual DisplayOptions WeekOptions
        {
            get { return weekView.DisplayOptions; }
            set { weekView.DisplayOptions = value; }
        }

        /// <summary>
        /// Specifies the Month View options.
        /// </summary> 
        [
            Category("DateView"), Editor(
                "VelneNo.Scheduler.Design.EnumerationEditor, " +
                "VelneNo.Scheduler.Design", typeof(
                    System.Drawing.Design.UITypeEditor))
        ]
        public virtual DisplayOptions MonthOptions
        {
            get { return monthView.DisplayOptions; }
            set { monthView.DisplayOptions = value; }
        }

        /// <summary>
        /// The working time start.
        /// </summary>         
        [Category("DateView")]
        public virtual TimeSpan WorkTimeStart
        {
            // Working hours, holidays and time interval belong to the day view only; the week and
            // month views are not updated by these properties.
            get { return dayView.WorkTimeStart; }
            set { dayView.WorkTimeStart = value; }
        }

        /// <summary>
        /// The collection of holidays.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public virtual IList<DateTime> HolidayDates
        {
            // The returned list belongs to the day view, so changes to it take effect there.
            get { return dayView.HolidayDates; }
        }

        /// <summary>
        /// The working time finish.
        /// </summary>         
        [Category("DateView")]
        public virtual TimeSpan WorkTimeFinish
        {
            get { return dayView.WorkTimeFinish; }
            set { dayView.WorkTimeFinish = value; }
        }

        /// <summary>
        /// The time interval in minutes.
        /// </summary>         
        [Category("DateView")]
        public virtual int TimeInterval
        {
            get { return dayView.TimeInterval; }
            set { dayView.TimeInterval = value; }
        }

        /// <summary>
        /// The day timebale.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public virtual IDayView DayView
        {
            get { return dayView; }
        }

        /// <summary>
        /// The work week view.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public virtual IWeekView WeekView
        {
            get { return weekView; }
        }

        /// <summary>
        /// The month view.
        /// </summary> 
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public virtual IMonthView MonthView
        {
            get { return monthView; }
        }

        /// <summary>
        /// The calendar component. 
        /// </summary>         
        [Category("DateView")]
        public virtual ICalendar Calendar
        {
            get { return calendar; }
            set
            {
                // Replacing the calendar moves the notifier registration from the old selection to
                // the new one, so only the current calendar's selection reaches Notification.
                // Assigning the same calendar again does nothing.
                if (calendar != value)
                {
                    if (calendar != null)
                        calendar.Selection.RemoveNotifier(this);
                    calendar = value;
                    if (calendar != null)
                        calendar.Selection.AddNotifier(this);
                }
            }
        }
        
        #endregion        

        #region Paint

        /// <summary>
        /// Paints the header over the default paint.
        /// </summary>
        protected virtual void PaintHeader(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            // Draws the header's edge only; the mode buttons are painted separately in
            // PaintHeaderButtons.
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
        }

        /// <summary>
        /// Paints the date over the default paint.
        /// </summary>
        protected virtual void PaintDate(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
            // The range text depends on the mode. The day view shows a range when it has more than
            // one day column and a full date otherwise. The week modes always show the range. The
            // month view shows a single month when GetFullMonth reports a whole month and adjusts
            // startDate through ref.
            string date = string.Empty;
            switch (ViewMode)
            {
                case ViewMode.Day:
                    date = dayView.DayColumns.Count > 1 ? 
                        DateTimeFormat.GetLongDateStr(View.StartDate,
                            View.FinishDate) :
                        DateTimeFormat.GetFullDateStr(View.StartDate);
                    break;
                case ViewMode.WorkWeek:
                case ViewMode.Week:
                    date = DateTimeFormat.GetLongDateStr(View.StartDate,
                        View.FinishDate); 
                    break;
                case ViewMode.Month:
                    DateTime startDate = View.StartDate;
                    if (monthView.GetFullMonth(ref startDate))
                        date = DateTimeFormat.GetMonthStr(startDate, 
                            startDate);
                    else
                        date = DateTimeFormat.GetMonthStr(View.StartDate,
                            View.FinishDate);
                    break;
            }
            // The text is shifted right past both navigation arrows. For example, with 16-pixel
            // buttons and an offset of 4 the arrows occupy 4..20 and 24..40, and the text starts
            // at (16 + 4) * 2 + 4 * 2 = 48.
            int buttonsWidth = (ButtonSize.Width + 
                EventViewConsts.DefaultSchedHeaderButtonOffset) * 2 + 
                EventViewConsts.DefaultSchedHeaderButtonOffset * 2;
            rect.X += buttonsWidth;
            rect.Width -= buttonsWidth;
            painter.DrawText(date, rect, 
                TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Paints the timebale button over the default paint.
        /// </summary>
        /// <param name="painter">
        /// The painter to paint the button.
        /// </param>
        /// <param name="hitTestInfo">
        /// The button hit test info.
        /// </param>
        /// <param name="text">
        /// The button text.
        /// </param>
        protected virtual void PaintButton(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo, string text)
        {
            // The painter's style has already been chosen in InitPainter for the button's selected
            // and hot state, so this only draws the edge and the centred label.
            Rectangle rect = hitTestInfo.Rectangle;
            painter.DrawEdge(ref rect, true);
            painter.DrawText(text, rect, TextFormatFlags.HorizontalCenter |
                TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Paints the day button over the default paint.
        /// </summary>
        protected virtual void PaintDay(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            PaintButton(painter, hitTestInfo, StringConsts.DefaultDayString);
        }

        /// <summary>
        /// Paints the week button over the default paint.
        /// </summary>
        protected virtual void PaintWeek(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            PaintButton(painter, hitTestInfo, StringConsts.DefaultWeekString);
        }

        /// <summary>
        /// Paints the month button over the default paint.
        /// </summary>
        protected virtual void PaintMonth(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            PaintButton(painter, hitTestInfo, StringConsts.DefaultMonthString);
        }

        /// <summary>
        /// Paints the previous date over the default paint.
        /// </summary>
        protected virtual void PaintPrevDate(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            // The Office2010 look draws the arrow as a filled triangle; other looks use the normal
            // or hot image from the image list depending on hitTestInfo.Selected, which
            // InitPainter sets from the mouse position.
            Rectangle rect = hitTestInfo.Rectangle;
            if (Look == ControlViewLook.Office2010)
            {
                painter.DrawEdge(ref rect, true);
                // The rectangle is shrunk by a quarter of its size on each side: a 16 by 16 area
                // becomes 8 by 8 at offset 4, 4. The triangle then points left from the right edge
                // to the vertical middle of the left edge.
                rect.Inflate(-rect.Width / 4, -rect.Height / 4);
                painter.Style.BrushStyle.Brush = new SolidBrush(
                    EventStyles2010Consts.DefaultPrevNextDateColor);
                Point[] points = new Point[]
                {
                    new Point(rect.Right, rect.Top),
                    new Point(rect.Right, rect.Bottom),
                    new Point(rect.Left, (rect.Top + rect.Bottom) / 2),
                };
                painter.DrawPolygon(points, true);
            }
            else
                PaintImage(painter, hitTestInfo, (hitTestInfo.Selected == true) ?
                    Images.PrevDateHotImage : Images.PrevDateImage, ref rect);            
        }

        /// <summary>
        /// Paints the next date over the default paint.
        /// </summary>
        protected virtual void PaintNextDate(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            Rectangle rect = hitTestInfo.Rectangle;
            if (Look == ControlViewLook.Office2010)
            {
                painter.DrawEdge(ref rect, true);
                // The same shrinking is used as for the previous-date arrow, but the triangle
                // points right, from the left edge to the middle of the right edge.
                rect.Inflate(-rect.Width / 4, -rect.Height / 4);
                painter.Style.BrushStyle.Brush = new SolidBrush(
                    EventStyles2010Consts.DefaultPrevNextDateColor);
                Point[] points = new Point[]
                {
                    new Point(rect.Left, rect.Top),
                    new Point(rect.Left, rect.Bottom),
                    new Point(rect.Right, (rect.Top + rect.Bottom) / 2),
                };
                painter.DrawPolygon(points, true);
            }
            else
                PaintImage(painter, hitTestInfo, (hitTestInfo.Selected == true) ?
                    Images.NextDateHotImage : Images.NextDateImage, ref rect);            
        }

        /// <summary>
        /// Paints the timebale buttons over the default paint.
        /// </summary>
        protected virtual void PaintHeaderButtons(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            // One hit-test object is reused by changing HitTest before each GetHitRect call, which
            // rewrites its Rectangle. When the Before custom-draw hook returns true, both the
            // default painting and the After hook are skipped for that button.
            hitTestInfo.HitTest = EventHitTest.Month;
            if (GetHitRect(hitTestInfo))
            {
                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                {
                    PaintMonth(painter, hitTestInfo);
                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                }
            }
            hitTestInfo.HitTest = EventHitTest.Week;
            if (GetHitRect(hitTestInfo))
            {
                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                {
                    PaintWeek(painter, hitTestInfo);
                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                }
            }
            hitTestInfo.HitTest = EventHitTest.Day;
            if (GetHitRect(hitTestInfo))
            {
                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                {
                    PaintDay(painter, hitTestInfo);
                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                }
            }
        }
        
        /// <summary>
        /// Paints the headers of the EventView.
        /// </summary>
        public override void PaintView(IViewPainter painter, Rectangle rect)
        {
            // The base paints first. Then the header, the date strip, the three mode buttons and
            // the two arrows are drawn in that order, so the buttons and arrows are drawn over the
            // strips that contain them. Each area is drawn only if GetHitRect recognises it, and
            // no header area is drawn when DisplayHeaders is off.
            base.PaintView(painter, rect);
            IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
            hitTestInfo.HitTest = EventHitTest.Header;
            if (GetHitRect(hitTestInfo))
            {
                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                {
                    PaintHeader(painter, hitTestInfo);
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
            // The hit-test object is passed on and its HitTest is overwritten inside
            // PaintHeaderButtons before it is reset here for the arrows.
            PaintHeaderButtons(painter, hitTestInfo);
            hitTestInfo.HitTest = EventHitTest.PrevDate;
            if (GetHitRect(hitTestInfo))
            {
                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                {
                    PaintPrevDate(painter, hitTestInfo);
                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                }
            }
            hitTestInfo.HitTest = EventHitTest.NextDate;
            if (GetHitRect(hitTestInfo))
            {
                if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
                {
                    PaintNextDate(painter, hitTestInfo);
                    OnCustomDraw(painter, DrawStage.After, hitTestInfo);
                }
            }
        }

        #endregion        
        
        #region Init Painter

        /// <summary>
        /// Initializes the painter.
        /// </summary>
        /// <param name="painter">
        /// The painter to initialize.
        /// </param>
        /// <param name="hitTestInfo">
        /// The hit test information to use.
        /// </param>
        protected override void InitPainter(IViewPainter painter, 
            IEventHitTestInfo hitTestInfo)
        {
            base.InitPainter(painter, hitTestInfo);
            // The first switch picks styles for the strips and arrows and decides whether a mode
            // button is selected, meaning it matches the current ViewMode. The second switch picks
            // one of four button styles from selected and hover state. Other hit codes keep the
            // style set by the base.
            bool selected = false;
            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.Header:
                    painter.Style = Style.HeaderStyle;
                    break;
                case EventHitTest.Date:
                    painter.Style = Style.DateStyle;
                    break;
                case EventHitTest.Day:
                    selected = ViewMode == ViewMode.Day;
                    break;
                case EventHitTest.PrevDate:
                case EventHitTest.NextDate:
                    painter.Style = Style.PrevNextDateStyle;
                    // The arrow's Selected flag is set from the pointer position here, and
                    // PaintPrevDate and PaintNextDate read it to choose the hot image.
                    hitTestInfo.Selected = PointInRect(hitTestInfo.Rectangle,
                        PointToClient(MousePosition));
                    if (hitTestInfo.Selected)
                        painter.Style = Style.PrevNextDateHotStyle;
                    break;
                case EventHitTest.Week:
                    selected = (ViewMode == ViewMode.Week) || 
                        (ViewMode == ViewMode.WorkWeek);
                    break;
                case EventHitTest.Month:
                    selected = ViewMode == ViewMode.Month;
                    break;
                default:
                    selected = false;
                    break;
            }
            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.Day:
                case EventHitTest.Week:
                case EventHitTest.Month:
                    // Selected and hover state map to four styles: active-hot, active, hot and
                    // plain. For example, the Week button in WorkWeek mode with the pointer over
                    // it gets ButtonActiveHotStyle.
                    bool hotState = PointInRect(hitTestInfo.Rectangle,
                        PointToClient(MousePosition));
                    if (selected)
                        painter.Style = hotState ? Style.ButtonActiveHotStyle :
                            Style.ButtonActiveStyle;
                    else
                        painter.Style = hotState ? Style.ButtonHotStyle :
                            Style.ButtonStyle;
                    break;
            }
            // The chosen style is initialised with the area's rectangle before drawing.
            painter.Style.Init(hitTestInfo.Rectangle);
        }

        #endregion        
        
        #region GetHitRect
        
        /// <summary>
        /// Retrieves the hit test rectange.
        /// </summary>
        /// <param name="hitTestInfo">
        /// The hit test information to use.
		/// </param>
        /// <returns>
        /// True, if the hit code has been recognized, otherwise false.  
        /// </returns>
        public override bool GetHitRect(IEventHitTestInfo hitTestInfo)
        {
            // The View area is always recognised; every other area exists only when DisplayHeaders
            // is on, so hit tests and painting of the strips are off together.
            if (hitTestInfo.HitTest != EventHitTest.View)
                if ((DisplayOptions & DisplayOptions.DisplayHeaders) == 0)
                    return false;
            // By default an area spans the full client width from x = 0; the cases below narrow
            // it. Headers and mode buttons are at the top, and the date strip and arrows start at
            // HeaderHeight. For example, with HeaderHeight 24 and DateHeight 20 the View area is
            // 0..44 and the Date area is 24..44.
            int left = 0;
            int top = 0;
            int right = ClientRectangle.Width;
            int bottom = 0;
            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.View:
                    top = 0;
                    bottom = ViewHeight;
                    break;
                case EventHitTest.Header:
                    top = 0;
                    bottom = top + HeaderHeight;
                    break;
                case EventHitTest.Date:
                    top = HeaderHeight;
                    bottom = top + DateHeight;
                    break;
                case EventHitTest.Day:
                    top = 0;
                    bottom = HeaderHeight;
                    // The Day button is sized by the constant, while Week and Month use the
                    // ViewModeWidth property; the two give the same value unless a subclass
                    // overrides ViewModeWidth.
                    right = EventViewConsts.DefaultViewModeWidth;
                    break;
                case EventHitTest.PrevDate:
                    // Both arrows sit one offset below the top of the date strip. PrevDate starts
                    // one offset from the left edge, and NextDate starts after PrevDate's width
                    // plus a second offset.
                    top = HeaderHeight + 
                        EventViewConsts.DefaultSchedHeaderButtonOffset;
                    bottom = top + ButtonSize.Height;
                    left = EventViewConsts.DefaultSchedHeaderButtonOffset;
                    right = left + ButtonSize.Width;
                    break;
                case EventHitTest.NextDate:
                    top = HeaderHeight + 
                        EventViewConsts.DefaultSchedHeaderButtonOffset;
                    bottom = top + ButtonSize.Height;
                    left = ButtonSize.Width + 
                        EventViewConsts.DefaultSchedHeaderButtonOffset * 2;
                    right = left + ButtonSize.Width;
                    break;
                case EventHitTest.Week:
                    top = 0;
                    bottom = HeaderHeight;
                    left = ViewModeWidth;
                    right = left + ViewModeWidth;
                    break;
                case EventHitTest.Month:
                    top = 0;
                    bottom = HeaderHeight;
                    left = ViewModeWidth * 2;
                    right = left + ViewModeWidth;
                    break;
                
                // Unknown hit codes get no rectangle, and callers skip painting or hit testing for
                // them.
                default:
                    return false;
            }
            hitTestInfo.Rectangle = new Rectangle(left, top,
                right - left, bottom - top);
            return true;
        }

        #endregion        

        #region GetHitTest

        /// <summary>
        /// Retrieves the hit code of a specified point.
        /// </summary>
        /// <param name="xPos">
        /// The X co-ordinate to test.
        /// </param>
        /// <param name="yPos">
        /// The Y co-ordinate to test.
        /// </param>
        /// <param name="hitTestInfo">
        /// The hit test information to initialize.
        /// </param>
        /// <returns>
        /// True, if the point has been hit, otherwise false.
        /// </returns>
        public override bool GetHitTest(int xPos, int yPos,
            IEventHitTestInfo hitTestInfo)
        {
            // Areas recognised by the base class take priority; only the strips above the views
            // are tested here.
            if (base.GetHitTest(xPos, yPos, hitTestInfo))
                return true;
            if (TestArea(EventHitTest.View, hitTestInfo, xPos, yPos))
            {
                // Points beside the control inside the strips' height count as NoWhere.
                if ((xPos < 0) || (xPos >= ClientRectangle.Width))
                {
                    hitTestInfo.HitTest = EventHitTest.NoWhere;
                    return false;
                }    
                // Inside the header the mode buttons are tested before the header itself, so a
                // click on a button reports Day, Week or Month rather than Header. Inside the date
                // strip the arrows are likewise tested before the strip.
                if (TestArea(EventHitTest.Header, hitTestInfo, xPos, yPos))
                {
                    if (TestArea(EventHitTest.Day, hitTestInfo, xPos, yPos))
                        return true;
                    if (TestArea(EventHitTest.Week, hitTestInfo, xPos, yPos))
                        return true;
                    if (TestArea(EventHitTest.Month, hitTestInfo, xPos, yPos))
                        return true;
                    hitTestInfo.HitTest = EventHitTest.Header;
                    return true;
                }
                if (TestArea(EventHitTest.Date, hitTestInfo, xPos, yPos))
                {
                    if (TestArea(EventHitTest.PrevDate, hitTestInfo, 
                        xPos, yPos))
                            return true;
                    if (TestArea(EventHitTest.NextDate, hitTestInfo, 
                        xPos, yPos))
                            return true;
                    hitTestInfo.HitTest = EventHitTest.Date;
                    return true;
                }    
                // A point in the View area that is in neither strip reports NoWhere and false.
                hitTestInfo.HitTest = EventHitTest.NoWhere;
                return false;
            }
            else
                return false;
        }

        #endregion        

        #region Style

        /// <summary>
        /// Creates the style for this control.
        /// </summary>         
        protected override IControlViewStyle CreateStyle()
        {
            // The style must implement ISchedViewStyle, because the Style property casts with as
            // and most painting and layout code reads its entries directly.
            return new SchedViewStyle();
        }        

        #endregion

        #region Calc

        /// <summary>
        /// The size of timebale button.
        /// </summary>
        protected virtual Size ButtonSize
        {
            // Arrow buttons take the size of the images in the image list, so changing images also
            // moves the date text and the arrow hit areas.
            get { return Images.Images.ImageSize; }
        }

        /// <summary>
        /// The style of the controle.
        /// </summary>         
        [ Browsable(false), DesignerSerializationVisibility(
            DesignerSerializationVisibility.Hidden) ]
        public ISchedViewStyle Style
        {
            get { return base.Style as ISchedViewStyle; }
        }

        /// <summary>
        /// The timebale header height.
        /// </summary>
        protected override int HeaderHeight
        {
            get
            {
                // The header strip exists only when both DisplayHeaders and DisplayHeaderButtons
                // are set. Its height is the font height plus the offset on each side: for
                // example, a 15-pixel font and an offset of 3 give 21. Otherwise it is 0, and the
                // date strip moves up to y = 0.
                return ((DisplayOptions & DisplayOptions.DisplayHeaders) != 0) &&
                    ((DisplayOptions & DisplayOptions.DisplayHeaderButtons) != 0) ?
                        Style.HeaderStyle.FontStyle.Font.Height + 
                            EventViewConsts.DefaultSchedHeaderOffset * 2 :
                        0;
            }
        }

        /// <summary>
        /// The view mode width.
        /// </summary>
        protected virtual int ViewModeWidth
        {
            get { return EventViewConsts.DefaultViewModeWidth; }
        }

        /// <summary>
        /// The timebale date height.
        /// </summary>
        protected override int DateHeight
        {
            get
            {
                // The date strip needs only DisplayHeaders and is sized from the date style's font
                // in the same way as the header.
                return ((DisplayOptions & DisplayOptions.DisplayHeaders) != 0) ?
                    Style.DateStyle.FontStyle.Font.Height +
                        EventViewConsts.DefaultSchedDateOffset * 2 : 0;
            }
        }

        /// <summary>
        /// The timebale view height.
        /// </summary>
        protected virtual int ViewHeight
        {
            // Total height of the strips above the views; UpdateViewSize places the views at this
            // offset.
            get { return HeaderHeight + DateHeight; }
        }
        #endregion

        #region Tooltips

        /// <summary>
        /// Determines whether the timebale needs to show the hint.
        /// </summary>
        protected override bool ShouldShowHint(IEventHitTestInfo hitTestInfo)
        {
            // Tooltips are offered only for the two navigation arrows, and only when
            // DisplayTooltips is on.
            if ((DisplayOptions & DisplayOptions.DisplayTooltips) == 0)
                return false;
            return 
                (hitTestInfo.HitTest == EventHitTest.PrevDate) ||
                (hitTestInfo.HitTest == EventHitTest.NextDate);
        }

        /// <summary>
        /// Shows the timebale hint.
        /// </summary>
        protected override void ShowHint(IEventHitTestInfo hitTestInfo)
        {
            // A new tooltip is created only when the pointer moves to a different area; staying
            // over the same arrow keeps the current tooltip.
            if (toolTipHitTest != hitTestInfo.HitTest)
            {
                DisableTooltip();
                toolTipHitTest = hitTestInfo.HitTest;
                CreateTooltip(hitTestInfo);
            }
        }

        /// <summary>
        /// Creates a timebale hint..
        /// </summary>
        protected override void CreateTooltip(IEventHitTestInfo hitTestInfo)
        {
            // Other hit codes show nothing, although toolTipHitTest has already been updated by
            // ShowHint.
            switch (hitTestInfo.HitTest)
            {
                case EventHitTest.PrevDate:
                    ToolTip.Show(StringConsts.PrevDateToolTip, this);
                    break;
                case EventHitTest.NextDate:
                    ToolTip.Show(StringConsts.NextDateToolTip, this);
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the nested controls.
        /// </summary>
        protected virtual void UpdateViews()
        {
            // All three views are resized, not just the visible one, so any of them can be shown
            // later without another layout pass.
            UpdateViewSize(dayView);
            UpdateViewSize(monthView);
            UpdateViewSize(weekView);
            // The detail buttons are set from the month view's DisplayTimeAppointments flag while
            // modeUpdateCount is raised, so HandleMonthModeChange does not write the same flag
            // back.
            modeUpdateCount++;
            try
            {
                if (fullDetailsButton != null)
                    fullDetailsButton.Checked = (monthView.DisplayOptions &
                        DisplayOptions.DisplayTimeAppointments) != 0;
                if (minDetailsButton != null)
                    minDetailsButton.Checked = (monthView.DisplayOptions &
                        DisplayOptions.DisplayTimeAppointments) == 0;
            }
            finally
            {
                modeUpdateCount--;
            }
        }

        /// <summary>
        /// Creates the timebale handle.
        /// </summary>
        protected override void CreateHandle()
        {
            // Layout waits until the handle exists, because view sizes depend on ClientRectangle
            // and on font heights in the style.
            base.CreateHandle();
            UpdateViews();
        }

        /// <summary>
        /// Determines whether the timebale needs to invalidate the area.
        /// </summary>
        protected override bool ShouldInvalidate(EventHitTest hitTest)
        {
            // Only the mode buttons and arrows are repainted on demand, because their styles
            // change with hover and selection; the header and date strips are repainted through
            // explicit Invalidate calls.
            switch (hitTest)
            {
                case EventHitTest.Day:
                case EventHitTest.NextDate:
                case EventHitTest.PrevDate:
                case EventHitTest.Week:
                case EventHitTest.Month:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Handles the mouse down event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only left clicks act. Day, Week and Month switch the mode, with Week choosing work
            // week or full week from the radio buttons. The arrows call ShiftLeft or ShiftRight on
            // the active view, which raises its date-changed events and through them the calendar
            // sync.
            if (e.Button == MouseButtons.Left)
            {
                IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
                hitTestInfo.Init();
                if (GetHitTest(e.X, e.Y, hitTestInfo))
                    switch (hitTestInfo.HitTest)
                    {
                        case EventHitTest.Day:
                            ViewMode = ViewMode.Day;
                            break;
                        case EventHitTest.Week:
                            ViewMode = (workWeekButton != null) && 
                                workWeekButton.Checked ? 
                                ViewMode.WorkWeek : ViewMode.Week;
                            break;
                        case EventHitTest.Month:
                            ViewMode = ViewMode.Month;
                            break;
                        case EventHitTest.PrevDate:
                            View.ShiftLeft();
                            break;
                        case EventHitTest.NextDate:
                            View.ShiftRight();
                            break;
                    }    
            }
        }

        /// <summary>
        /// Handles the notifier events.
        /// </summary>
        /// <param name="sender">
        /// The notifier instance.
        /// </param>
        /// <param name="e">
        /// An argument to handle.  
        /// </param>
        public override void Notification(object sender, EventArgs e)
        {
            // Only Invalidate notifications from the attached calendar's selection change the view
            // mode; every notification, including these, is still passed to the base class.
            if ((calendar != null) && (sender == calendar.Selection))
            {
                NotifyEventArgs notifyEventArgs = e as NotifyEventArgs;
                if (notifyEventArgs != null)
                    if (notifyEventArgs.Reason == NotifyReason.Invalidate)
                        SyncViewMode(calendar.Selection, 
                            calendar.FirstDayOfWeek);
            }
            base.Notification(sender, e);
        }

        /// <summary>
        /// Releases the resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached and references dropped only for managed disposal. Removing the
            // notifier stops the calendar's selection from calling into this control after it is
            // gone.
            if (disposing)
            {
                if (workWeekButton != null)
                {
                    workWeekButton.CheckedChanged -= HandleWeekModeChange;
                    workWeekButton = null;
                }
                if (fullWeekButton != null)
                {
                    fullWeekButton.CheckedChanged -= HandleWeekModeChange;
                    fullWeekButton = null;
                }
                if (minDetailsButton != null)
                {
                    minDetailsButton.CheckedChanged -= HandleMonthModeChange;
                    minDetailsButton = null;
                }
                if (fullDetailsButton != null)
                {
                    fullDetailsButton.CheckedChanged -= HandleMonthModeChange;
                    fullDetailsButton = null;
                }
                if (calendar != null)
                {
                    if (calendar.Selection != null) // null once the calendar is disposed
                        calendar.Selection.RemoveNotifier(this);
                    calendar = null;
                }
            }
            // The base disposal runs last, after the scheduler has detached its own handlers and
            // notifier registration.
            base.Dispose(disposing);
        }
        #endregion             
    }
}
