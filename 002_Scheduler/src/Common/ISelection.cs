/*
 * Date selection contract holding a start and a finish date, with keyboard-style Select methods,
 * range setters, and notification and update support.
 */
using System;

namespace VelneNo.Scheduler.Common
{
	public interface ISelection : INotify, INotifier, IUpdate, IDisposable
	{
		bool SelectPageUp();
		bool SelectPageDown();
		bool SelectLeft();
		bool SelectRight();
		bool SelectUp();
		bool SelectDown();
		bool SelectHome();
		bool SelectEnd();
		void SelectDates(DateTime start, DateTime finish);
		void Clear();
		bool IsSelected(DateTime dateTime);
		/// <summary>
		/// Start and Finish take no arguments, so they bracket a selection operation instead of
		/// setting the range, which is done by SetSelectionRange or SelectDates.
		/// </summary>
		void Start();
		void Finish();
		void Invalidate();
		/// <summary>
		/// The range comes back through ref parameters, so callers must pass initialized variables
		/// that are overwritten with the start and finish.
		/// </summary>
		void GetSelectionRange(ref DateTime start, ref DateTime finish);
		void SetSelectionRange(DateTime start, DateTime finish);
		void Assign(ISelection source);
		ISelection Clone();
		void ResetHideSelection();
		void Reset();
		DateTime SelectionStart
		{
			get;
			set;
		}
		DateTime SelectionFinish
		{
			get;
			set;
		}
		DateTime SelectedDate
		{
			get;
			set;
		}
		bool IsEmpty
		{
			get;
		}
		bool HideSelection
		{
			get;
			set;
		}
	}
}
