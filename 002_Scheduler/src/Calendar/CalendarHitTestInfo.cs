/*
 * Carries the outcome of a calendar hit test: the date found, its day and month grid positions and
 * an other-month flag, plus the common hit-test data it inherits.
 */
using System;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Calendar
{
	public class CalendarHitTestInfo : HitTestInfo, ICalendarHitTestInfo
	{
		#region Construction

		public CalendarHitTestInfo()
		{
		}

		#endregion

		#region Fields

		private DateTime dateTime;
		private int row;
		private int column;
		private int monthRow;
		private int monthColumn;
		private bool isAnotherMonth;

		#endregion

		#region Public properites

		public DateTime DateTime 
		{
			get { return this.dateTime; }
			set	{ this.dateTime = value; }
		}

		/// <summary>
		/// Backed by the field named row; DayColumn likewise uses column.
		/// </summary>
		public int DayRow 
		{
			get { return this.row; }
			set	{ this.row = value; }
		}

		public int DayColumn
		{
			get { return this.column; }
			set	{ this.column = value; }
		}

		public int MonthRow 
		{
			get { return this.monthRow; }
			set	{ this.monthRow = value; }
		}

		public int MonthColumn
		{
			get { return this.monthColumn; }
			set	{ this.monthColumn = value; }
		}

		public bool IsAnotherMonth 
		{
			get { return this.isAnotherMonth; }
			set	{ this.isAnotherMonth = value; }
		}

		/// <summary>
		/// Hides the base property but stores nothing itself: both accessors cast through
		/// base.HitTest, so either view reads the same value.
		/// </summary>
		public new CalendarHitTest HitTest 
		{
			get { return (CalendarHitTest) base.HitTest; }
			set	{ base.HitTest = (VelneNo.Scheduler.Common.HitTest) value; }
		}

		#endregion
	}
}
