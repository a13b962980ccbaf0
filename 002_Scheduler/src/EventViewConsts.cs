using System;
using System.Drawing;
using System.Windows.Forms;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler
{
  /// <summary>
  /// The defaults of the event views (day, week, month views and the scheduler).
  /// </summary>
  public sealed class EventViewConsts
  {
    /// <summary>
    /// Holds only static defaults; the private constructor keeps the class from being instantiated.
    /// </summary>
    private EventViewConsts()
    {
    }

    // Image indexes in the event images strip

    public static int DefaultAlarmImage = 0;
    /// <summary>
    /// Each value is a position in the event images strip, so the numbers must stay in step with
    /// the order of images in that strip.
    /// </summary>
    public static int DefaultRecurrenceImage = 1;
    public static int DefaultRecurrenceCancelImage = 2;
    public static int DefaultPrevDateImage = 3;
    public static int DefaultNextDateImage = 4;
    public static int DefaultPrevDateHotImage = 5;
    public static int DefaultNextDateHotImage = 6;
    public static int DefaultPrevAppointmentImage = 7;
    public static int DefaultNextAppointmentImage = 8;
    public static int DefaultPrevAppointmentInactiveImage = 9;
    public static int DefaultNextAppointmentInactiveImage = 10;
    /// <summary>
    /// These fields are mutable statics. Assigning one changes the default for every view that
    /// reads it afterwards.
    /// </summary>
    public static Color DefaultTransparentColor = Color.Fuchsia;

    // Behaviour

    public static bool DefaultAllowDrag = true;
    public static bool DefaultSmoothScroll = false;
    public static bool DefaultFullWeek = true;
    public static int DefaultAppointmentHintDelay = 1000;//ms
    public static int DefaultTooltipDelay = 500;//ms
    public static ScrollBars DefaultScrollBars = ScrollBars.Vertical;
    public static ViewMode DefaultViewMode = ViewMode.Day;
    /// <summary>
    /// Flags combine, so the work week is Monday through Friday by default.
    /// </summary>
    public static WeekDay DefaultWorkDays = WeekDay.Monday | WeekDay.Tuesday | WeekDay.Wednesday | WeekDay.Thursday | WeekDay.Friday;
    public static EventOptions DefaultEventOptions = EventOptions.WantF2Key | EventOptions.ScrollOnDrag;
    public static DisplayOptions DefaultDisplayOptions = DisplayOptions.DisplayHeaders | DisplayOptions.DisplayAlarmImage |
      DisplayOptions.DisplayTooltips | DisplayOptions.DisplayEditHint | DisplayOptions.DisplayTimeRuler |
      DisplayOptions.DisplayMoreUpDown | DisplayOptions.DisplayMorePrevNext | DisplayOptions.DisplayTimeAppointments |
      DisplayOptions.DisplayHeaderButtons;
    /// <summary>
    /// Differs from DefaultDisplayOptions: it adds DisplayWeekNumbers and drops DisplayTimeRuler.
    /// MonthView applies it in InitializeComponent and compares against it when deciding whether to
    /// serialize.
    /// </summary>
    public static DisplayOptions DefaultMonthDisplayOptions = DisplayOptions.DisplayHeaders | DisplayOptions.DisplayAlarmImage |
      DisplayOptions.DisplayTooltips | DisplayOptions.DisplayEditHint | DisplayOptions.DisplayMoreUpDown |
      DisplayOptions.DisplayMorePrevNext | DisplayOptions.DisplayWeekNumbers | DisplayOptions.DisplayTimeAppointments |
      DisplayOptions.DisplayHeaderButtons;

    // Day view

    public static int DefaultStartWorkingHour = 8;
    /// <summary>
    /// Working hours run from 8 to 17.
    /// </summary>
    public static int DefaultFinishWorkingHour = 17;
    /// <summary>
    /// 30 minutes splits a day into 24 * 60 / 30 = 48 slots.
    /// </summary>
    public static int DefaultTimeInterval = 30;//min, divides a day
    public static int DefaultItemHeight = 20;//px
    public static int DefaultItemSpace = 2;//px
    public static string DefaultRulerHeader = string.Empty;

    // Month view

    public static int DefaultWeeksInView = 5;

    // Sizes

    public static int DefaultAppointmentOffset = 3;//px
    /// <summary>
    /// The month view centers the drag bar on a bar end by subtracting half of this: 6 / 2 = 3
    /// pixels.
    /// </summary>
    public static int DefaultDragBarSize = 6;//px
    public static int DefaultDragDelta = 4;//px
    public static int DefaultMoreButtonsWidth = 16;//px
    public static int DefaultMoreButtonsHeight = 14;//px
    /// <summary>
    /// Gap between a more button and the right edge of its day cell.
    /// </summary>
    public static int DefaultMoreButtonsOffset = 2;//px
    public static int DefaultTimeKindWidth = 6;//px
    public static int DefaultTimeRulerTodayAreaHeight = 3;//px
    public static int DefaultViewModeWidth = 80;//px
    public static int DefaultSchedDateOffset = 6;//px
    public static int DefaultSchedHeaderOffset = 4;//px
    public static int DefaultSchedHeaderButtonOffset = 4;//px
    public static int DefaultSchedRadioButtonOffset = 8;//px

    // Reminder times offered by the dialogs; the first is "0 minutes"

    public static TimeSpan[] Reminders = new TimeSpan[] {
      TimeSpan.Zero, TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(10), TimeSpan.FromMinutes(15), TimeSpan.FromMinutes(30),
      TimeSpan.FromHours(1), TimeSpan.FromHours(2), TimeSpan.FromHours(3), TimeSpan.FromHours(4), TimeSpan.FromHours(8),
      TimeSpan.FromHours(12), TimeSpan.FromDays(1), TimeSpan.FromDays(2), TimeSpan.FromDays(3), TimeSpan.FromDays(4),
      TimeSpan.FromDays(7), TimeSpan.FromDays(14) };
  }
}
