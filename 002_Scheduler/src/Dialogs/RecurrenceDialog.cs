/*
 * Edits the recurrence pattern of an event item in a modal dialog. Execute stores the item and
 * view, fills the combo boxes, copies the item's times and recurrence into the controls, shows the
 * form, and writes the controls back into Start, Finish and Recurrence on OK. On Abort it sets the
 * recurrence type to None; on any other result the item is left unchanged. The fields item, view
 * and days are shared state set during Execute. The days field keeps the whole-day span from start
 * to finish, so the times can be rebuilt around a new start date.
 */
using System;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Dialogs
{
    public partial class RecurrenceDialog : Form, IRecurrenceDialog
    {
        /// <summary>
        /// Monday to Friday as one flag set: written by the daily "every weekday" option and
        /// matched when a daily recurrence is loaded.
        /// </summary>
        const WeekDay workDays = WeekDay.Monday | WeekDay.Tuesday | WeekDay.Wednesday | WeekDay.Thursday | WeekDay.Friday;
        const WeekDay weekendDays = WeekDay.Saturday | WeekDay.Sunday;

        // the choices of the "The [first] [day]" combo boxes: day, weekday, weekend day, Sunday .. Saturday
        static readonly WeekDay[] dayKinds = { workDays | weekendDays, workDays, weekendDays, WeekDay.Sunday, WeekDay.Monday,
            WeekDay.Tuesday, WeekDay.Wednesday, WeekDay.Thursday, WeekDay.Friday, WeekDay.Saturday };

        IEventItem item;
        IEventView view;
        /// <summary>
        /// Whole calendar days between the item's start and finish dates, taken on load and reused
        /// to rebuild Finish and to show the duration.
        /// </summary>
        int days;
        CheckBox[] chbDays;

        public RecurrenceDialog()
        {
            InitializeComponent();

            // Built after InitializeComponent creates the boxes; index i runs Sunday to Saturday
            // and stands for flag bit 1 << i, the same mapping ToWeekDay uses.
            chbDays = new CheckBox[] { chbSunday, chbMonday, chbTuesday, chbWednesday, chbThursday, chbFriday, chbSaturday };
        }

        static WeekDay ToWeekDay(DayOfWeek dayOfWeek)
        {
            // Shifts 1 by the DayOfWeek number, so Sunday (0) gives 1 and Wednesday (3) gives 8.
            return (WeekDay)(1 << (int)dayOfWeek);
        }

        static int DayKindIndex(WeekDay daysOfWeek, DateTime start)
        {
            int index = Array.IndexOf(dayKinds, daysOfWeek);

            // A flag set not listed in dayKinds, such as Monday|Wednesday, falls back to the entry
            // for the start date's own weekday.
            return index >= 0 ? index : Array.IndexOf(dayKinds, ToWeekDay(start.DayOfWeek));
        }

        static string DurationToString(TimeSpan timeSpan)
        {
            // Spans under Consts.MinutesInHour minutes are shown in minutes, using only the
            // Minutes component, so seconds are dropped.
            if (timeSpan.TotalMinutes < Consts.MinutesInHour)
            {
                return String.Format(CultureInfo.CurrentCulture, StringConsts.ReminderMinuteString, timeSpan.Minutes);
            }
            else
            if (timeSpan.TotalDays < 1 && timeSpan.Minutes == 0)
            {
                return String.Format(CultureInfo.CurrentCulture, timeSpan.Hours == 1 ? StringConsts.ReminderHourString : StringConsts.ReminderHoursString, timeSpan.Hours);
            }
            else
            if (timeSpan.Hours == 0 && timeSpan.Minutes == 0)
            {
                return String.Format(CultureInfo.CurrentCulture, timeSpan.Days == 1 ? StringConsts.ReminderDayString : StringConsts.ReminderDaysString, timeSpan.Days);
            }

            // Anything mixing units falls through; for example, 1 day 2 hours has TotalDays ≥ 1
            // and nonzero Hours, so it becomes TimeSpan.ToString().
            return timeSpan.ToString();
        }

        static TimeSpan GetTimeSpan(ComboBox sender)
        {
            DateTime dateTime;

            // Only the time of day is kept; text that does not parse counts as midnight (zero).
            return DateTime.TryParse(sender.Text, out dateTime) ? dateTime.TimeOfDay : TimeSpan.Zero;
        }

        void FillDayTime(ComboBox comboBox)
        {
            DateTime dt = DateTime.MinValue;

            comboBox.Items.Clear();

            // Starts at midnight of DateTime.MinValue and steps until the date changes, so the
            // list covers exactly one day; an interval of 30 would give 48 entries.
            do
            {
                comboBox.Items.Add(view.DateTimeFormat.GetTimeStr(dt));

                dt = dt.AddMinutes(EventViewConsts.DefaultTimeInterval);
            }
            while (dt.Day == DateTime.MinValue.Day);
        }

        void FillControls()
        {
            string[] instances = { StringConsts.FirstWeek, StringConsts.SecondWeek, StringConsts.ThirdWeek, StringConsts.FourthWeek, StringConsts.LastWeek };
            string[] kinds = { StringConsts.Day, StringConsts.WeekDay, StringConsts.WeekendDay, StringConsts.SundayCaption, StringConsts.MondayCaption,
                StringConsts.TuesdayCaption, StringConsts.WednesdayCaption, StringConsts.ThursdayCaption, StringConsts.FridayCaption, StringConsts.SaturdayCaption };
            string[] months = new string[Consts.MonthsInYear];

            // Takes the first Consts.MonthsInYear names, so combo index i is month i + 1.
            Array.Copy(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames, months, Consts.MonthsInYear);

            foreach (ComboBox comboBox in new ComboBox[] { cbMonthInstance, cbYearInstance })
            {
                comboBox.Items.Clear();
                // Index 0 to 4 is written back as Instance 1 to 5, with the last entry meaning the
                // last week.
                comboBox.Items.AddRange(instances);
            }

            foreach (ComboBox comboBox in new ComboBox[] { cbMonthDayKind, cbYearDayKind })
            {
                comboBox.Items.Clear();
                // Same order as dayKinds, so SelectedIndex indexes that array directly.
                comboBox.Items.AddRange(kinds);
            }

            foreach (ComboBox comboBox in new ComboBox[] { cbYearMonth1, cbYearMonth2 })
            {
                comboBox.Items.Clear();
                comboBox.Items.AddRange(months);
            }

            // Needs view, so Execute must set it before calling FillControls.
            FillDayTime(cbStartTime);
            FillDayTime(cbEndTime);
        }

        void ControlsFromRecurrence()
        {
            IEventRecurrence recurrence = item.Recurrence;
            bool isRecurrence = recurrence.RecurrenceType == RecurrenceType.Recurrence;
            DateTime start = item.Start;
            // Unset recurrence fields fall back to values from the start date, so a new recurrence
            // opens matching the item.
            WeekDay daysOfWeek = recurrence.DaysOfWeek != WeekDay.None ? recurrence.DaysOfWeek : ToWeekDay(start.DayOfWeek);
            int interval = Math.Max(recurrence.Interval, 1);
            int dayOfMonth = recurrence.DayOfMonth > 0 ? recurrence.DayOfMonth : start.Day;
            int month = (recurrence.MonthOfYear > 0 ? recurrence.MonthOfYear : start.Month) - 1;
            // With DaysInWeek at 7, day 23 gives 22 / 7 + 1 = 4, which is index 3 ("fourth"); a
            // result above 5 is capped at 5, the last-week entry.
            int instance = (recurrence.Instance > 0 ? recurrence.Instance : Math.Min((start.Day - 1) / Consts.DaysInWeek + 1, 5)) - 1;
            // An item that is not yet recurring opens on the weekly pattern.
            RecurrenceRange range = isRecurrence ? recurrence.Range : RecurrenceRange.Week;

            // Date parts only: 23:00 Monday to 01:00 Tuesday gives 1.
            days = (int)item.Finish.Date.Subtract(start.Date).TotalDays;
            cbStartTime.Text = view.DateTimeFormat.GetTimeStr(start);
            cbEndTime.Text = view.DateTimeFormat.GetTimeStr(item.Finish);

            rbDaily.Checked = range == RecurrenceRange.Day;
            rbWeekly.Checked = range == RecurrenceRange.Week;
            rbMonthly.Checked = range == RecurrenceRange.Month;
            rbYearly.Checked = range == RecurrenceRange.Year;

            nudDayInterval.Value = interval;
            // Only an exact workDays set selects this option; any other daily recurrence shows
            // "every N days".
            rbEveryWeekDay.Checked = range == RecurrenceRange.Day && recurrence.DaysOfWeek == workDays;
            rbEveryDay.Checked = !rbEveryWeekDay.Checked;

            nudWeekInterval.Value = interval;
            for (int i = 0; i < chbDays.Length; i++) chbDays[i].Checked = (daysOfWeek & (WeekDay)(1 << i)) != 0;

            // The spinner is capped at 31.
            nudDayOfMonth.Value = Math.Min(dayOfMonth, 31);
            nudMonthInterval1.Value = interval;
            nudMonthInterval2.Value = interval;
            cbMonthInstance.SelectedIndex = instance;
            cbMonthDayKind.SelectedIndex = DayKindIndex(recurrence.DaysOfWeek, start);
            // Tests the stored Instance, not the defaulted one, so a recurrence without an
            // instance shows the day-of-month form.
            rbMonthThe.Checked = recurrence.Instance > 0;
            rbMonthDay.Checked = !rbMonthThe.Checked;

            nudYearInterval.Value = interval;
            cbYearMonth1.SelectedIndex = month;
            cbYearMonth2.SelectedIndex = month;
            nudYearDay.Value = Math.Min(dayOfMonth, 31);
            cbYearInstance.SelectedIndex = instance;
            cbYearDayKind.SelectedIndex = DayKindIndex(recurrence.DaysOfWeek, start);
            rbYearOnThe.Checked = recurrence.Instance > 0;
            rbYearOn.Checked = !rbYearOnThe.Checked;

            dtpRangeStart.Value = start.Date;
            // A non-default Count wins over MaxDate; if neither differs from its default, the
            // series has no end.
            rbEndAfter.Checked = recurrence.Count != EventConsts.DefaultRecurrenceCount;
            rbEndBy.Checked = !rbEndAfter.Checked && recurrence.MaxDate != EventConsts.DefaultRecurrenceMaxDate;
            rbNoEnd.Checked = !rbEndAfter.Checked && !rbEndBy.Checked;
            // Unused end options still get usable starting values: 10 occurrences, or one month
            // after the start.
            nudCount.Value = rbEndAfter.Checked ? Math.Max(recurrence.Count, 1) : 10;
            dtpEndBy.Value = rbEndBy.Checked ? recurrence.MaxDate.Date : start.Date.AddMonths(1);

            // Only an existing recurrence can be removed; Execute treats an Abort result as
            // removal.
            btRemove.Enabled = isRecurrence;

            // Called explicitly so the panels and duration label are correct even if no change
            // event fired while loading.
            UpdatePattern();
            UpdateDuration();
        }

        void RecurrenceFromControls()
        {
            IEventRecurrence recurrence = item.Recurrence;
            // The start date comes from the range picker and the time from the combo, so moving
            // the range start moves the whole item.
            DateTime start = dtpRangeStart.Value.Date.Add(GetTimeSpan(cbStartTime));
            DateTime finish = dtpRangeStart.Value.Date.AddDays(days).Add(GetTimeSpan(cbEndTime));

            item.Start = start;
            // An end time earlier than the start rolls to the next day: with days = 0, 22:00 to
            // 01:00 becomes 01:00 the following day.
            item.Finish = finish < start ? finish.AddDays(1) : finish;

            recurrence.RecurrenceType = RecurrenceType.Recurrence;

            if (rbDaily.Checked)
            {
                recurrence.Range = RecurrenceRange.Day;
                // "Every weekday" forces interval 1 and workDays; "every N days" clears
                // DaysOfWeek.
                recurrence.Interval = rbEveryWeekDay.Checked ? 1 : (int)nudDayInterval.Value;
                recurrence.Instance = 0;
                recurrence.DaysOfWeek = rbEveryWeekDay.Checked ? workDays : WeekDay.None;
            }
            else
            if (rbWeekly.Checked)
            {
                WeekDay daysOfWeek = WeekDay.None;

                for (int i = 0; i < chbDays.Length; i++) if (chbDays[i].Checked) daysOfWeek |= (WeekDay)(1 << i);

                recurrence.Range = RecurrenceRange.Week;
                recurrence.Interval = (int)nudWeekInterval.Value;
                recurrence.Instance = 0;
                // With no box checked, the start date's weekday is used, so weekly never stores an
                // empty set.
                recurrence.DaysOfWeek = daysOfWeek != WeekDay.None ? daysOfWeek : ToWeekDay(start.DayOfWeek);
            }
            else
            if (rbMonthly.Checked)
            {
                recurrence.Range = RecurrenceRange.Month;
                // Each monthly form has its own interval spinner; only the selected form's spinner
                // is read.
                recurrence.Interval = (int)(rbMonthThe.Checked ? nudMonthInterval2.Value : nudMonthInterval1.Value);
                recurrence.Instance = rbMonthThe.Checked ? cbMonthInstance.SelectedIndex + 1 : 0;
                // DayOfMonth and DaysOfWeek are written in both forms; Instance 0 marks the
                // day-of-month form.
                recurrence.DayOfMonth = (int)nudDayOfMonth.Value;
                recurrence.DaysOfWeek = dayKinds[cbMonthDayKind.SelectedIndex];
            }
            else
            {
                recurrence.Range = RecurrenceRange.Year;
                recurrence.Interval = (int)nudYearInterval.Value;
                recurrence.Instance = rbYearOnThe.Checked ? cbYearInstance.SelectedIndex + 1 : 0;
                // The "on the" form has its own month combo, so the month is read from whichever
                // form is selected.
                recurrence.MonthOfYear = (rbYearOnThe.Checked ? cbYearMonth2.SelectedIndex : cbYearMonth1.SelectedIndex) + 1;
                recurrence.DayOfMonth = (int)nudYearDay.Value;
                recurrence.DaysOfWeek = dayKinds[cbYearDayKind.SelectedIndex];
            }

            // Options that are not selected reset Count and MaxDate to their defaults, which
            // ControlsFromRecurrence later reads as "not set".
            recurrence.Count = rbEndAfter.Checked ? (int)nudCount.Value : EventConsts.DefaultRecurrenceCount;
            recurrence.MaxDate = rbEndBy.Checked ? dtpEndBy.Value.Date : EventConsts.DefaultRecurrenceMaxDate;
        }

        void UpdatePattern()
        {
            pnDaily.Visible = rbDaily.Checked;
            pnWeekly.Visible = rbWeekly.Checked;
            pnMonthly.Visible = rbMonthly.Checked;
            pnYearly.Visible = rbYearly.Checked;
        }

        void UpdateDuration()
        {
            TimeSpan duration = TimeSpan.FromDays(days).Add(GetTimeSpan(cbEndTime)).Subtract(GetTimeSpan(cbStartTime));

            // A negative span is wrapped by one day, matching Finish: days 0 and 22:00 to 01:00
            // gives -21 h + 24 h = 3 hours.
            laDurationValue.Text = DurationToString(duration < TimeSpan.Zero ? duration.Add(TimeSpan.FromDays(1)) : duration);
        }

        #region IRecurrenceDialog Members

        public DialogResult Execute(IEventItem item, IEventView view)
        {
            this.item = item;
            this.view = view;

            // Order matters: the combos must hold their items before SelectedIndex and Text are
            // set from the recurrence.
            FillControls();
            ControlsFromRecurrence();

            DialogResult result = ShowDialog();

            // Cancel and any other result leave the item unchanged.
            if (result == DialogResult.OK) RecurrenceFromControls();
            else
            if (result == DialogResult.Abort) item.Recurrence.RecurrenceType = RecurrenceType.None;

            return result;
        }

        #endregion

        #region Key handling messages

        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the form with Cancel and returns true, so base handling does not
            // process the key again.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region Event handlers
        private void rbPattern_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePattern();
        }

        private void cbTime_TextChanged(object sender, EventArgs e)
        {
            UpdateDuration();
        }
        #endregion
    }
}
