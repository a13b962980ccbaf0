/*
 * Exercises EventServer without any user interface: add, change and delete events, refused adds,
 * expansion of weekly, monthly and daily series, exceptions to a series, undo and redo, due
 * reminders, FindPrevItem, and saving and loading. Items are built with the server's CreateItem;
 * Add stores a plain item, while Series returns a recurring one not yet added, so a test can set
 * further rules first. Starts reads back the start times the item list yields for a range, which
 * is how the expansion of series is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using Xunit;

namespace Scheduler.Tests
{
    public class ServerTests
    {
        static readonly DateTime Monday = new DateTime(2024, 1, 1); // a Monday

        static IEventItem Add(EventServer srv, string text, DateTime start, double hours)
        {
            IEventItem item = srv.CreateItem();
            item.Text = text;
            item.Start = start;
            item.Finish = start.AddHours(hours);
            srv.Add(item);
            return item;
        }

        /// <summary>
        /// The server only creates the item here; the caller adds it once its rules are complete.
        /// </summary>
        static IEventItem Series(EventServer srv, RecurrenceRange range, DateTime start)
        {
            IEventItem item = srv.CreateItem();
            item.Text = "series";
            item.Start = start;
            item.Finish = start.AddHours(1);
            item.Recurrence.RecurrenceType = RecurrenceType.Recurrence;
            item.Recurrence.Range = range;
            return item;
        }

        /// <summary>
        /// With the true flag the list yields series as their occurrences, in start order, which
        /// every range check below relies on.
        /// </summary>
        static List<DateTime> Starts(EventServer srv, DateTime start, DateTime finish)
        {
            EventItemList list = new EventItemList();
            srv.Items.GetItems(start, finish, list, true);
            return list.Select(i => i.Start).ToList();
        }

        [Fact]
        public void AddChangeDeleteRaiseTheirEventsWithTheItem()
        {
            EventServer srv = new EventServer();
            List<string> log = new List<string>();
            srv.ItemAdded += (s, e) => log.Add(e.Reason + " " + e.Item.Text);
            srv.ItemChanged += (s, e) => log.Add(e.Reason + " " + e.Item.Text);
            srv.ItemDeleted += (s, e) => log.Add(e.Reason + " " + e.Item.Text);

            IEventItem item = Add(srv, "a", Monday.AddHours(10), 1);
            // Changing must succeed before the edit; the text set between it and Changed is
            // reported as one Modify.
            Assert.True(item.Changing());
            item.Text = "b";
            item.Changed();
            Assert.Equal(new[] { item.Start }, Starts(srv, Monday, Monday.AddDays(1)));
            // The one-hour item on Monday does not spill into Tuesday's range.
            Assert.Empty(Starts(srv, Monday.AddDays(1), Monday.AddDays(2)));
            srv.Delete(item);

            // Add is logged with the first text, change and delete with the new one.
            Assert.Equal(new[] { "Add a", "Modify b", "Delete b" }, log);
            Assert.Empty(srv.Items);
        }

        [Fact]
        public void ReadOnlyOrRefusingItemAddingStopsAnAdd()
        {
            EventServer srv = new EventServer();
            srv.ReadOnly = true;
            // A refused add returns -1 rather than an index.
            Assert.Equal(-1, srv.Add(srv.CreateItem()));
            srv.ReadOnly = false;
            srv.ItemAdding += (s, e) => e.ActionAllowed = false;
            Assert.Equal(-1, srv.Add(srv.CreateItem()));
            // Neither refused item was stored.
            Assert.Empty(srv.Items);
        }

        [Fact]
        public void WeeklyMondayAndWednesdayCountFourGivesFourDates()
        {
            EventServer srv = new EventServer();
            IEventItem item = Series(srv, RecurrenceRange.Week, Monday.AddHours(9));
            item.Recurrence.DaysOfWeek = WeekDay.Monday | WeekDay.Wednesday;
            item.Recurrence.Count = 4;
            srv.Add(item);

            // Monday and Wednesday, count 4: days 0, 2, 7 and 9; the count ends the series before
            // the third week.
            Assert.Equal(new[] { 0, 2, 7, 9 }.Select(d => Monday.AddDays(d).AddHours(9)), Starts(srv, Monday, Monday.AddDays(21)));
            Assert.True(srv.Items.ItemExists(Monday.AddDays(7)));
            // Day 7 holds an occurrence, day 14 is past the fourth.
            Assert.False(srv.Items.ItemExists(Monday.AddDays(14)));
        }

        [Fact]
        public void MonthlySecondTuesday()
        {
            EventServer srv = new EventServer();
            IEventItem item = Series(srv, RecurrenceRange.Month, Monday.AddHours(9));
            // Instance 2 with Tuesday means the second Tuesday of each month, taken from the
            // series' start at 9.
            item.Recurrence.Instance = 2;
            item.Recurrence.DaysOfWeek = WeekDay.Tuesday;
            srv.Add(item);

            // One occurrence for each of the three months before the range end.
            Assert.Equal(new[] { new DateTime(2024, 1, 9, 9, 0, 0), new DateTime(2024, 2, 13, 9, 0, 0), new DateTime(2024, 3, 12, 9, 0, 0) },
                Starts(srv, Monday, new DateTime(2024, 4, 1)));
        }

        [Fact]
        public void AnExceptionReplacesItsOccurrence()
        {
            EventServer srv = new EventServer();
            srv.Add(Series(srv, RecurrenceRange.Day, Monday.AddHours(9)));
            EventItemList list = new EventItemList();
            // Tuesday's occurrence of the daily series.
            srv.Items.GetItems(Monday.AddDays(1), list);
            IEventItem occurrence = list[0];
            // An occurrence can move within its own day but not onto another day.
            Assert.True(srv.Items.RecurrentItems.CanChange(occurrence, Monday.AddDays(1).AddHours(15), Monday.AddDays(1).AddHours(16)));
            Assert.False(srv.Items.RecurrentItems.CanChange(occurrence, Monday.AddDays(2).AddHours(15), Monday.AddDays(2).AddHours(16)));

            // Changing, the new times, RecurrentItemChanged and Changed in this order turn the
            // occurrence into an exception.
            Assert.True(occurrence.Changing());
            occurrence.Start = Monday.AddDays(1).AddHours(15);
            occurrence.Finish = Monday.AddDays(1).AddHours(16);
            srv.RecurrentItemChanged(occurrence);
            occurrence.Changed();
            srv.Items.GetItems(Monday.AddDays(2), list);
            // False removes only Wednesday's occurrence, not the series.
            srv.DeleteRecurrentItem(list[0], false);

            // Monday stays at 9, Tuesday moved to 15, Wednesday is gone and Thursday stays at 9.
            Assert.Equal(new[] { Monday.AddHours(9), Monday.AddDays(1).AddHours(15), Monday.AddDays(3).AddHours(9) },
                Starts(srv, Monday, Monday.AddDays(4)));
        }

        [Fact]
        public void UndoAndRedoOfAddChangeAndDelete()
        {
            EventServer srv = new EventServer();
            List<string> changed = new List<string>();
            srv.ItemChanged += (s, e) => changed.Add(e.Item.Text);
            // BeginUndo and EndUndo bracket one undoable step.
            srv.BeginUndo();
            IEventItem item = Add(srv, "a", Monday.AddHours(10), 1);
            srv.EndUndo();
            srv.Undo();
            Assert.Empty(srv.Items);
            srv.Redo();
            // Redo brings back the same item object.
            Assert.Equal(new[] { item }, srv.Items);

            srv.BeginUndo();
            item.Changing();
            item.Text = "b";
            item.Changed();
            srv.EndUndo();
            srv.Undo();
            Assert.Equal("a", item.Text);
            srv.Redo();
            // The edit, its undo and its redo each raised ItemChanged: b, then a, then b.
            Assert.Equal(new[] { "b", "a", "b" }, changed);

            srv.BeginUndo();
            srv.Delete(item);
            srv.EndUndo();
            srv.Undo();
            // Undoing a delete puts the same item back.
            Assert.Equal(new[] { item }, srv.Items);
            srv.Redo();
            Assert.Empty(srv.Items);
        }

        [Fact]
        public void ReminderDueIsReturnedAndNotYetDueIsNot()
        {
            EventServer srv = new EventServer();
            IEventItem due = Add(srv, "due", DateTime.Now.AddMinutes(3), 1);
            IEventItem later = Add(srv, "later", DateTime.Now.AddMinutes(30), 1);
            due.AlarmInfo.Enabled = true;
            later.AlarmInfo.Enabled = true;

            EventItemList started = new EventItemList();
            srv.GetReminderItems(started, null, false);
            // Three minutes ahead is due; thirty minutes ahead is not yet.
            Assert.Equal(new[] { due }, started);
        }

        [Fact]
        public void FindPrevItemAfterAChangeOfTimeWithinADay()
        {
            EventServer srv = new EventServer();
            IEventItem dentist = Add(srv, "Dentist", Monday.AddHours(9), 1);
            // Dentist's times are set directly, without Changing and Changed, moving it to Tuesday
            // 10 to 11.
            dentist.Start = Monday.AddDays(1).AddHours(10);
            dentist.Finish = Monday.AddDays(1).AddHours(11);
            IEventItem early = Add(srv, "Early", Monday.AddDays(1).AddHours(9), 0.5);
            Assert.True(early.Changing());
            early.Start = Monday.AddDays(1).AddHours(11);
            early.Finish = Monday.AddDays(1).AddHours(12);
            // Early moves from 9 to 11 on Tuesday through Changing and Changed.
            early.Changed();

            // At 10:30 the latest item starting before it is Dentist, so Early's old 9 o'clock
            // start no longer counts.
            Assert.Same(dentist, srv.Items.FindPrevItem(Monday.AddDays(1).AddHours(10.5)));
        }

        [Fact]
        public void ReminderOfTwoSeriesGivesOneOccurrenceEach()
        {
            DateTime now = DateTime.Now;
            // Truncated to the minute, then three days and ten minutes back: at 12:34:50 the
            // series start at 12:24 and 12:29 three days earlier.
            DateTime start = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddDays(-3).AddMinutes(-10);
            EventServer srv = new EventServer();
            IEventItem a = Series(srv, RecurrenceRange.Day, start);
            IEventItem b = Series(srv, RecurrenceRange.Day, start.AddMinutes(5));
            a.AlarmInfo.Enabled = true;
            b.AlarmInfo.Enabled = true;
            srv.Add(a);
            srv.Add(b);

            EventItemList started = new EventItemList();
            srv.GetReminderItems(started, null, true);
            // Only today's occurrence of each series is returned, not the earlier days' ones.
            Assert.Equal(new[] { start.AddDays(3), start.AddDays(3).AddMinutes(5) }, started.Select(i => i.Start));
            // The two occurrences come from different series.
            Assert.NotEqual(started[0].Recurrence.Id, started[1].Recurrence.Id);
        }

        [Fact]
        public void SaveFileThenLoadFileGivesTheSameItems()
        {
            EventServer srv = new EventServer();
            IEventItem item = Series(srv, RecurrenceRange.Week, Monday.AddHours(9));
            item.Recurrence.DaysOfWeek = WeekDay.Monday | WeekDay.Friday;
            item.AlarmInfo.Enabled = true;
            item.AlarmInfo.Advance = TimeSpan.FromMinutes(15);
            srv.Add(item);
            Add(srv, "plain", Monday.AddDays(2).AddHours(8), 2);
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(srv.SaveFile(file));
                EventServer loaded = new EventServer();
                Assert.True(loaded.LoadFile(file));

                // Same items in the same order, compared by text and times.
                Assert.Equal(srv.Items.Select(i => i.Text + i.Start + i.Finish), loaded.Items.Select(i => i.Text + i.Start + i.Finish));
                IEventItem copy = loaded.Items[0];
                Assert.Equal(WeekDay.Monday | WeekDay.Friday, copy.Recurrence.DaysOfWeek);
                // A series with no end set loads with DateTime.MaxValue as its last date.
                Assert.Equal(DateTime.MaxValue, copy.Recurrence.MaxDate);
                Assert.True(copy.AlarmInfo.Enabled);
                Assert.Equal(TimeSpan.FromMinutes(15), copy.AlarmInfo.Advance);
                // The loaded series expands to the same occurrences over two weeks.
                Assert.Equal(Starts(srv, Monday, Monday.AddDays(14)), Starts(loaded, Monday, Monday.AddDays(14)));
            }
            finally
            {
                // The temporary file is removed even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveStreamReturnsFalseWhenTheExportFails()
        {
            EventServer srv = new EventServer();
            Add(srv, "plain", Monday.AddHours(8), 2).Label = (ItemLabel)20; // a number the enum does not name: the XML export fails
            // The global behavior is set to None for this call and restored in finally, so later
            // tests keep the setting they had.
            ErrorBehavior behavior = ErrorHandler.ErrorBehavior;
            ErrorHandler.ErrorBehavior = ErrorBehavior.None;
            try
            {
                // The failed export is reported as a false return.
                Assert.False(srv.SaveStream(new MemoryStream()));
            }
            finally
            {
                ErrorHandler.ErrorBehavior = behavior;
            }
        }
    }
}
