/*
 * Holds the library's user-visible texts as public static string fields, each initialized to an
 * English default, so any code can read or replace them at run time. Localize overwrites most of
 * them from the string resources embedded in this assembly; the fields it does not assign, such as
 * the reminder-interval and tooltip patterns, keep their defaults unless other code sets them.
 * Strings with {0}-style placeholders are composite-format patterns. The class never runs Localize
 * itself, so the fields hold the defaults until something calls it.
 */
using System;
using System.Resources;
using System.Reflection;

namespace VelneNo.Scheduler.Common
{
    /// <summary>
    /// Keeps string constants used in the library.
    /// </summary>
    [CLSCompliant(false)]
    public sealed class StringConsts
    {
        /// <summary>
        /// The private constructor keeps code outside the class from creating instances; every
        /// member is static.
        /// </summary>
        private StringConsts( )
        {
        }

        #region Localizable strings

        /// <summary>
        /// Reads each text from the resource set for the current UI culture, falling back to the
        /// neutral resources, and assigns it over the field's current value. It can be called again
        /// after CurrentUICulture changes, to reload the texts. Fields are written in the order
        /// listed, so a failure part way through leaves the earlier fields updated and the later
        /// ones unchanged.
        /// </summary>
        public static void Localize( )
        {
            // The base name must equal the manifest resource name compiled into the executing
            // assembly, here the namespace-qualified class name; a new ResourceManager is built on
            // every call.
            ResourceManager rm = new ResourceManager( "VelneNo.Scheduler.Common.StringConsts", Assembly.GetExecutingAssembly( ) );
            // Resource keys are not the field names: many follow a control prefix plus dialog
            // suffix, so LocationCaption is read from laLocation_AppDlg. Renaming a field needs no
            // resource change, but a key in the resources must be matched here exactly as written.
            try
            {
                // GetString returns null for a key absent from every fallback resource set, and
                // that null replaces the English default, so each key listed here must exist in
                // the neutral resources.
                ErrorText = rm.GetString( "ErrorText" );
                DefaultDayString = rm.GetString( "DefaultDaySting" );
                DefaultWeekString = rm.GetString( "DefaultWeekSting" );
                DefaultMonthString = rm.GetString( "DefaultMonthSting" );
                DefaultFromDateString = rm.GetString( "DefaultFromDateString" );
                DefaultToDateString = rm.GetString( "DefaultToDateString" );
                PrevAppointment = rm.GetString( "PrevAppointment" );
                NextAppointment = rm.GetString( "NextAppointment" );
                DeleteAllRecurrences = rm.GetString( "DeleteAllRecurrences" );
                EditAllRecurrences = rm.GetString( "EditAllRecurrences" );
                AddItemHint = rm.GetString( "AddItemHint" );
                PrevDateToolTip = rm.GetString( "PrevDateToolTip" );
                NextDateToolTip = rm.GetString( "NextDateToolTip" );
                DisplayWorkWeek = rm.GetString( "DisplayWorkWeek" );
                DisplayFullWeek = rm.GetString( "DisplayFullWeek" );

                // Appointment editor captions, read from keys ending in _AppDlg except for the two
                // dialog titles.
                AppointmentCaption = rm.GetString( "DlgAppointment" );
                RecurrentAppointmentCaption = rm.GetString( "DlgRecurrentAppointment" );
                SaveAndCloseCaption = rm.GetString( "btSaveAndClose_AppDlg" );
                RecurrenceCaption_AppDlg = rm.GetString( "btRecurrence_AppDlg" );
                SubjectCaption_AppDlg = rm.GetString( "laSubject_AppDlg" );
                LocationCaption = rm.GetString( "laLocation_AppDlg" );
                LabelCaption = rm.GetString( "laCategory_AppDlg" );
                StartCaption = rm.GetString( "laStart_AppDlg" );
                EndCaption = rm.GetString( "laEnd_AppDlg" );
                AllDayEventCaption = rm.GetString( "chbAllDay_AppDlg" );
                ReminderCaption = rm.GetString( "chbReminder_AppDlg" );
                ShowAsCaption = rm.GetString( "laShowAs_AppDlg" );

                // Alarm dialog texts use keys ending in _AlarmDlg after the DlgAlarm title;
                // AlarmStartCaption and AlarmOverdueCaption are format patterns, so their
                // translations need the same placeholders.
                AlarmCaption = rm.GetString( "DlgAlarm" );
                AlarmStartCaption = rm.GetString( "laEventStart_AlarmDlg" );
                AlarmOverdueCaption = rm.GetString( "AlarmOverdue_AlarmDlg" );
                SubjectCaption_AlarmDlg = rm.GetString( "chSubject_AlarmDlg" );
                DueInCaption = rm.GetString( "chDueIn_AlarmDlg" );
                DismissAllCaption = rm.GetString( "btStopAll_AlarmDlg" );
                DismissCaption = rm.GetString( "btStop_AlarmDlg" );
                OpenItemCaption = rm.GetString( "btOpen_AlarmDlg" );
                SnoozeCaption = rm.GetString( "btDefer_AlarmDlg" );
                HelpCaption_AlarmDlg = rm.GetString( "laHelp_AlarmDlg" );

                // Recurrence dialog captions, all keyed with the _RecurrenceDlg suffix after the
                // DlgRecurrence title.
                RecurrenceCaption = rm.GetString( "DlgRecurrence" );
                OkCaption_RecurrenceDlg = rm.GetString( "btOk_RecurrenceDlg" );
                CancelCaption_RecurrenceDlg = rm.GetString( "btCancel_RecurrenceDlg" );
                DeleteCaption_RecurrenceDlg = rm.GetString( "btDeleteRecurrence_RecurrenceDlg" );
                AppTimeCaption = rm.GetString( "gbAppointmentTime_RecurrenceDlg" );
                StartCaption_RecurrenceDlg = rm.GetString( "laStart_RecurrenceDlg" );
                EndCaption_RecurrenceDlg = rm.GetString( "laEnd_RecurrenceDlg" );
                DurationCaption_RecurrenceDlg = rm.GetString( "laDuration_RecurrenceDlg" );
                RepeatCaption = rm.GetString( "gbRepeat_RecurrenceDlg" );
                DailyCaption = rm.GetString( "rbEveryDay_RecurrenceDlg" );
                WeeklyCaption = rm.GetString( "rbEveryWeek_RecurrenceDlg" );
                MonthlyCaption = rm.GetString( "rbEveryMonth_RecurrenceDlg" );
                YearlyCaption = rm.GetString( "rbEveryYear_RecurrenceDlg" );
                EveryDayCaption = rm.GetString( "rbEvery_RecurrenceDlg" );
                DaysCaption = rm.GetString( "laDays_RecurrenceDlg" );
                EveryWeekDayCaption = rm.GetString( "rbEveryWeekDay_RecurrenceDlg" );
                EveryWeekCaption = rm.GetString( "laRepeatEveryWeek_RecurrenceDlg" );
                WeeksCaption = rm.GetString( "laWeeks_RecurrenceDlg" );
                SundayCaption = rm.GetString( "chbSunday_RecurrenceDlg" );
                MondayCaption = rm.GetString( "chbMonday_RecurrenceDlg" );
                TuesdayCaption = rm.GetString( "chbTuesday_RecurrenceDlg" );
                WednesdayCaption = rm.GetString( "chbWednesday_RecurrenceDlg" );
                ThursdayCaption = rm.GetString( "chbThursday_RecurrenceDlg" );
                FridayCaption = rm.GetString( "chbFriday_RecurrenceDlg" );
                SaturdayCaption = rm.GetString( "chbSaturday_RecurrenceDlg" );
                DayCaption = rm.GetString( "rbDayOfMonths_RecurrenceDlg" );
                OfEvery1Caption = rm.GetString( "laOfEvery1_RecurrenceDlg" );
                Months1Caption = rm.GetString( "laMonths1_RecurrenceDlg" );
                TheDayCaption = rm.GetString( "rbTheDay_RecurrenceDlg" );
                OfEvery2Caption = rm.GetString( "laOfEvery2_RecurrenceDlg" );
                Months2Caption = rm.GetString( "laMonths2_RecurrenceDlg" );
                EveryYearCaption = rm.GetString( "rbTheYear_RecurrenceDlg" );
                YearsCaption = rm.GetString( "laYears_RecurrenceDlg" );
                OnYearCaption = rm.GetString( "rbOnYear_RecurrenceDlg" );
                OnTheYearCaption = rm.GetString( "rbOnTheYear_RecurrenceDlg" );
                OfCaption = rm.GetString( "laOf_RecurrenceDlg" );
                RangeOfRecurrenceCaption = rm.GetString( "gbRepeatLimit_RecurrenceDlg" );
                RepeatStartCaption = rm.GetString( "laRepeatStart_RecurrenceDlg" );
                NoEndDateCaption = rm.GetString( "rbNoEndDate_RecurrenceDlg" );
                EndAfterCaption = rm.GetString( "rbEndAfter_RecurrenceDlg" );
                OccurrencesCaption = rm.GetString( "laOccurrences_RecurrenceDlg" );
                EndByCaption = rm.GetString( "rbEndBy_RecurrenceDlg" );

                // Ordinal and day-kind words, also read from _RecurrenceDlg keys.
                FirstWeek = rm.GetString( "first_RecurrenceDlg" );
                SecondWeek = rm.GetString( "second_RecurrenceDlg" );
                ThirdWeek = rm.GetString( "third_RecurrenceDlg" );
                FourthWeek = rm.GetString( "forth_RecurrenceDlg" );
                LastWeek = rm.GetString( "last_RecurrenceDlg" );
                Day = rm.GetString( "day_RecurrenceDlg" );
                // Inside this class the name WeekDay refers to this string field, which hides the
                // WeekDay enum type; code here that needs the enum must qualify it with its
                // namespace.
                WeekDay = rm.GetString( "weekday_RecurrenceDlg" );
                WeekendDay = rm.GetString( "weekendday_RecurrenceDlg" );

                // Buttons shared by both recurrence warning dialogs.
                OKCaption_RecurrenceWarningDlg = rm.GetString( "btOK_RecurrenceWarningDlg" );
                CancelCaption_RecurrenceWarningDlg = rm.GetString( "btCancel_RecurrenceWarningDlg" );

                // Open-occurrence warning texts; the label holds a {0} placeholder, so its
                // translation must keep it.
                OpenRecurrent_RecurrenceWarningDlg = rm.GetString( "OpenRecurrence_RecurrenceWarningDlg" );
                OpenRecurrentLabel_RecurrenceWarningDlg = rm.GetString( "laRecurrenceWarning_OpenRecurrenceWarningDlg" );
                OpenCopy_RecurrenceWarningDlg = rm.GetString( "rbOpenCopy_OpenRecurrenceWarningDlg" );
                OpenAll_RecurrenceWarningDlg = rm.GetString( "rbOpenAllSeries_OpenRecurrenceWarningDlg" );

                // Delete-occurrence warning texts; the copy and series options reuse the
                // rbOpenCopy and rbOpenAllSeries key prefixes with the Delete dialog suffix.
                DeleteRecurrent_RecurrenceWarningDlg = rm.GetString( "DeleteRecurrence_RecurrenceWarningDlg" );
                DeleteRecurrentLabel_RecurrenceWarningDlg = rm.GetString( "laRecurrenceWarning_DeleteRecurrenceWarningDlg" );
                DeleteCopy_RecurrenceWarningDlg = rm.GetString( "rbOpenCopy_DeleteRecurrenceWarningDlg" );
                DeleteAll_RecurrenceWarningDlg = rm.GetString( "rbOpenAllSeries_DeleteRecurrenceWarningDlg" );
            }
            catch ( System.InvalidOperationException )
            {
                // GetString raises this when a key's resource value is not a string. Fields
                // assigned before that key keep their new text and the rest keep what they held.
                // Debug.WriteLine is compiled only in builds that define DEBUG, so elsewhere the
                // failure passes silently.
                System.Diagnostics.Debug.WriteLine( "InvalidOperationException on load resources" );
            }
            catch ( System.Resources.MissingManifestResourceException )
            {
                // Raised when no usable resources exist for the culture or its neutral fallback.
                // The lookup happens on the first GetString call, so no field changes and all keep
                // their English defaults.
                System.Diagnostics.Debug.WriteLine( "MissingManifestResourceException on load resources" );
            }
        }
        #endregion

