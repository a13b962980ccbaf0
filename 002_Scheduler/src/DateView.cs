/*
 * Holds the date range, selection, event server and date format shared by the date views, and
 * turns navigation keys into overridable Move calls or selection calls. InitializeComponent
 * creates the selection and format and registers this view as a notifier on both. The Server
 * setter moves that registration between servers, and Dispose undoes all three registrations once.
 * StartDate passes through AdjustStartDate before it is compared, so only a real change raises
 * StartDateChanged and repaints.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	/// <summary>
	/// The base of the views showing dates: the date range, the selection, the event server,
	/// the date formats and the keys that navigate.
	/// </summary>
	public class DateView : ControlView, IDateView
	{
		#region Private fields
		private DateTime startDate = DateTime.Today;
		private DateTime finishDate = DateTime.Today;
		private ISelection selection;
		private IDateTimeFormat dateTimeFormat;
		private IEventServer server;
		private bool readOnly = false;
		private bool acceptTabs = true;
		#endregion

		#region Constructors
		public DateView() : base()
		{
		}

		public DateView(IContainer container) : base(container)
		{
		}

		/// <summary>
		/// Builds the selection through the overridable CreateSelection, so a subclass can supply
		/// its own, then subscribes to format changes.
		/// </summary>
		protected internal override void InitializeComponent()
		{
			base.InitializeComponent();
			selection = CreateSelection();
			dateTimeFormat = new DateTimeFormat();
			dateTimeFormat.AddNotifier(this);
		}

		protected override void Dispose(bool disposing)
		{
			// Because the selection is cleared at the end, the null check makes a second Dispose
			// call do nothing.
			if (disposing && selection != null)
			{
				// Going through the setter detaches this view from the old server and repaints
				// through OnServerChanged.
				Server = null;
				dateTimeFormat.RemoveNotifier(this);
				selection.RemoveNotifier(this);
				selection.Dispose();
				selection = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Protected methods
		protected virtual ISelection CreateSelection()
		{
			ISelection selection = new Selection();
			selection.AddNotifier(this);
			return selection;
		}

		/// <summary>
		/// The default drops the time of day, so 14:30 on a day becomes 00:00 on that day.
		/// </summary>
		protected virtual DateTime AdjustStartDate(DateTime dateTime)
		{
			return dateTime.Date;
		}

		protected virtual void OnServerChanged()
		{
			Invalidate();
		}

		protected virtual void OnStartDateChanged()
		{
			if (StartDateChanged != null)
				StartDateChanged(this, EventArgs.Empty);
			Invalidate();
		}

		protected virtual void OnFinishDateChanged()
		{
			if (FinishDateChanged != null)
				FinishDateChanged(this, EventArgs.Empty);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Shift is masked out so that Shift+Left still matches the Left case. Tab counts as
			// input only while AcceptTabs is on; otherwise the form uses it to move focus.
			switch (keyData & ~Keys.Shift)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
				case Keys.Tab:
					return AcceptTabs;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// The navigation keys move the selection; with Shift they extend it.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Keys already handled by the base or by subscribers are left alone, and so are Alt
			// and Control combinations.
			if (e.Handled || e.Alt || e.Control)
				return;
			switch (e.KeyCode)
			{
				// Handled takes the method's result, so the default Move methods, which return
				// false, leave the key unhandled.
				case Keys.Left: e.Handled = e.Shift ? Selection.SelectLeft() : MoveLeft(); break;
				case Keys.Right: e.Handled = e.Shift ? Selection.SelectRight() : MoveRight(); break;
				case Keys.Up: e.Handled = e.Shift ? Selection.SelectUp() : MoveUp(); break;
				case Keys.Down: e.Handled = e.Shift ? Selection.SelectDown() : MoveDown(); break;
				case Keys.PageUp: e.Handled = e.Shift ? Selection.SelectPageUp() : MovePageUp(); break;
				case Keys.PageDown: e.Handled = e.Shift ? Selection.SelectPageDown() : MovePageDown(); break;
				case Keys.Home: e.Handled = e.Shift ? Selection.SelectHome() : MoveHome(); break;
				case Keys.End: e.Handled = e.Shift ? Selection.SelectEnd() : MoveEnd(); break;
				case Keys.Tab: e.Handled = AcceptTabs && (e.Shift ? ProcessShiftTab() : ProcessTab()); break;
			}
		}
		#endregion

		#region IDateView
		public virtual void ResetReadOnly()
		{
			ReadOnly = false;
		}

		public virtual void ResetAcceptTabs()
		{
			AcceptTabs = true;
		}

		/// <summary>
		/// The base class ignores the range and repaints the whole view.
		/// </summary>
		public virtual void Invalidate(DateTime start, DateTime finish)
		{
			Invalidate();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IDateTimeFormat DateTimeFormat
		{
			get { return dateTimeFormat; }
			// Copies the settings into the existing format object rather than replacing it, so the
			// notifier added in InitializeComponent stays attached.
			set { dateTimeFormat.Assign(value); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IEventServer Server
		{
			get { return server; }
			set
			{
				// Assigning the same server again is ignored: no duplicate notifier and no
				// repaint.
				if (server != value)
				{
					if (server != null)
						server.RemoveNotifier(this);
					server = value;
					if (server != null)
						server.AddNotifier(this);
					OnServerChanged();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISelection Selection
		{
			get { return selection; }
		}

		[Category("Behavior"), DefaultValue(false)]
		public virtual bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		[Category("Behavior"), DefaultValue(true)]
		public virtual bool AcceptTabs
		{
			get { return acceptTabs; }
			set { acceptTabs = value; }
		}

		[Category("DateView")]
		public virtual DateTime StartDate
		{
			get { return startDate; }
			set
			{
				// The value is adjusted before the comparison. With the default adjustment,
				// setting 9:00 and then 17:00 of the same day raises StartDateChanged only once.
				value = AdjustStartDate(value);
				if (startDate != value)
				{
					startDate = value;
					OnStartDateChanged();
				}
			}
		}

		[Category("DateView")]
		public virtual DateTime FinishDate
		{
			get { return finishDate; }
			set
			{
				// No adjustment is applied here, so the time of day is kept, and a change raises
				// FinishDateChanged without repainting.
				if (finishDate != value)
				{
					finishDate = value;
					OnFinishDateChanged();
				}
			}
		}

		public event EventHandler StartDateChanged;
		public event EventHandler FinishDateChanged;
		#endregion

		#region INavigation
		public virtual bool MovePageUp() { return false; }
		public virtual bool MovePageDown() { return false; }
		public virtual bool MoveLeft() { return false; }
		public virtual bool MoveRight() { return false; }
		public virtual bool MoveUp() { return false; }
		public virtual bool MoveDown() { return false; }
		public virtual bool MoveHome() { return false; }
		public virtual bool MoveEnd() { return false; }
		public virtual bool ShiftLeft() { return false; }
		public virtual bool ShiftRight() { return false; }
		public virtual bool ProcessTab() { return false; }
		public virtual bool ProcessShiftTab() { return false; }
		#endregion
	}
}
