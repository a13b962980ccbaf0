/*
 * End-to-end tests of the demo's main form, which fills an EventServer from an appointments data
 * file. They reach private fields and click handlers through reflection and answer modal dialogs
 * from a timer. They check that server changes reach the data set and survive closing and
 * reopening the form. Every test that opens the form runs inside WithDemo, which restores the data
 * file afterwards so each test starts from the same three sample items.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainDemo;
using VelneNo.Demo.Common;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Dialogs;
using VelneNo.Scheduler.Editors;
using VelneNo.Scheduler.Server;
using Xunit;

namespace Scheduler.Tests
{
    public class DemoTests
    {
        // The table adapter's data file beside the program; the build copies the sample there.
        static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Appointments.xml");

        static T Field<T>(object owner, string name)
        {
            // With these flags GetField finds fields declared on the runtime type itself, not
            // private ones of a base class; a wrong name gives null and then a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Answers the modal dialog that the next call opens, from inside its loop.
        static void WhenModal(Action answer)
        {
            // The timer ticks through the message loop, which the modal dialog keeps running, so
            // the answer runs inside the dialog after about 100 ms; stopping the timer first makes
            // the answer run once.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                answer();
            };
            timer.Start();
        }

        static void Click(object owner, string handler)
        {
            // Calls a private event handler as if the owner raised it, with empty event arguments.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// The new form reads the data file again, so the test sees what the closed form saved; ref
        /// hands the caller the new form to close.
        /// </summary>
        static EventServer Restart(ref MainDemo.Main main)
        {
            main.Close();
            main = new MainDemo.Main();
            main.Show();
            return Field<EventServer>(main, "srv");
        }

        static IEventItemList ItemsOn(EventServer srv, DateTime day)
        {
            IEventItemList list = new EventItemList();
            // Asks for the items from the day's midnight to the next; the tests rely on recurrence
            // occurrences appearing in this list.
            srv.Items.GetItems(day.Date, day.Date.AddDays(1), list, true);
            return list;
        }

        static string[] On(EventServer srv, DateTime day)
        {
            // Formats each item as its text and start time, e.g. "Review 14:00".
            return ItemsOn(srv, day).Select(i => i.Text + " " + i.Start.ToString("HH:mm")).ToArray();
        }

        static void WithDemo(Action<MainDemo.Main, EventServer> action)
        {
            // Read before the form opens and written back in finally, so a failing assertion still
            // leaves the sample file unchanged for the next test.
            string sample = File.ReadAllText(DataFile);
            try
            {
                MainDemo.Main main = new MainDemo.Main();
                main.Show();
                action(main, Field<EventServer>(main, "srv"));
            }
            finally
            {
                File.WriteAllText(DataFile, sample);
            }
        }

        [Fact]
        public void StartFillsServerFromDataFileShiftedToNow()
        {
            // Taken before the form loads, so the lower bound below covers a shift that lands up
            // to a day earlier.
            DateTime before = DateTime.Now;
            WithDemo((main, srv) =>
            {
                Assert.Equal(3, srv.Items.Count);
                // Main shifts by the whole days from the earliest start to Now: it lands within the last day, on today or yesterday.
                DateTime earliest = srv.Items.Min(i => i.Start);
                Assert.InRange(earliest, before.AddDays(-1), DateTime.Now);
                IEventItem call = srv.Items.Single(i => i.Text == "Team call");
                Assert.Equal(RecurrenceType.Recurrence, call.Recurrence.RecurrenceType);
                Assert.True(call.AlarmInfo.Enabled);
                // The series starts two days after the earliest item's day.
                Assert.Equal(earliest.Date.AddDays(2), call.Start.Date);
                main.Close();
            });
        }

        [Fact]
        public void ServerChangesReachDataSetAndAfterClosingTheNextStart()
        {
            WithDemo((main, srv) =>
            {
                AppointmentsDataSet.AppointmentsDataTable table = Field<AppointmentsDataSet>(main, "appointmentsDataSet1").Appointments;

                IEventItem added = srv.CreateItem();
                added.Text = "Added";
                added.Start = DateTime.Today.AddDays(3).AddHours(9);
                added.Finish = added.Start.AddHours(1);
                added.AlarmInfo.SnoozeTime = DateTime.Now.AddMinutes(5);
                srv.Add(added);
                // UserData carries the item's AppointmentID, which finds its row in the table.
                Assert.Equal("Added", table.FindByAppointmentID((int)added.UserData).Subject);

                IEventItem changed = srv.Items.Single(i => i.Text == "Project meeting");
                // Changing must succeed before the edit, and Changed closes it; the row's subject
                // follows the new text.
                Assert.True(changed.Changing());
                changed.Text = "Changed";
                changed.Changed();
                Assert.Equal("Changed", table.FindByAppointmentID((int)changed.UserData).Subject);

                IEventItem deleted = srv.Items.Single(i => i.Text == "Conference");
                srv.Delete(deleted);
                Assert.Null(table.FindByAppointmentID((int)deleted.UserData));

                main.Close();
                MainDemo.Main next = new MainDemo.Main();
                next.Show();
                IEventItemList items = Field<EventServer>(next, "srv").Items;
                // After reopening, the deleted item is gone and the new and renamed ones remain,
                // sorted by text; the reloaded start and snooze time must equal the values set
                // here.
                Assert.Equal(new[] { "Added", "Changed", "Team call" }, items.Select(i => i.Text).OrderBy(t => t));
                IEventItem reloaded = items.Single(i => i.Text == "Added");
                Assert.Equal(added.Start, reloaded.Start);
                Assert.Equal(added.AlarmInfo.SnoozeTime, reloaded.AlarmInfo.SnoozeTime);
                next.Close();
            });
        }

        [Fact]
        public void OccurrenceEditsKeptUndoneAndDeletedStandAfterTheNextStart()
        {
            WithDemo((main, srv) =>
            {
                // Replacing the series with a renamed copy makes the later checks show "Review"
                // wherever the series still stands.
                IEventItem call = srv.Items.Single(i => i.Text == "Team call"), review = call.Clone();
                DateTime start = call.Start;
                review.Text = "Review";
                srv.Add(review); // a second series: the next start gives it the first one's Id
                srv.Delete(call);
                // as the view's "Open this occurrence" with Save and Close, then Ctrl+Z, and "Remove this occurrence" do
                foreach (int week in new[] { 1, 2 })
                {
                    // The occurrences one and two weeks after the start are each renamed and moved
                    // to 16:00 inside their own undo group.
                    IEventItem item = ItemsOn(srv, start.AddDays(7 * week)).Single(), clone = item.Clone();
                    clone.Text = "Moved";
                    clone.Start = clone.Start.Date.AddHours(16);
                    clone.Finish = clone.Start.AddHours(1);
                    srv.BeginUndo();
                    srv.BeginUpdate();
                    Assert.True(item.Changing());
                    item.Assign(clone);
                    srv.RecurrentItemChanged(item);
                    item.Changed();
                    srv.EndUpdate();
                    srv.EndUndo();
                }
                // Undo reverts the last group, the second week's edit, so that occurrence comes
                // back as "Review 14:00"; the third week's occurrence is then deleted on its own.
                srv.Undo();
                srv.DeleteRecurrentItem(ItemsOn(srv, start.AddDays(21)).Single(), false);

                srv = Restart(ref main);
                // After the restart, the start and the second and fourth weeks keep the series,
                // the first week shows the moved occurrence, and the third week is empty.
                Assert.Equal(new[] { "Review 14:00" }, On(srv, start));
                Assert.Equal(new[] { "Moved 16:00" }, On(srv, start.AddDays(7)));
                Assert.Equal(new[] { "Review 14:00" }, On(srv, start.AddDays(14)));
                Assert.Empty(On(srv, start.AddDays(21)));
                Assert.Equal(new[] { "Review 14:00" }, On(srv, start.AddDays(28)));
                main.Close();
            });
        }

        [Fact]
        public void ItemsFromLoadDataStandAfterTheNextStart()
        {
            string file = Path.GetTempFileName();
            WithDemo((main, srv) =>
            {
                // The saved file still holds Conference; deleting it from the server and then
                // loading the file must bring it back.
                srv.SaveFile(file);
                srv.Delete(srv.Items.Single(i => i.Text == "Conference"));
                // Load... answered from the open dialog's own controls
                OpenFileDialog dialog = Field<OpenFileDialog>(main, "openFileDialog1");
                WhenModal(() =>
                {
                    // Reads the dialog's private controls by name to type the file name and press
                    // the open button.
                    Func<string, Control> control = name => (Control)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    control("fileNameComboBox").Text = file;
                    ((Button)control("openSaveButton")).PerformClick();
                });
                Click(main, "miLoadData_Click");
                Assert.Contains(srv.Items, i => i.Text == "Conference");
                // the rows read at the start are marked deleted, so an adapter that writes the changes removes them
                Assert.Equal(3, Field<AppointmentsDataSet>(main, "appointmentsDataSet1").Appointments.Select("", "", System.Data.DataViewRowState.Deleted).Length);

                // Reopening must show exactly the three loaded items.
                srv = Restart(ref main);
                Assert.Equal(new[] { "Conference", "Project meeting", "Team call" }, srv.Items.Select(i => i.Text).OrderBy(t => t));
                main.Close();
            });
            File.Delete(file);
        }

        [Fact]
        public void SnoozeFromTheReminderStandsAfterTheNextStart()
        {
            WithDemo((main, srv) =>
            {
                foreach (string text in new[] { "Soon", "Later" })
                {
                    IEventItem item = srv.CreateItem();
                    item.Text = text;
                    // The text length sets the offset: "Soon" starts 4 minutes from now and
                    // "Later" 5.
                    item.Start = DateTime.Now.AddMinutes(text.Length);
                    item.Finish = item.Start.AddHours(1);
                    item.AlarmInfo.Enabled = true;
                    srv.Add(item);
                }
                // Invokes the server's private timer handler directly, so the alarm check runs
                // now; exactly one reminder dialog must open.
                srv.GetType().GetMethod("HandleOnTimer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(srv, new object[] { srv, EventArgs.Empty });
                Form dlg = Application.OpenForms.OfType<AlarmDlg>().Single();
                // Picks the first reminder choice and defers; the snooze time of "Soon" must then
                // lie in the future and reload unchanged.
                Field<ComboBox>(dlg, "cbReminder").SelectedIndex = 0;
                Click(dlg, "btDefer_Click");
                DateTime snooze = srv.Items.Single(i => i.Text == "Soon").AlarmInfo.SnoozeTime;
                Assert.True(snooze > DateTime.Now);
                dlg.Close();

                srv = Restart(ref main);
                Assert.Equal(snooze, srv.Items.Single(i => i.Text == "Soon").AlarmInfo.SnoozeTime);
                main.Close();
            });
        }

        [Fact]
        public void GoToDateShowsTheDateInTheModeChosenCancelKeepsTheViewAndTodayComesBack()
        {
            WithDemo((main, srv) =>
            {
                VelneNo.Scheduler.Scheduler sched = Field<VelneNo.Scheduler.Scheduler>(main, "sched");
                GotoDateDlg dlg = Field<GotoDateDlg>(main, "gotoDateDlg");
                // Schedules the answer, then opens the dialog through its menu handler; the mode
                // index assumes the combo box lists the modes in ViewMode order.
                Action<string, DateTime, ViewMode> goTo = (button, date, mode) =>
                {
                    WhenModal(() =>
                    {
                        Field<DateTimePicker>(dlg, "dtpDate").Value = date;
                        Field<ComboBox>(dlg, "cbViewMode").SelectedIndex = (int)mode;
                        Field<Button>(dlg, button).PerformClick();
                    });
                    Click(main, "miGotoDate_Click");
                };
                DateTime chosen = DateTime.Today.AddDays(100);
                // OK in Month mode, 100 days ahead: the selection starts on the chosen day, and
                // the view range contains it.
                goTo("btOk", chosen, ViewMode.Month);
                Assert.Equal(ViewMode.Month, sched.ViewMode);
                Assert.Equal(chosen, sched.View.Selection.SelectionStart);
                DateTime start = sched.View.StartDate;
                Assert.InRange(chosen, start, sched.View.FinishDate);

                // Cancel with another date and mode must leave both the mode and the start
                // unchanged.
                goTo("btCancel", chosen.AddDays(40), ViewMode.Day);
                Assert.Equal(ViewMode.Month, sched.ViewMode);
                Assert.Equal(start, sched.View.StartDate);

                // Today brings the selection back to today and puts the current time inside the
                // view range.
                Click(main, "miToday_Click");
                Assert.Equal(DateTime.Today, sched.View.Selection.SelectionStart.Date);
                Assert.InRange(DateTime.Now, sched.View.StartDate, sched.View.FinishDate);
                main.Close();
            });
        }

        [Fact]
        public void MonospaceFontKeepsSizeAndHasFixedWidth()
        {
            if (SystemInformation.FontSmoothingType != 2)
                Assert.Equal("Courier New", FontsHelper.MonospaceFontName);
            using (Control control = new Control())
            {
                // The control starts at 11 points; after the switch the size stays, and "iiii"
                // measures as wide as "WWWW", which holds only for a fixed-width font.
                control.Font = new Font("Arial", 11f);
                FontsHelper.SetMonospaceFont(control);
                Assert.Equal(11f, control.Font.Size);
                Assert.Equal(TextRenderer.MeasureText("iiii", control.Font).Width, TextRenderer.MeasureText("WWWW", control.Font).Width);
            }
        }
    }
}