        #region Common

        /// <summary>
        /// The fields are public and not readonly, so Localize or any other code can replace them
        /// at any time; readers should fetch them when they use them to see the current text.
        /// </summary>
        public static string ErrorText = "Error";
        public static string DefaultDayString = "Day";
        public static string DefaultWeekString = "Week";
        public static string DefaultMonthString = "Month";
        /// <summary>
        /// Composite-format patterns with a single {0} placeholder, so a replacement must keep that
        /// placeholder.
        /// </summary>
        public static string DefaultFromDateString = "From: {0}";
        public static string DefaultToDateString = "To: {0}";
        public static string PrevAppointment = "Previous Appointment";
        public static string NextAppointment = "Next Appointment";
        public static string DeleteAllRecurrences = "Delete all recurrences?";
        public static string EditAllRecurrences = "Edit all recurrences?";
        /// <summary>
        /// ItemDescription, ItemTooltip and TimeRangeStr take two or three arguments in index order
        /// and are not loaded by Localize, so they stay as written here.
        /// </summary>
        public static string ItemDescription = "{0} {1}";
        public static string ItemTooltip = "{0} - {1} {2}";
        public static string TimeRangeStr = "{0} {1}";
        public static string AddItemHint = "Click to add appointment";
        public static string PrevDateToolTip = "Backward";
        public static string NextDateToolTip = "Forward";
        public static string DisplayWorkWeek = "Display work week";
        public static string DisplayFullWeek = "Display full week";
        /// <summary>
        /// The two detail-level texts are also left out of Localize.
        /// </summary>
        public static string DisplayMinimumDetails = "Display minimum details";
        public static string DisplayFullDetails = "Display full details";
        /// <summary>
        /// Reminder interval patterns have separate singular and plural forms for hour, day and
        /// week but one form for minutes; Localize reloads none of them.
        /// </summary>
        public static string ReminderMinuteString = "{0} minutes";
        public static string ReminderHourString = "{0} hour";
        public static string ReminderHoursString = "{0} hours";
        public static string ReminderDayString = "{0} day";
        public static string ReminderDaysString = "{0} days";
        public static string ReminderWeekString = "{0} week";
        public static string ReminderWeeksString = "{0} weeks";
        /// <summary>
        /// Also untouched by Localize.
        /// </summary>
        public static string EmptyOption = "None";

