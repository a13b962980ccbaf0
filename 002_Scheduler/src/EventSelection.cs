using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Styles;

using MemberInfo = System.Reflection.MemberInfo;//Avoid conflicting when using Nested Types.

namespace VelneNo.Scheduler
{
	#region IEventSelection
	/// <summary>
	/// Represents a collection of selected events.
	/// </summary>
	public class EventSelection : Selection, IEventSelection
	{
		#region private fields

		/// <summary>
		/// selectedItems holds the selected appointments in the order they were added. selectedItem
		/// is the single current event item, tracked separately.
		/// </summary>
		private IAppointments selectedItems;
		private IEventItem selectedItem;
		private ISelectionStyle selectionStyle;

		#endregion

		#region constructor, destructor

		/// <summary>
		/// Create instance of <see cref="VelneNo.Scheduler.EventSelection"/>.
		/// </summary>
		public EventSelection()
		{
			// The style is created first and then this selection registers with it, so style
			// changes arrive in Notification.
			selectedItems = new Appointments();
			selectionStyle = CreateSelectionStyle();
			selectionStyle.AddNotifier(this);
		}

		/// <summary>
		/// Finalizes object.
		/// </summary>
		~EventSelection()
		{//Finalizer
			// The finalizer passes false so that Dispose leaves selectionStyle alone, since that
			// object may already have been finalized.
			Dispose(false);
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Creates instance of ISelectionStyle for internal using.
		/// </summary>
		/// <returns>Instance of the new ISelectionStyle.</returns>
		protected virtual ISelectionStyle CreateSelectionStyle()
		{
			return new SelectionStyle();
		}

		/// <summary>
		/// Performs when changed SelectedItem.
		/// </summary>
		protected virtual void OnSelectedItemChanged()
		{
			// Setting the current item to null also empties the appointment list, so no
			// appointment stays selected without a current item. A non-null item leaves the list
			// unchanged.
			if (selectedItem == null)
				selectedItems.Clear();
			OnChanged();
		}

		/// <summary>
		/// Raises the <see cref="VelneNo.Scheduler.EventSelection.Changed"/> event.
		/// </summary>
		protected virtual void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		#endregion

		#region public methods

		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.ISelectionStyle.ActiveStyle"/> and <see cref="VelneNo.Scheduler.ISelectionStyle.InactiveStyle"/> properties to default value.
		/// </summary>
		public virtual void ResetSelectionStyle()
		{
			selectionStyle.ActiveStyle.Reset();
			selectionStyle.InactiveStyle.Reset();
		}

		/// <summary>
		/// Reset <see cref="IEventSelectionStyle"/> to default value.
		/// </summary>
		public override void Reset()
		{
			// Notifications from both resets are held until EndUpdate. The finally keeps the
			// update count balanced if a reset throws.
			BeginUpdate();
			try
			{
				base.Reset();
				ResetSelectionStyle();
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Assign source to instance of object <see cref="IEventSelection"/>.
		/// </summary>
		/// <param name="source">Class that aggregate <see cref="IEventSelection"/>.</param>
		public override void Assign(ISelection source)
		{
			// The style is copied only from an IEventSelection. Other sources copy just the base
			// selection state, inside one update bracket.
			BeginUpdate();
			try
			{
				base.Assign(source);
				IEventSelection src = source as IEventSelection;
				if (src != null)
					SelectionStyle.Assign(src.SelectionStyle);
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Clear selection and selected appointment.
		/// </summary>
		public override void Clear()
		{//Reset selection
			// Clear neither goes through the SelectedItem setter nor raises Changed itself. Any
			// notification comes from the base.
			base.Clear();
			selectedItems.Clear();
			selectedItem = null;
		}

		/// <summary>
		/// Performs after changed properties of object.
		/// </summary>
		public override void Update()
		{
			base.Update();
			// Changed is raised only when no BeginUpdate is still open, so nested updates produce
			// one event at the outermost end.
			if (UpdateCount == 0)
				OnChanged();
		}

		/// <summary>
		/// Indicates that the appointment is selected.
		/// </summary>
		/// <param name="appointment">Instance of the appointment to check.</param>
		/// <returns>Return true if the appointment is selected, otherwise false.</returns>
		public virtual bool IsSelected(IAppointment appointment)
		{
			// The match is by reference through IndexOf, so an equal but distinct appointment
			// object counts as not selected.
			return selectedItems.IndexOf(appointment) >= 0;
		}

		/// <summary>
		/// Check that the item are selected.
		/// </summary>
		/// <param name="item">Instance of the item to check.</param>
		/// <returns>Return true if item are selected, otherwise false.</returns>
		public virtual bool IsSelected(IEventItem item)
		{
			// This is a linear scan. It returns true if any selected appointment belongs to the
			// item, for example one occurrence among several.
			foreach (IAppointment appointment in selectedItems)
			{
				if (appointment.Item == item)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the IAppointments to the collection of selected events.
		/// </summary>
		/// <param name="appointments">Instance of the <see cref="VelneNo.Scheduler.IAppointments"/>.</param>
		public virtual void AddItems(IAppointments appointments)
		{
			// Only appointments whose Selected flag is set are added. Nothing checks for
			// duplicates, so calling this twice without Clear adds them twice.
			foreach (IAppointment appointment in appointments)
			{
				if (appointment.Selected)
				{
					selectedItems.Add(appointment);
					// OnStartDrag calls this just before a drag starts. The item behind each added
					// appointment has its ClonedItem cleared here.
					if (appointment.Item != null)
						appointment.Item.ClonedItem = null;
				}
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the number of appointments in the collection.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return selectedItems.Count;
			}
		}

		/// <summary>
		/// Gets the appointment at the specified index.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("ItemsCollection")]
		public virtual IAppointment this[int index]
		{
			get
			{
				// The index is not range-checked here; selectedItems handles out-of-range values.
				return selectedItems[index];
			}
		}

		/// <summary>
		/// Gets or sets the first selected appointment.
		/// </summary>
		public virtual IAppointment Selected
		{
			get
			{
				// Returns null when nothing is selected rather than throwing.
				return (Count > 0) ? this[0] : null;
			}
			set
			{
				// A non-null value is appended once; existing entries are kept. Null empties the
				// list. Neither path raises Changed.
				if (value != null)
				{
					if (selectedItems.IndexOf(value) < 0)
						selectedItems.Add(value);
				}
				else
					selectedItems.Clear();
			}
		}

		/// <summary>
		/// Gets or sets the selected <see cref="VelneNo.Scheduler.IEventItem"/>.
		/// </summary>
		public virtual IEventItem SelectedItem
		{
			get
			{
				return selectedItem;
			}
			set
			{
				// Assigning the same reference does nothing, so OnSelectedItemChanged and Changed
				// fire only on a real change.
				if (selectedItem != value)
				{
					selectedItem = value;
					OnSelectedItemChanged();
				}
			}
		}

		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.ISelectionStyle"/> to deal with selection style in the <see cref="VelneNo.Scheduler.Control"/>.
		/// </summary>
		public virtual ISelectionStyle SelectionStyle
		{
			get
			{
				return selectionStyle;
			}
			set
			{
				if (selectionStyle != value)
				{
					// The old style is unsubscribed before the swap so it stops notifying this
					// selection. The new value must be non-null because AddNotifier is called on
					// it.
					selectionStyle.RemoveNotifier(this);
					selectionStyle = value;
					selectionStyle.AddNotifier(this);
					OnSelectionStyleChanged();
				}
			}
		}

		#endregion

		#region public events

		/// <summary>
		/// Occurs when the selection changes.
		/// </summary>
		public event EventHandler Changed;

		#endregion

		#region protected override methods
		/// <summary>
		/// Releases the unmanaged resources used by the System.ComponentModel.Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{//Dispose managed resource
				// The selection disposes the style it holds, including one assigned through the
				// setter. It unsubscribes first so disposal cannot notify back into this object.
				selectionStyle.RemoveNotifier(this);
				selectionStyle.Dispose();
				selectionStyle = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region interface IViewNotify
		/// <summary>
		/// Receives the message about the <paramref name="sender"/> raising the <paramref name="e"/>.
		/// </summary>
		/// <param name="sender">Sender of the message.</param>
		/// <param name="e">Argument of the message.</param>
		public override void Notification(object sender, EventArgs e)
		{
			// Style changes are handled first, and then every notification is passed on to the
			// base.
			if (sender == selectionStyle)
				OnSelectionStyleChanged();
			base.Notification(sender, e);
		}
		#endregion
	}
	#endregion
}
