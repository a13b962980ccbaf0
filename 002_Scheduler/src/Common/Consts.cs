/*
 * Provides process-wide error reporting and shared calendar constants. ErrorHandler.Error handles
 * an exception according to one static behavior setting: it shows a modal message box, rethrows,
 * or does nothing for any behavior value the switch does not list. Consts groups fixed time
 * arithmetic with static defaults that can be changed at run time: sizes in pixels, border style,
 * look, week start, and standard or custom .NET date and time format strings.
 */
using System;
using System.Globalization;

namespace VelneNo.Scheduler.Common
{
  public sealed class ErrorHandler
  {
    private static ErrorBehavior errorBehavior = ErrorBehavior.Message;

    private ErrorHandler()
    {
    }

    public static void Error(Exception exception)
    {
      // A null exception is ignored under every behavior setting.
      if (exception == null)
        return;
      switch (errorBehavior)
      {
        case ErrorBehavior.Message:
          System.Windows.Forms.MessageBox.Show(exception.Message, StringConsts.ErrorText,
            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          break;
        // With this setting the error reaches whoever called Error, instead of being shown to the
        // user.
        case ErrorBehavior.Exception:
          throw exception;
      }
    }

    /// <summary>
    /// Static, so one value applies to every caller in the process and affects all later Error
    /// calls.
    /// </summary>
    public static ErrorBehavior ErrorBehavior
    {
      get
      {
        return errorBehavior;
      }
      set
      {
        errorBehavior = value;
      }
    }
  }

  public sealed class Consts
  {
    // Constants

    public const int DaysInWorkWeek = 5;

    public const int DaysInWeek = 7;

    public const int MinutesInHour = 60;

    /// <summary>
    /// C# const fields are resolved by dependency, not by the order they are declared, so using
    /// HoursInDay before its declaration is valid and gives 60 * 24 = 1440.
    /// </summary>
    public const int MinutesInDay = MinutesInHour * HoursInDay;

    public const int MinutesInHalfHour = MinutesInHour / 2;

    public const int SecondsInMinute = 60;

    public const int HoursInDay = 24;

    /// <summary>
    /// Evaluates to 60 * 60 * 24 = 86400.
    /// </summary>
    public const int SecondsInDay = SecondsInMinute * MinutesInHour * HoursInDay;

    public const int MonthsInYear = 12;

    public const int WeeksInYear = 52;

    /// <summary>
    /// 60 seconds times 1000 milliseconds.
    /// </summary>
    public const int MilliSecondsInMinute = 60000;

    // Defaults

    public static int DefaultShadowSize = 5;//px
    /// <summary>
    /// These defaults are static but not const, so a change at run time is seen by every later
    /// reader instead of being fixed at compile time.
    /// </summary>
    public static int DefaultGlossSize = 12;//px
    public static bool DefaultHideSelection = false;

    // Control defaults

    public static int DefaultViewWidth = 100;//px
    public static int DefaultViewHeight = 100;//px
    public static ViewBorderStyle DefaultBorderStyle = ViewBorderStyle.FixedSingle;
    public static ControlViewLook DefaultControlViewLook = ControlViewLook.Office2010;
    public static VelneNo.Scheduler.Common.WeekDay DefaultFirstDayOfWeek = VelneNo.Scheduler.Common.WeekDay.None;
    /// <summary>
    /// Read once, when the type is initialized, from the current culture. DayOfWeek numbers Sunday
    /// as 0, so the + 1 moves the value up by one before the cast to WeekDay; for example Monday
    /// (1) becomes WeekDay value 2.
    /// </summary>
    public static VelneNo.Scheduler.Common.WeekDay DefaultStartOfWeek =
      (VelneNo.Scheduler.Common.WeekDay)((int)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek + 1);

    /// <summary>
    /// Standard .NET format strings: "D" is the long date pattern, "d" the short date pattern and
    /// "t" the short time pattern.
    /// </summary>
    public static string DefaultLongDateFormat = "D";
    public static string DefaultShortDateFormat = "d";
    public static string DefaultIntermediateDateFormat = "d";
    public static string DefaultFullDateFormat = "D";
    public static string DefaultCompactDateFormat = "d MMM"; 

    /// <summary>
    /// On its own, "d" would be read as the standard short-date format. The "%" forces the custom
    /// day-of-month specifier, so the fifth formats as "5".
    /// </summary>
    public static string DefaultSingleDayFormat = "%d";
    public static string DefaultDayOfWeekFormat = "dddd";
    public static string DefaultShortDayOfWeekFormat = "ddd";
    public static string DefaultTimeFormat = "t";
    /// <summary>
    /// Composite templates for String.Format: {0} and {1} are two formatted values, for example a
    /// start and an end giving "9:00 - 10:00".
    /// </summary>
    public static string DefaultLongTimeStr = "{0} - {1}";
    public static string DefaultLongDateStr = "{0} - {1}";
    public static string DefaultDayOfMonthDateStr = "{0} {1}";
    public static string DefaultShortMonthFormat = "MMMM";
    public static string DefaultLongMonthFormat = "MMMM yyyy"; 

    /// <summary>
    /// The private constructor blocks instances; every member is static or const.
    /// </summary>
    private Consts()
    {
    }
  }
}