        #endregion

        #region Appointment

        /// <summary>
        /// Localize reassigns every field from here to the end of the class.
        /// </summary>
        public static string AppointmentCaption = "Appointment";
        public static string RecurrentAppointmentCaption = "Recurrent appointment";
        public static string SaveAndCloseCaption = "Save and Close";
        public static string RecurrenceCaption_AppDlg = "Recurrence";
        public static string SubjectCaption_AppDlg = "Subject:";
        public static string LocationCaption = "Location:";
        public static string LabelCaption = "Label:";
        public static string StartCaption = "Start:";
        public static string EndCaption = "End:";
        public static string AllDayEventCaption = "All day event";
        public static string ReminderCaption = "Reminder:";
        public static string ShowAsCaption = "Show as:";

        #endregion

        #region AppointmentItem

        /// <summary>
        /// AlarmCaption is a {0} pattern loaded from the DlgAlarm key, although it sits in this
        /// region.
        /// </summary>
        public static string AlarmCaption = "Reminding: {0}";

        #endregion

        #region AlarmDialog

        public static string AlarmStartCaption = "Start: {0} {1}";
        public static string AlarmOverdueCaption = "{0} overdue";
        public static string SubjectCaption_AlarmDlg = "Subject";
        public static string DueInCaption = "Due in";

