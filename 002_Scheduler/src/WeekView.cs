/*
 * A day view that shows one week as consecutive day columns, either the full week or a work week.
 * AdjustStartDate snaps any start date to the first day of the shown week, and UpdateColumns
 * rebuilds one column per day counting from StartDate. ShiftLeft and ShiftRight move by seven days
 * and rebuild. Toggling FullWeek re-snaps the start, rebuilds the columns and reloads
 * appointments. The FinishDate setter does nothing, so the range shown follows from StartDate and
 * DaysCount alone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Styles;

namespace VelneNo.Scheduler
{
	[ToolboxItem(true), ToolboxBitmap(typeof(Scheduler), "Images.WeekView.bmp")]
	public class WeekView : DayView, IWeekView
	{
		//Fields
		private bool fullWeek = EventViewConsts.DefaultFullWeek;
		/// <summary>
		/// WeekDay.None means the default start of week is used.
		/// </summary>
		private WeekDay firstDayOfWeek = Consts.DefaultFirstDayOfWeek;

		//Constructors
		public WeekView()
			: base()
		{
		}

		public WeekView(IContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// Snaps the inherited StartDate to a week start and builds the columns while updates are
		/// disabled.
		/// </summary>
		protected internal override void InitializeComponent()
		{
			base.InitializeComponent();
			DisableUpdate();
			try
			{
				StartDate = AdjustStartDate(StartDate);
				UpdateColumns();
			}
			finally
			{
				EnableUpdate();
			}
		}

		/// <summary>
		/// k counts the days since the most recent firstDay, wrapped into 0..6. For example, a
		/// Wednesday (3) with Monday (1) first gives 2, stepping back to Monday. A Sunday (0) gives
		/// -1 + 7 = 6, stepping back to the previous Monday.
		/// </summary>
		static DateTime GetWeekStart(DateTime date, WeekDay firstDay)
		{
			int k = (int)date.DayOfWeek - (int)DateTimeUtils.GetDayOfWeek(firstDay);
			if (k < 0)
				k += Consts.DaysInWeek;
			return date.AddDays(-k);
		}

		protected override DateTime AdjustStartDate(DateTime dateTime)
		{
			dateTime = base.AdjustStartDate(dateTime);
			// Work-week mode first moves to the last day of the configured week (its start + 6),
			// then snaps back to Monday. For example, with Sunday as the first day, a Sunday
			// becomes the following Saturday and then the Monday after that Sunday, whereas
			// snapping the Sunday directly would give the previous Monday.
			if (!fullWeek) // the work week is the one inside the full week of the date
				dateTime = GetWeekStart(dateTime, firstDayOfWeek != WeekDay.None ? firstDayOfWeek : Consts.DefaultStartOfWeek).AddDays(6);
			return GetWeekStart(dateTime, FirstWeekDay);
		}

		protected virtual void UpdateColumns()
		{
			DateTime date = StartDate;
			DayColumns.BeginUpdate();
			try
			{
				// Columns are rebuilt from scratch, one per day for DaysCount days, each dated one
				// day after the previous one.
				DayColumns.Clear();
				for (int i = 0; i < DaysCount; i++)
				{
					AddDayColumn().DateTime = date;
					date = date.AddDays(1);
				}
			}
			finally
			{
				DayColumns.EnableUpdate();
			}
		}

		protected virtual void OnFullWeekChanged()
		{
			// StartDate must be adjusted before UpdateColumns, which dates the columns from it.
			StartDate = AdjustStartDate(StartDate);
			UpdateColumns();
			UpdateAppointments(true);
			Invalidate();
		}

		protected virtual int DaysCount
		{
			get { return fullWeek ? Consts.DaysInWeek : Consts.DaysInWorkWeek; }
		}

		protected virtual WeekDay FirstWeekDay
		{
			get
			{
				// The work week always starts on Monday, whatever firstDayOfWeek holds.
				WeekDay result = firstDayOfWeek;
				if (result == WeekDay.None)
					result = Consts.DefaultStartOfWeek;
				if (!fullWeek)
					result = WeekDay.Monday;
				return result;
			}
		}

		public void ResetFullWeek()
		{
			FullWeek = EventViewConsts.DefaultFullWeek;
		}

		public virtual bool ShouldSerializeFullWeek()
		{
			return !(fullWeek == EventViewConsts.DefaultFullWeek);
		}

		[Category("DateView")]
		public bool FullWeek
		{
			get { return fullWeek; }
			set
			{
				if (fullWeek != value)
				{
					fullWeek = value;
					OnFullWeekChanged();
				}
			}
		}

		public override DateTime FinishDate
		{
			get { return base.FinishDate; }
			set
			{
			}
		}

		protected override bool IsItemVisible(IEventItem item)
		{
			// In work-week mode, items whose start date is not a work date are hidden.
			return base.IsItemVisible(item) && (fullWeek || IsWorkDate(item.Start));
		}

		public override bool ShiftLeft()
		{
			// With no columns there is nothing to shift, so it returns false. A shift is always
			// DaysInWeek days, in work-week mode too. The two update scopes are closed in the
			// reverse of the order they were opened.
			if (DayColumns.Count == 0)
				return false;
			DayColumns.BeginUpdate();
			BeginUpdate();
			try
			{
				StartDate = StartDate.AddDays(-Consts.DaysInWeek);
				UpdateColumns();
			}
			finally
			{
				EndUpdate();
				DayColumns.EndUpdate();
			}
			return true;
		}

		public override bool ShiftRight()
		{
			// Mirrors ShiftLeft, moving forward by DaysInWeek days.
			if (DayColumns.Count == 0)
				return false;
			DayColumns.BeginUpdate();
			BeginUpdate();
			try
			{
				StartDate = StartDate.AddDays(Consts.DaysInWeek);
				UpdateColumns();
			}
			finally
			{
				EndUpdate();
				DayColumns.EndUpdate();
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region IControl
		/// <summary>
		/// The IControl members below pass straight through to the matching Control members.
		/// </summary>
		bool IControl.CanFocus
		{
			get { return base.CanFocus; }
		}

		bool IControl.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		event EventHandler IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
		}

		Point IControl.Location
		{
			get { return base.Location; }
			set { base.Location = value; }
		}

		Size IControl.Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		int IControl.Left
		{
			get { return base.Left; }
			set { base.Left = value; }
		}

		int IControl.Top
		{
			get { return base.Top; }
			set { base.Top = value; }
		}

		int IControl.Width
		{
			get { return base.Width; }
			set { base.Width = value; }
		}

		int IControl.Height
		{
			get { return base.Height; }
			set { base.Height = value; }
		}

		Rectangle IControl.Bounds
		{
			get { return base.Bounds; }
			set { base.Bounds = value; }
		}

		Region IControl.Region
		{
			get { return base.Region; }
			set { base.Region = value; }
		}

		Rectangle IControl.ClientRectangle
		{
			get { return base.ClientRectangle; }
		}

		Control IControl.Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}

		bool IControl.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		bool IControl.IsHandleCreated
		{
			get { return base.IsHandleCreated; }
		}

		bool IControl.Created
		{
			get { return base.Created; }
		}

		#endregion
	}
}
