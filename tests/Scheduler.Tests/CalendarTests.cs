/*
 * UI tests that put a Scheduler and a Calendar sharing one EventServer on a shown form. They drive
 * the calendar through its protected mouse handlers and check the scheduler's view mode and dates,
 * style-change repaints, and the days drawn bold. xUnit builds a new instance, and so a new form,
 * for each test, and Dispose closes it. All dates are relative to the start of one fixed week, so
 * the tests do not depend on the culture's first weekday.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Calendar;
using VelneNo.Scheduler.Calendar.Styles;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Server;
using Xunit;

// Mono's WinForms (one X connection) does not bear forms made on several threads at once: run test classes one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scheduler.Tests
{
    public class CalendarTests : IDisposable
    {
        // The calendar with its protected mouse handlers reachable.
        class TestCalendar : Calendar
        {
            /// <summary>
            /// Asks GetHitRect for the area of a hit target and returns its center; the test fails
            /// if the target has no rectangle. Day targets are looked up in the first month column,
            /// the next arrow in the last one.
            /// </summary>
            Point Place(CalendarHitTest hitTest, DateTime date)
            {
                ICalendarHitTestInfo hit = new CalendarHitTestInfo();
                hit.HitTest = hitTest;
                hit.DateTime = date;
                hit.MonthColumn = hitTest == CalendarHitTest.NextArrow ? ColCount - 1 : 0;
                Assert.True(GetHitRect(hit));
                return new Point(hit.Rectangle.Left + hit.Rectangle.Width / 2, hit.Rectangle.Top + hit.Rectangle.Height / 2);
            }

            MouseEventArgs Mouse(Point p)
            {
                return new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            }

            // Press on one day, move over every day up to the other, release.
            public void Drag(DateTime from, DateTime to)
            {
                // The moves start on the pressed day and include the last one, as a real drag
                // passes every cell.
                OnMouseDown(Mouse(Place(CalendarHitTest.Day, from)));
                for (DateTime d = from; d <= to; d = d.AddDays(1))
                    OnMouseMove(Mouse(Place(CalendarHitTest.Day, d)));
                OnMouseUp(Mouse(Place(CalendarHitTest.Day, to)));
            }

            public void ClickArrow(CalendarHitTest arrow)
            {
                Point p = Place(arrow, DateTime.MinValue);
                OnMouseDown(Mouse(p));
                OnMouseUp(Mouse(p));
            }
        }

        readonly Form form = new Form { Size = new Size(800, 600) };
        readonly VelneNo.Scheduler.Scheduler sched = new VelneNo.Scheduler.Scheduler { Dock = DockStyle.Fill };
        readonly TestCalendar cal = new TestCalendar { Dock = DockStyle.Left, Width = 200 };
        readonly EventServer srv = new EventServer();
        // The first day of a week inside May 2024, whatever the culture's first day.
        readonly DateTime week = DateTimeUtils.GetWeekStart(new DateTime(2024, 5, 15), WeekDay.None);

        /// <summary>
        /// Both controls get the server before sched.Calendar links them, and StartDate puts the
        /// scheduler on the test week. Showing the form and running DoEvents lets pending messages
        /// run before any test works out hit rectangles.
        /// </summary>
        public CalendarTests()
        {
            sched.Server = srv;
            cal.Server = srv;
            form.Controls.Add(sched);
            form.Controls.Add(cal);
            sched.Calendar = cal;
            sched.StartDate = week;
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void SelectingThreeDaysPutsTheSchedulerOnThoseDays()
        {
            // Drags from the second to the fourth day of the week; the scheduler's start and
            // finish must match the two ends of the drag.
            cal.Drag(week.AddDays(1), week.AddDays(3));

            Assert.Equal(ViewMode.Day, sched.ViewMode);
            Assert.Equal(week.AddDays(1), sched.StartDate);
            Assert.Equal(week.AddDays(3), sched.FinishDate);
        }

        [Fact]
        public void SelectingAFullWeekGivesTheWeekView()
        {
            cal.Drag(week, week.AddDays(6));

            Assert.Equal(ViewMode.Week, sched.ViewMode);
            Assert.Equal(week, sched.StartDate);
        }

        [Fact]
        public void DraggingIntoTheNextWeekSelectsWholeWeeks()
        {
            // The drag runs from the fourth day of the week to the second day of the next, so the
            // selection widens to both whole weeks, from week to week + 13, and the scheduler
            // shows Month.
            cal.Drag(week.AddDays(3), week.AddDays(8));

            DateTime start = DateTime.MinValue, finish = DateTime.MinValue;
            cal.Selection.GetSelectionRange(ref start, ref finish);
            Assert.Equal(week, start);
            Assert.Equal(week.AddDays(13), finish);
            Assert.Equal(ViewMode.Month, sched.ViewMode);
        }

        [Fact]
        public void TheSchedulersDatesShowAsTheCalendarsSelection()
        {
            // A mode set on the scheduler must flow back: the calendar's selection takes the
            // scheduler's dates, and its first shown month begins on the first of the test month.
            sched.ViewMode = ViewMode.Week;

            Assert.Equal(sched.StartDate, cal.Selection.SelectionStart);
            Assert.Equal(sched.FinishDate, cal.Selection.SelectionFinish);
            Assert.Equal(new DateTime(2024, 5, 1), cal.StartDate);
        }

        [Fact]
        public void AHalfEmptySelectionLeavesTheSchedulerAlone()
        {
            // What Shift+click gives with nothing selected before.
            cal.Selection.SelectDates(DateTime.MinValue, week.AddDays(2));
            // Finish with a MinValue start must leave the scheduler as the constructor set it, in
            // Day view on the test week.
            cal.Selection.Finish();

            Assert.Equal(ViewMode.Day, sched.ViewMode);
            Assert.Equal(week, sched.StartDate);
        }

        /// <summary>
        /// Expected values follow (day - 1) / 7 + 1 in integer division: day 7 gives 1, day 8 gives
        /// 2, day 29 gives 5.
        /// </summary>
        [Theory]
        [InlineData(1, 1)]
        [InlineData(7, 1)]
        [InlineData(8, 2)]
        [InlineData(28, 4)]
        [InlineData(29, 5)]
        public void WeekNumberCountsTheDaysInSevens(int day, int week)
        {
            // as the recurrence dialog's instance of a weekday in its month
            Assert.Equal(week, DateTimeUtils.GetWeekNumber(new DateTime(2024, 5, day)));
        }

        [Fact]
        public void TheArrowsMoveTheMonths()
        {
            // One click forward moves both the calendar's month and the scheduler's start by one
            // month; two clicks back then land one month before the starting month.
            cal.ClickArrow(CalendarHitTest.NextArrow);
            Assert.Equal(new DateTime(2024, 6, 1), cal.StartDate);
            Assert.Equal(week.AddMonths(1), sched.StartDate);

            cal.ClickArrow(CalendarHitTest.PrevArrow);
            cal.ClickArrow(CalendarHitTest.PrevArrow);
            Assert.Equal(new DateTime(2024, 4, 1), cal.StartDate);
        }

        [Fact]
        public void AStyleSetOnTheCalendarStyleRepaintsTheCalendarWhenItChangesAndTheOldOneNoLonger()
        {
            // For each of the eight style slots, reflection swaps in a fresh ItemStyle. The flag
            // is cleared after the swap, since setting the style may itself repaint. A change to
            // the replaced style must then not repaint, and a change to the new one must.
            bool repainted = false;
            cal.Invalidated += (s, e) => repainted = true;
            foreach (string name in new[] { "HeaderStyle", "ArrowStyle", "SelectedStyle", "WeekDaysStyle", "WeekAreaStyle", "WeekNumberStyle", "MonthAreaStyle", "AnotherMonthAreaStyle" })
            {
                PropertyInfo property = typeof(ICalendarStyle).GetProperty(name);
                IItemStyle old = (IItemStyle)property.GetValue(cal.Style), style = new ItemStyle();
                property.SetValue(cal.Style, style);
                repainted = false;
                old.BrushStyle.BackColor = Color.Red;
                Assert.False(repainted, name);
                style.BrushStyle.BackColor = Color.Red;
                Assert.True(repainted, name);
            }
        }

        [Fact]
        public void TheTextAGetDisplayTextHandlerGivesIsTheTextTheViewShows()
        {
            // The handler appends to the text; calling OnGetDisplayText through the EventView cast
            // passes the text by reference and must return the handler's result.
            sched.DayView.GetDisplayText += (s, e) => e.Text = e.Text + " (moved)";
            string text = "Dentist";
            ((EventView)sched.DayView).OnGetDisplayText(null, ref text);
            Assert.Equal("Dentist (moved)", text);
        }

        /// <summary>
        /// Draws the calendar into a bitmap and, through CustomDraw, collects each day of the shown
        /// month painted with a bold font, checked once per day at the Before stage. The handler is
        /// removed afterwards so later calls do not count twice.
        /// </summary>
        List<DateTime> BoldDays()
        {
            List<DateTime> days = new List<DateTime>();
            EventHandler<CustomDrawEventArgs> handler = (s, e) =>
            {
                ICalendarHitTestInfo hit = (ICalendarHitTestInfo)e.HitTestInfo;
                if (e.DrawStage == DrawStage.Before && hit.HitTest == CalendarHitTest.Day &&
                    !hit.IsAnotherMonth && e.Painter.Style.FontStyle.Font.Bold)
                    days.Add(hit.DateTime);
            };
            cal.CustomDraw += handler;
            using (Bitmap bmp = new Bitmap(cal.Width, cal.Height))
                cal.DrawToBitmap(bmp, new Rectangle(Point.Empty, cal.Size));
            cal.CustomDraw -= handler;
            return days;
        }

        [Fact]
        public void AddingAnItemMakesItsDaysBold()
        {
            bool repainted = false;
            cal.Invalidated += (s, e) => repainted = true;
            IEventItem item = new EventItem(srv);
            item.Start = new DateTime(2024, 5, 20, 10, 0, 0);
            item.Finish = item.Start.AddHours(1);
            srv.Add(item);
            Assert.True(repainted);
            Assert.Equal(new[] { new DateTime(2024, 5, 20) }, BoldDays());

            IEventItem daily = new EventItem(srv);
            daily.Start = new DateTime(2024, 5, 6, 9, 0, 0);
            daily.Finish = daily.Start.AddHours(1);
            // A daily series with a count of three adds three consecutive bold days before the
            // first item's day.
            daily.Recurrence.RecurrenceType = RecurrenceType.Recurrence;
            daily.Recurrence.Range = RecurrenceRange.Day;
            daily.Recurrence.Interval = 1;
            daily.Recurrence.Count = 3;
            srv.Add(daily);
            Assert.Equal(new[] { new DateTime(2024, 5, 6), new DateTime(2024, 5, 7), new DateTime(2024, 5, 8), new DateTime(2024, 5, 20) }, BoldDays());
        }
    }
}