        public static string DismissAllCaption = "Dismiss All";
        public static string DismissCaption = "Dismiss";
        public static string OpenItemCaption = "Open Item";
        public static string SnoozeCaption = "Snooze";
        public static string HelpCaption_AlarmDlg = "Click Snooze to be reminded again in";

        #endregion

        #region Recurrence

        #region Recurrence - Dialog

        public static string RecurrenceCaption = "Appointment Recurrence";
        public static string OkCaption_RecurrenceDlg = "Ok";
        public static string CancelCaption_RecurrenceDlg = "Cancel";
        public static string DeleteCaption_RecurrenceDlg = "Delete recurrence";
        public static string AppTimeCaption = "Appointment time";
        public static string StartCaption_RecurrenceDlg = "Start:";
        public static string EndCaption_RecurrenceDlg = "End:";
        public static string DurationCaption_RecurrenceDlg = "Duration:";
        public static string RepeatCaption = "Repeat";
        public static string DailyCaption = "Daily";
        public static string WeeklyCaption = "Weekly";
        public static string MonthlyCaption = "Monthly";
        public static string YearlyCaption = "Yearly";
        /// <summary>
        /// EveryDayCaption, EveryWeekCaption and EveryYearCaption share the default Every but load
        /// from distinct keys.
        /// </summary>
        public static string EveryDayCaption = "Every";
        public static string DaysCaption = "day(s)";
        public static string EveryWeekDayCaption = "Every week-day";
        public static string EveryWeekCaption = "Every";
        public static string WeeksCaption = "week(s)";
        public static string SundayCaption = "Sunday";
        public static string MondayCaption = "Monday";
        public static string TuesdayCaption = "Tuesday";
        public static string WednesdayCaption = "Wednesday";
        public static string ThursdayCaption = "Thursday";
        public static string FridayCaption = "Friday";
        public static string SaturdayCaption = "Saturday";
        public static string DayCaption = "Day";
        /// <summary>
        /// OfEvery1/Months1 and OfEvery2/Months2 carry the same English text but load from separate
        /// keys, so each pair can take a different translation.
        /// </summary>
        public static string OfEvery1Caption = "of every";
        public static string Months1Caption = "month(s)";
        public static string TheDayCaption = "The";
        public static string OfEvery2Caption = "of every";
        public static string Months2Caption = "month(s)";
        public static string EveryYearCaption = "Every";
        public static string YearsCaption = "year(s)";
        public static string OnYearCaption = "On";
        public static string OnTheYearCaption = "On the";
        public static string OfCaption = "of";
        public static string RangeOfRecurrenceCaption = "Range of recurrence";
        public static string RepeatStartCaption = "Start:";
        public static string NoEndDateCaption = "No end date";
        public static string EndAfterCaption = "End after:";
        public static string OccurrencesCaption = "occurrences";
        public static string EndByCaption = "End by";

