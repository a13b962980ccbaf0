/*
 * Drives the scheduler's dialogs (appointment editing, recurrence, recurrence warning and alarm)
 * against a live Scheduler on a shown form, bound to an EventServer in work-week mode that starts
 * on monday. Reflection helpers set private fields, read private controls and invoke private
 * handlers, so each dialog is filled and answered without a modal loop. AppointmentDriver and
 * WarningDriver are plugged into the scheduler and its view, so View.OnEditItem runs through them
 * exactly as a real edit would. Server ItemChanged events are collected in changed, and Shown
 * repaints the view to report what the day columns display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Dialogs;
using VelneNo.Scheduler.Server;
using Xunit;

namespace Scheduler.Tests
{
    // The dialogs are driven through their own controls and handlers, with the steps of their Execute but no modal loop.
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// Only instance members that are not public, which covers the private fields and handlers
        /// the tests reach.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Walks up BaseType until the field is found, so fields declared on a base form are
        /// reachable; a name found nowhere is not returned as null, because the walk runs past
        /// object and throws.
        /// </summary>
        static FieldInfo Field(Type t, string name) { return t.GetField(name, Private) ?? Field(t.BaseType, name); }
        /// <summary>
        /// Looks up on the runtime type, so a subclass instance still finds fields of its bases;
        /// the cast throws if the field holds another type.
        /// </summary>
        static T Get<T>(object o, string name) { return (T)Field(o.GetType(), name).GetValue(o); }
        static void Set(object o, string name, object value) { Field(o.GetType(), name).SetValue(o, value); }
        /// <summary>
        /// No base walk here, but protected members inherited from Form, such as ProcessDialogKey,
        /// are still returned by GetMethod.
        /// </summary>
        static void Call(object o, string name, params object[] args) { o.GetType().GetMethod(name, Private).Invoke(o, args); }
        /// <summary>
        /// Invokes an EventHandler-shaped handler with the object itself as sender and empty
        /// arguments.
        /// </summary>
        static void Click(object o, string handler) { Call(o, handler, o, EventArgs.Empty); }

        // AppointmentDialog.Execute without ShowDialog: fill, let the user edit, press a button, read back on OK.
        class AppointmentDriver : IAppointmentDialog
        {
            /// <summary>
            /// Runs after the controls hold the item's values and before the button is chosen, so
            /// it sees and changes what a user would.
            /// </summary>
            public Action<AppointmentDialog> Edit = d => { };
            /// <summary>
            /// OK sets the result directly, Abort goes through the remove button, and any other
            /// value is sent as the Escape key.
            /// </summary>
            public DialogResult Button = DialogResult.OK;

            /// <summary>
            /// allowRecurrence and showRecurrence are accepted but not passed to the dialog.
            /// </summary>
            public DialogResult Execute(IEventView view, IEventItem item, bool allDay, bool allowRecurrence, bool showRecurrence)
            {
                AppointmentDialog dlg = new AppointmentDialog();
                // view, item and allDay are set before the two fill calls.
                Set(dlg, "view", view);
                Set(dlg, "item", item);
                Set(dlg, "allDay", allDay);
                // FillControls fills the lists first; ControlsFromEvent then copies the item's
                // values into the controls.
                Call(dlg, "FillControls");
                Call(dlg, "ControlsFromEvent");
                Edit(dlg);
                if (Button == DialogResult.OK) dlg.DialogResult = DialogResult.OK; // its button also closes, which disposes a form never shown
                else if (Button == DialogResult.Abort) Click(dlg, "btRemove_Click");
                else Call(dlg, "ProcessDialogKey", Keys.Escape);
                // Only on OK are the controls written back to the item, so a cancelled edit leaves
                // every field as it was, which the first test checks.
                if (dlg.DialogResult == DialogResult.OK) Call(dlg, "EventFromControls");
                return dlg.DialogResult;
            }

            /// <summary>
            /// Nothing is held between calls; each Execute builds a fresh dialog.
            /// </summary>
            public void Dispose() { }
        }

        // The real warning dialog answering with its OK button, the series or the occurrence chosen.
        class WarningDriver : IRecurrenceWarningDialog
        {
            /// <summary>
            /// True picks the series radio button, false the single occurrence.
            /// </summary>
            public bool Series;

            public DialogResult Execute(IEventItem item, bool edit)
            {
                RecurrenceWarningDialog dlg = new RecurrenceWarningDialog();
                // The radio button is set before OK because the OK handler reads the choice when
                // it sets the result.
                Get<RadioButton>(dlg, Series ? "rbSeries" : "rbOccurrence").Checked = true;
                Click(dlg, "btOk_Click");
                return dlg.DialogResult;
            }

            public void Dispose() { }
        }

        /// <summary>
        /// Counts server notifications before passing them on, so a test can tell how many
        /// registrations fire for one Update.
        /// </summary>
        class CountingAlarmDialog : AlarmDialog
        {
            public int Notifications;

            public override void Notification(object sender, EventArgs e)
            {
                Notifications++;
                base.Notification(sender, e);
            }
        }

        /// <summary>
        /// Gives the scheduler a real size to lay its day columns out in.
        /// </summary>
        readonly Form form = new Form { Size = new Size(800, 800) };
        readonly VelneNo.Scheduler.Scheduler sched = new VelneNo.Scheduler.Scheduler { Dock = DockStyle.Fill };
        readonly EventServer srv = new EventServer();
        /// <summary>
        /// The view's start date and the base of every time the tests build.
        /// </summary>
        readonly DateTime monday = new DateTime(2024, 5, 13);
        /// <summary>
        /// Items in the order ItemChanged reported them; tests clear it between phases.
        /// </summary>
        readonly List<IEventItem> changed = new List<IEventItem>();

        /// <summary>
        /// The server is bound before the view mode and date, and the form is shown with DoEvents
        /// so handles and layout exist before any test; ItemChanged is subscribed last, so nothing
        /// done here is recorded.
        /// </summary>
        public DialogTests()
        {
            sched.Server = srv;
            sched.ViewMode = ViewMode.WorkWeek;
            sched.StartDate = monday;
            form.Controls.Add(sched);
            form.Show();
            Application.DoEvents();
            srv.ItemChanged += (s, e) => changed.Add(e.Item);
        }

        /// <summary>
        /// xUnit builds a new instance per test, so every test gets its own form, scheduler and
        /// server, disposed here.
        /// </summary>
        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// The item is complete before srv.Add, so the server receives it with its final text and
        /// times.
        /// </summary>
        IEventItem Add(string text, DateTime start, double hours)
        {
            IEventItem item = srv.CreateItem();
            item.Text = text;
            item.Start = start;
            item.Finish = start.AddHours(hours);
            srv.Add(item);
            return item;
        }

        // A daily series of three from Tuesday, set in the recurrence dialog.
        IEventItem AddSeries()
        {
            // The item gets its times before the dialog reads it, and is added to the server only
            // after RecurrenceFromControls wrote daily, end after 3, back into item.Recurrence;
            // the occurrences fall Tuesday to Thursday at 9 for an hour.
            IEventItem item = srv.CreateItem();
            item.Text = "Standup";
            item.Start = monday.AddDays(1).AddHours(9);
            item.Finish = item.Start.AddHours(1);
            RecurrenceDialog dlg = new RecurrenceDialog();
            Set(dlg, "item", item);
            Set(dlg, "view", sched.View);
            Call(dlg, "FillControls");
            Call(dlg, "ControlsFromRecurrence");
            Get<RadioButton>(dlg, "rbDaily").Checked = true;
            Get<RadioButton>(dlg, "rbEndAfter").Checked = true;
            Get<NumericUpDown>(dlg, "nudCount").Value = 3;
            Call(dlg, "RecurrenceFromControls");
            srv.Add(item);
            return item;
        }

        List<IEventItem> Shown(string text)
        {
            // A repaint with DoEvents makes the day columns rebuild their appointments from the
            // server.
            sched.View.Invalidate();
            Application.DoEvents();
            // An item may appear in more than one column, hence Distinct; occurrences of a series
            // come back as separate items ordered by start.
            return ((IDayView)sched.View).DayColumns.SelectMany(c => c.Appointments).Select(a => a.Item).Where(i => i.Text == text).Distinct().OrderBy(i => i.Start).ToList();
        }

        [Fact]
        public void AppointmentDialogOkWritesTheItemAndCancelChangesNothing()
        {
            IEventItem item = Add("Lunch", monday.AddHours(12), 1);
            sched.AppointmentDialog = new AppointmentDriver
            {
                Edit = d =>
                {
                    Get<TextBox>(d, "tbSubject").Text = "Review";
                    Get<ComboBox>(d, "cbLocation").Text = "Room 2";
                    Get<ComboBox>(d, "cbStartTime").Text = "14:00";
                    Get<ComboBox>(d, "cbFinishTime").Text = "15:30";
                    // The category index is the enum value, so the combo's entries follow
                    // ItemLabel's order; ShowAs below follows ItemKind the same way.
                    Get<ComboBox>(d, "cbCategory").SelectedIndex = (int)ItemLabel.Important;
                    Get<ComboBox>(d, "cbShowAs").SelectedIndex = (int)ItemKind.Absent;
                    Get<CheckBox>(d, "chbReminder").Checked = true;
                    // The reminder combo is indexed by position in EventViewConsts.Reminders, here
                    // the 15-minute entry.
                    Get<ComboBox>(d, "cbReminder").SelectedIndex = Array.IndexOf(EventViewConsts.Reminders, TimeSpan.FromMinutes(15));
                }
            };
            // Runs the driver with its default OK button.
            sched.View.OnEditItem(item);

            // One edit with many fields raises a single ItemChanged for the item.
            Assert.Equal(new[] { item }, changed);
            Assert.Equal("Review", item.Text);
            Assert.Equal("Room 2", item.Location);
            // Only the times changed, so the date stays monday: 14:00 and, below, 15:30 as 15.5
            // hours.
            Assert.Equal(monday.AddHours(14), item.Start);
            Assert.Equal(monday.AddHours(15.5), item.Finish);
            Assert.Equal(ItemLabel.Important, item.Label);
            Assert.Equal(ItemKind.Absent, item.Kind);
            Assert.True(item.AlarmInfo.Enabled);
            Assert.Equal(TimeSpan.FromMinutes(15), item.AlarmInfo.Advance);

            changed.Clear();
            ((AppointmentDriver)sched.AppointmentDialog).Button = DialogResult.Cancel;
            ((AppointmentDriver)sched.AppointmentDialog).Edit = d =>
            {
                Get<TextBox>(d, "tbSubject").Text = "Gone";
                Get<ComboBox>(d, "cbStartTime").Text = "08:00";
            };
            // Cancel path: the subject and start changed in the controls must not reach the item.
            sched.View.OnEditItem(item);

            Assert.Empty(changed);
            Assert.Equal("Review", item.Text);
            Assert.Equal(monday.AddHours(14), item.Start);
        }

        [Fact]
        public void RecurrenceSetInTheDialogExpandsInTheView()
        {
            AddSeries();
            // Daily, ending after 3, from the Tuesday gives the Tuesday, Wednesday and Thursday of
            // monday's week.
            Assert.Equal(new[] { 14, 15, 16 }, Shown("Standup").Select(i => i.Start.Day));
        }

        [Fact]
        public void WarningDialogAnswersEditAndDeleteTheOccurrenceOrTheSeries()
        {
            IEventItem series = AddSeries();
            WarningDriver warning = new WarningDriver();
            sched.View.RecurrenceWarningDialog = warning;
            AppointmentDriver edit = new AppointmentDriver { Edit = d => Get<TextBox>(d, "tbSubject").Text = "Moved" };
            sched.AppointmentDialog = edit;

            sched.View.OnEditItem(Shown("Standup")[1]); // No: this occurrence only
            // The Wednesday occurrence leaves the series and comes back under its new text.
            Assert.Equal(new[] { 14, 16 }, Shown("Standup").Select(i => i.Start.Day));
            // The edited occurrence is stored as its own item whose recurrence marks it as an
            // exception of the series.
            Assert.Equal(RecurrenceType.CanceledRecurrence, Shown("Moved").Single().Recurrence.RecurrenceType);

            warning.Series = true;
            edit.Edit = d => Get<TextBox>(d, "tbSubject").Text = "Daily";
            sched.View.OnEditItem(Shown("Standup")[0]); // Yes: the series, its exceptions cleared
            Assert.Equal("Daily", series.Text);
            // All three occurrences carry the new text, and the exception is gone.
            Assert.Equal(3, Shown("Daily").Count);
            Assert.Empty(Shown("Moved"));

            // From here the edit dialog answers with remove, so the warning decides what is
            // deleted.
            edit.Button = DialogResult.Abort;
            warning.Series = false;
            sched.View.OnEditItem(Shown("Daily")[2]); // No: remove this occurrence
            // Only the Thursday occurrence is removed; the series keeps the first two.
            Assert.Equal(new[] { 14, 15 }, Shown("Daily").Select(i => i.Start.Day));

            warning.Series = true;
            sched.View.OnEditItem(Shown("Daily")[0]); // Yes: remove the series
            Assert.Empty(Shown("Daily"));
            // Removing the series leaves no exception item behind in the server.
            Assert.Empty(srv.Items);
        }

        [Fact]
        public void SeriesMadePlainInTheDialogIsStoredOnce()
        {
            IEventItem series = AddSeries();
            List<IEventItem> stored = new List<IEventItem> { series }; // kept as the demo keeps its data set
            // Mirrors the server's adds and deletes, so a hidden copy or a lost item would show in
            // stored.
            srv.ItemAdded += (s, e) => stored.Add(e.Item);
            srv.ItemDeleted += (s, e) => stored.Remove(e.Item);
            sched.View.RecurrenceWarningDialog = new WarningDriver { Series = true };
            // Clears the recurrence on the item the dialog edits, as removing recurrence in the
            // recurrence dialog would.
            sched.AppointmentDialog = new AppointmentDriver { Edit = d => Get<IEventItem>(d, "item").Recurrence.RecurrenceType = RecurrenceType.None };

            sched.View.OnEditItem(Shown("Standup")[0]); // "Remove recurrence" in the series' recurrence dialog
            Assert.Equal(new[] { series }, Shown("Standup"));
            // Made plain, the series stays one item, the same object, with no copy added.
            Assert.Equal(new[] { series }, srv.Items);
            Assert.Equal(new[] { series }, stored);

            srv.Delete(series);
            Assert.Empty(srv.Items);
        }

        [Fact]
        public void DueReminderShowsAndDismissOrSnoozeChangeTheItem()
        {
            // Starts two and three minutes ahead, close enough to be due, as the count below
            // confirms.
            IEventItem dismissed = Add("Call", DateTime.Now.AddMinutes(2), 1);
            IEventItem snoozed = Add("Mail", DateTime.Now.AddMinutes(3), 1);
            dismissed.AlarmInfo.Enabled = true;
            snoozed.AlarmInfo.Enabled = true;
            IEventItemList due = new EventItemList();
            srv.GetReminderItems(due, null, false);
            Assert.Equal(2, due.Count);

            CountingAlarmDialog alarm = new CountingAlarmDialog();
            sched.AlarmDialog = alarm;
            sched.View.AlarmDialog.Show(sched.View, due); // as Scheduler.HandleAlarm does
            alarm.Hide();
            sched.View.AlarmDialog.Show(sched.View, due); // shown again: still one server registration
            // Counted only from here, so earlier notifications are ignored.
            alarm.Notifications = 0;
            srv.Update();
            // One Update gives one notification, so showing the dialog twice did not register
            // twice.
            Assert.Equal(1, alarm.Notifications);
            // The window itself is the private AlarmDlg inside the AlarmDialog.
            AlarmDlg dlg = Get<AlarmDlg>(alarm, "alarmDlg");
            ListView list = Get<ListView>(dlg, "lvItems");
            Assert.Equal(new[] { "Call", "Mail" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            // The first due item is the one shown in detail.
            Assert.Equal("Call", Get<Label>(dlg, "laEventSubject").Text);

            // Dismiss disables the alarm, raises one change and drops the row from the list.
            Click(dlg, "btStop_Click");
            Assert.Equal(new[] { dismissed }, changed);
            Assert.False(dismissed.AlarmInfo.Enabled);
            Assert.Equal(new[] { "Mail" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

            changed.Clear();
            // Entry 0 of the snooze combo maps to Reminders[1], as the range asserted below shows.
            Get<ComboBox>(dlg, "cbReminder").SelectedIndex = 0;
            Click(dlg, "btDefer_Click");
            Assert.Equal(new[] { snoozed }, changed);
            // The snooze lies one Reminders[1] after the click; the window allows a minute of
            // slack below for the time the test takes.
            Assert.InRange(snoozed.AlarmInfo.SnoozeTime - DateTime.Now, EventViewConsts.Reminders[1] - TimeSpan.FromMinutes(1), EventViewConsts.Reminders[1]);
            Assert.True(snoozed.AlarmInfo.Enabled);
            // Hidden so the dialog does not outlive the test.
            alarm.Hide();
        }
    }
}
