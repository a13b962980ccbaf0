using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainDemo;
using VelneNo.Demo.Common;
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
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static void WithDemo(Action<MainDemo.Main, EventServer> action)
        {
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
                Assert.Equal("Added", table.FindByAppointmentID((int)added.UserData).Subject);

                IEventItem changed = srv.Items.Single(i => i.Text == "Project meeting");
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
                Assert.Equal(new[] { "Added", "Changed", "Team call" }, items.Select(i => i.Text).OrderBy(t => t));
                IEventItem reloaded = items.Single(i => i.Text == "Added");
                Assert.Equal(added.Start, reloaded.Start);
                Assert.Equal(added.AlarmInfo.SnoozeTime, reloaded.AlarmInfo.SnoozeTime);
                next.Close();
            });
        }

        [Fact]
        public void MonospaceFontKeepsSizeAndHasFixedWidth()
        {
            if (SystemInformation.FontSmoothingType != 2)
                Assert.Equal("Courier New", FontsHelper.MonospaceFontName);
            using (Control control = new Control())
            {
                control.Font = new Font("Arial", 11f);
                FontsHelper.SetMonospaceFont(control);
                Assert.Equal(11f, control.Font.Size);
                Assert.Equal(TextRenderer.MeasureText("iiii", control.Font).Width, TextRenderer.MeasureText("WWWW", control.Font).Width);
            }
        }
    }
}