        public static string FirstWeek = "first";
        public static string SecondWeek = "second";
        public static string ThirdWeek = "third";
        public static string FourthWeek = "forth";
        public static string LastWeek = "last";
        public static string Day = "day";
        public static string WeekDay = "weekday";
        public static string WeekendDay = "weekend day";
        #endregion

        #region Recurrence - Warning dialogs

        /// <summary>
        /// Ok and Cancel appear here and in the recurrence dialog under separate keys, one pair per
        /// dialog.
        /// </summary>
        public static string OKCaption_RecurrenceWarningDlg = "Ok";
        public static string CancelCaption_RecurrenceWarningDlg = "Cancel";

        public static string OpenRecurrent_RecurrenceWarningDlg = "Open recurring items";
        /// <summary>
        /// The escaped quotes surround the {0} placeholder in the shown text.
        /// </summary>
        public static string OpenRecurrentLabel_RecurrenceWarningDlg = "\"{0}\" is a recurring appointment. Do you want to open only this occurrence or the series?";
        public static string OpenCopy_RecurrenceWarningDlg = "Open this occurrence";
        public static string OpenAll_RecurrenceWarningDlg = "Open the series";

        public static string DeleteRecurrent_RecurrenceWarningDlg = "Confirm deletion";
        public static string DeleteRecurrentLabel_RecurrenceWarningDlg = "\"{0}\" is a recurring appointment. Do you want to remove only this occurrence or the series?";
        public static string DeleteCopy_RecurrenceWarningDlg = "Remove this occurrence";
        public static string DeleteAll_RecurrenceWarningDlg = "Remove the series";

        #endregion
        #endregion
    }
}
