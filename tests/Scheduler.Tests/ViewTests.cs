/*
 * Drives the scheduler's day and month views on a real form with simulated mouse, key, drag and
 * hint input, and checks selection, moving and deleting items, undo, the next-appointment search,
 * scrolling and date ranges. The scheduler subclass makes its day view a TestDayView, whose
 * helpers turn a date and time into the centre point of its slot through GetHitRect and pass that
 * point to the view's protected handlers. xUnit creates a new instance for each test, so each test
 * gets its own form, scheduler and EventServer, starting on the fixed day, and Dispose closes the
 * form.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Server;
using Xunit;

namespace Scheduler.Tests
{
    public class ViewTests : IDisposable
    {
        // The day view with its protected mouse and key handlers reachable, as the scheduler creates it.
        class TestScheduler : VelneNo.Scheduler.Scheduler
        {
            protected override IDayView CreateDayView()
            {
                // UpdateView is called on the new view before it is handed back, as for the view
                // the scheduler would otherwise create.
                IDayView view = new TestDayView();
                UpdateView(view);
                return view;
            }
        }

        class TestDayView : DayView
        {
            /// <summary>
            /// Builds a day-item hit for the time's row, asks GetHitRect to fill in its rectangle
            /// and returns that rectangle's centre; the assert fails the test when GetHitRect
            /// returns false.
            /// </summary>
            public Point Slot(DateTime time)
            {
                IEventHitTestInfo hit = new EventHitTestInfo();
                hit.HitTest = EventHitTest.DayItem;
                hit.DateTime = time;
                // The cast binds before the division, so this is integer division: with a
                // TimeInterval of 30, 10:00 gives 600 / 30 = row 20, and 10:20 also gives row 20.
                hit.Row = (int)time.TimeOfDay.TotalMinutes / TimeInterval;
                Assert.True(GetHitRect(hit));
                return new Point(hit.Rectangle.Left + hit.Rectangle.Width / 2, hit.Rectangle.Top + hit.Rectangle.Height / 2);
            }

            public void ClickAt(DateTime time)
            {
                Point p = Slot(time);
                // Down then up at one point with a click count of 1, a single left click.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }

            public void Key(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }

            public void ClickTimeRuler(DateTime time)
            {
                Point p = Slot(time);
                // Keeps the slot's height but sets X to 2, at the view's far left edge where the
                // time ruler is drawn.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 2, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 2, p.Y, 0));
            }

            public bool RowShown(DateTime time)
            {
                int row = (int)time.TimeOfDay.TotalMinutes / TimeInterval;
                // The row counts as shown when it falls in the half-open range from StartRow up to
                // StartRow plus VisibleItemsCount.
                return row >= StartRow && row < StartRow + VisibleItemsCount;
            }

            public IEventItem Next(DateTime time)
            {
                return FindNextAppointment(time);
            }

            // The "click to add" hint over a slot, as the hint timer makes it after a mouse move.
            public void Hint(DateTime time)
            {
                Point p = Slot(time);
                // After the mouse move, the hit test, the ShouldShowEditHint check and
                // CreateHintItem are run directly, so no hint timer needs to fire.
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
                IEventHitTestInfo hit = new EventHitTestInfo();
                hit.Init();
                Assert.True(GetHitTest(p.X, p.Y, hit) && ShouldShowEditHint(hit));
                CreateHintItem(hit);
            }

            public void Drag(DateTime from, DateTime to, DragOperation operation)
            {
                Point p = Slot(from);
                DragOperation = operation;
                // OnStartDrag must accept the start point; the target is converted to screen
                // coordinates because DragEventArgs carries screen positions, and the same
                // arguments go to both OnDragOver and OnDragDrop.
                Assert.True(OnStartDrag(p.X, p.Y));
                p = PointToScreen(Slot(to));
                DragEventArgs e = new DragEventArgs(new DataObject(Selection), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.None);
                OnDragOver(e);
                OnDragDrop(e);
            }
        }

        /// <summary>
        /// The tall form leaves room for many rows, so most hours in the tests have a slot
        /// rectangle.
        /// </summary>
        readonly Form form = new Form { Size = new Size(800, 1000) };
        readonly TestScheduler sched = new TestScheduler { Dock = DockStyle.Fill };
        readonly EventServer srv = new EventServer();
        readonly DateTime day = new DateTime(2024, 5, 15);

        public ViewTests()
        {
            sched.Server = srv;
            sched.StartDate = day;
            form.Controls.Add(sched);
            // Showing the form and pumping messages once gives the scheduler a handle and its
            // docked size before any slot is measured.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// Hours count from midnight of day, so values above 24 land on later days; the item goes
        /// into the server the scheduler shows.
        /// </summary>
        IEventItem Add(double startHour, double finishHour)
        {
            IEventItem item = new EventItem(srv);
            item.Start = day.AddHours(startHour);
            item.Finish = day.AddHours(finishHour);
            srv.Add(item);
            return item;
        }

        TestDayView DayView { get { return (TestDayView)sched.DayView; } }

        [Fact]
        public void EachViewModeShowsItsViewAndSpan()
        {
            sched.ViewMode = ViewMode.Day;
            Assert.Same(sched.DayView, sched.View);
            Assert.Equal(day, sched.StartDate);
            Assert.Equal(day, sched.FinishDate);

            // 15 May 2024 is a Wednesday, so the work week runs Monday the 13th to Friday the
            // 17th; after the detour through Week, WorkWeek must again start on that Monday.
            sched.ViewMode = ViewMode.WorkWeek;
            Assert.Same(sched.WeekView, sched.View);
            Assert.Equal(new DateTime(2024, 5, 13), sched.StartDate);
            Assert.Equal(new DateTime(2024, 5, 17), sched.FinishDate);

            sched.ViewMode = ViewMode.Week;
            Assert.Equal(6, (sched.FinishDate - sched.StartDate).Days);
            Assert.InRange(day, sched.StartDate, sched.FinishDate);

            sched.ViewMode = ViewMode.WorkWeek;
            Assert.Equal(new DateTime(2024, 5, 13), sched.StartDate);

            sched.ViewMode = ViewMode.Month;
            Assert.Same(sched.MonthView, sched.View);
            // The span is WeeksInView whole weeks counting both ends, hence the minus one: two
            // weeks give 13 days between start and finish.
            Assert.Equal(sched.MonthView.WeeksInView * 7 - 1, (sched.FinishDate - sched.StartDate).Days);
        }

        [Fact]
        public void ArrowKeyMovesTheSelectedSlot()
        {
            // From 1:00, Down moves one slot, to 1:30.
            DayView.ClickAt(day.AddHours(1));
            DayView.Key(Keys.Down);
            Assert.Equal(day.AddHours(1.5), sched.DayView.Selection.SelectionStart);
        }

        [Fact]
        public void DragMovesTheItemAndRaisesItemChanged()
        {
            IEventItem item = Add(2, 3);
            IEventItem changed = null;
            sched.ItemChanged += (s, e) => changed = e.Item;
            DayView.ClickAt(item.Start);
            // Dragged from 2:00 to 4:00, the item keeps its one-hour length and ends at 5:00.
            DayView.Drag(item.Start, day.AddHours(4), DragOperation.Drag);
            Assert.Same(item, changed);
            Assert.Equal(day.AddHours(4), item.Start);
            Assert.Equal(day.AddHours(5), item.Finish);
        }

        [Fact]
        public void DeleteRemovesOnlyTheSelectedItemAndUndoBringsItBack()
        {
            IEventItem selected = Add(2, 3);
            IEventItem other = Add(5, 6);
            DayView.ClickAt(selected.Start);
            Add(8, 9); // a server change while an item is selected rebuilds the view
            // Delete must still act on the selected item after that rebuild and leave the other
            // one alone.
            DayView.Key(Keys.Delete);
            Assert.False(srv.Items.ItemExists(selected));
            Assert.True(srv.Items.ItemExists(other));
            Assert.True(DayView.ProcessUndo());
            Assert.True(srv.Items.ItemExists(selected));
        }

        [Fact]
        public void AButtonDownAfterADoubleClickWhoseButtonUpADialogTookIsASingleClick()
        {
            int clicks = 0;
            DayView.ItemAdding += (s, e) => e.ActionAllowed = false; // a second click would open the dialog
            DayView.MouseDown += (s, e) => clicks = e.Clicks;
            // Sets the control's internal click count to 2 as if a double click had just been
            // handled; the ?. leaves it unset where the runtime has no such field.
            typeof(Control).GetField("mouse_clicks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(DayView, 2);
            Point p = DayView.Slot(day.AddHours(1));
            // 0x201 is WM_LBUTTONDOWN with MK_LBUTTON in wParam and the point packed as Y in the
            // high word and X in the low word; the view must report it to MouseDown as one click.
            Message m = Message.Create(DayView.Handle, 0x201, (IntPtr)1, (IntPtr)(p.Y << 16 | p.X));
            DayView.WindowTarget.OnMessage(ref m);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void NextAppointmentPassesHiddenOccurrencesAndEndsWhenNoVisibleItemCanFollow()
        {
            IEventItem series = new EventItem(srv);
            series.Start = day.AddHours(14);
            series.Finish = day.AddHours(15);
            series.Recurrence.RecurrenceType = RecurrenceType.Recurrence;
            series.Recurrence.Range = RecurrenceRange.Week; // no end
            srv.Add(series);
            DayView.DisplayOptions &= ~DisplayOptions.DisplayTimeAppointments; // as Minimum Details: every occurrence hidden
            // Run on a task with a five-second limit, so a search that never ends fails the test
            // instead of hanging; with every occurrence hidden no item can follow, so the result
            // must be null.
            Task<IEventItem> next = Task.Run(() => DayView.Next(day));
            Assert.True(next.Wait(5000));
            Assert.Null(next.Result);
            IEventItem later = Add(24 * 21, 24 * 22); // all-day, after three hidden occurrences
            // The search must pass the hidden occurrences and stop at the all-day item 21 days on.
            Assert.Same(later, DayView.Next(day));
        }

        [Fact]
        public void LeftAndRightAtTheEdgeOfADayViewOfSeveralDaysSelectTheNeighbourDay()
        {
            // The view now covers several days, so the selection can move between day columns.
            sched.FinishDate = day.AddDays(3);
            DayView.ClickAt(day.AddHours(9));
            DayView.Key(Keys.Left);
            Assert.Equal(day.AddDays(-1).AddHours(9), sched.DayView.Selection.SelectionStart);
            // The time of day, 9:00, must carry over when the selection moves to a neighbouring
            // day.
            DayView.ClickAt(day.AddDays(2).AddHours(9));
            DayView.Key(Keys.Right);
            Assert.Equal(day.AddDays(3).AddHours(9), sched.DayView.Selection.SelectionStart);
        }

        [Fact]
        public void TabPassesOverTheClickToAddHint()
        {
            IEventItem item = Add(2, 3);
            // With the hint shown at 5:00 and one real item at 2:00, after two tabs the selection
            // must be the real item, not the hint.
            DayView.Hint(day.AddHours(5));
            DayView.ProcessTab();
            DayView.ProcessTab();
            Assert.Same(item, DayView.Selection.SelectedItem);
        }

        [Fact]
        public void AClickOnTheTimeRulerSelectsThatTimeOnTheSelectedDay()
        {
            // The first click makes day the selected day; the ruler click then selects 9:00 on it.
            DayView.ClickAt(day.AddHours(10));
            DayView.ClickTimeRuler(day.AddHours(9));
            Assert.Equal(day.AddHours(9), sched.DayView.Selection.SelectionStart);
        }

        [Fact]
        public void MakeVisibleShowsAnItemBelowTheShownRows()
        {
            // A 400-pixel form shows fewer rows, and TopTime zero scrolls to midnight, so both
            // items below start out of view.
            form.Height = 400;
            Application.DoEvents();
            DayView.TopTime = TimeSpan.Zero;
            // Runs from 23:00 to 1:00 the next day, so only its start row can be brought into
            // view.
            IEventItem late = Add(23, 25); // on into the next day
            sched.DayView.MakeVisible(late);
            Assert.True(DayView.RowShown(late.Start));
            DayView.TopTime = TimeSpan.Zero;
            // A quarter hour, shorter than one row.
            IEventItem brief = Add(20, 20.25); // within one row
            sched.DayView.MakeVisible(brief);
            Assert.True(DayView.RowShown(brief.Start));
        }

        [Theory]
        [InlineData(Keys.Right)]
        [InlineData(Keys.Down)]
        public void MovingPastTheLastShownWeekOfAShortMonthViewShiftsTheView(Keys key)
        {
            sched.ViewMode = ViewMode.Month;
            // FinishDate 13 days after StartDate makes a view of exactly two weeks, which the next
            // assert confirms.
            sched.FinishDate = sched.StartDate.AddDays(13); // two weeks, as the calendar selects them
            Assert.Equal(2, sched.MonthView.WeeksInView);
            DateTime last = sched.FinishDate;
            sched.MonthView.Selection.SelectDates(last, last);
            // Moving from the last shown date must succeed, and the selection must stay within the
            // view's range afterwards, so the view has to shift to keep it in range.
            Assert.True(key == Keys.Right ? sched.MonthView.MoveRight() : sched.MonthView.MoveDown());
            Assert.InRange(sched.MonthView.Selection.SelectionStart, sched.StartDate, sched.FinishDate);
        }

        [Fact]
        public void SettingTheCurrentDayMakesItTheOnlySelectedColumn()
        {
            sched.FinishDate = day.AddDays(3);
            // Setting the second column as current must clear the first column's selection.
            sched.DayView.CurrentDay = sched.DayView.DayColumns[1];
            sched.DayView.CurrentDay = sched.DayView.DayColumns[2];
            Assert.Same(sched.DayView.DayColumns[2], sched.DayView.CurrentDay);
            Assert.False(sched.DayView.DayColumns[1].Selected);
        }

        [Fact]
        public void TheDateRangeOfAnItemEndingAtMidnightLeavesOutTheColumnOfItsFinishDay()
        {
            // Columns for day and day + 2 only, not for the day between.
            DayColumns columns = new DayColumns();
            columns.Add(new DayColumn { DateTime = day });
            columns.Add(new DayColumn { DateTime = day.AddDays(2) });
            IEventItem item = Add(10, 48); // ends as day + 2 begins
            DateTime start = DateTime.MinValue, finish = DateTime.MinValue;
            // The item ends exactly at midnight of day + 2, and both ends of the range must come
            // out as day, so that column is left out.
            Assert.True(columns.GetDateRange(item, ref start, ref finish));
            Assert.Equal(day, start);
            Assert.Equal(day, finish);
        }

        [Fact]
        public void ASelectionExtendedUpwardHoldsTheTimesWithin()
        {
            DayView.ClickAt(day.AddHours(10));
            // Two Shift+Up steps from 10:00 extend the selection by a slot each, to 9:00, and 9:30
            // lies inside it.
            DayView.Key(Keys.Shift | Keys.Up);
            DayView.Key(Keys.Shift | Keys.Up);
            Assert.Equal(day.AddHours(9), sched.DayView.Selection.SelectionFinish);
            Assert.True(sched.DayView.Selection.IsSelected(day.AddHours(9.5)));
        }
    }
}
