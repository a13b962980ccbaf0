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
        public void StartFillsServerFromDataFileShiftedToToday()
        {
            WithDemo((main, srv) =>
            {
                Assert.Equal(3, srv.Items.Count);
                Assert.Equal(DateTime.Today, srv.Items.Min(i => i.Start).Date);
                IEventItem call = srv.Items.Single(i => i.Text == "Team call");
                Assert.Equal(RecurrenceType.Recurrence, call.Recurrence.RecurrenceType);
                Assert.True(call.AlarmInfo.Enabled);
                Assert.Equal(DateTime.Today.AddDays(2), call.Start.Date);
                main.Close();
            });
        }

        [Fact]
        public void ServerChangesReachDataSetAndAfterClosingTheDataFile()
        {
            WithDemo((main, srv) =>
            {
                AppointmentsDataSet.AppointmentsDataTable table = Field<AppointmentsDataSet>(main, "appointmentsDataSet1").Appointments;

                IEventItem added = srv.CreateItem();
                added.Text = "Added";
                added.Start = DateTime.Today.AddHours(9);
                added.Finish = DateTime.Today.AddHours(10);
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
                AppointmentsDataSet saved = new AppointmentsDataSet();
                saved.ReadXml(DataFile);
                Assert.Equal(new[] { "Changed", "Team call", "Added" },
                    saved.Appointments.Rows.Cast<AppointmentsDataSet.AppointmentsRow>().Select(r => r.Subject));
                Assert.Equal(added.AlarmInfo.SnoozeTime, new DateTime(saved.Appointments[2].SnoozeInterval));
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
