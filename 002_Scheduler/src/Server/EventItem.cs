/*
 * Models one scheduled event with text, times, display settings, an alarm and a recurrence,
 * optionally owned by a server. When a server is set, update counting, notifier registration,
 * notifications and Update calls all go to it instead of this item; without one, they fall back to
 * the base EventNotify behavior. Changing Start, or moving Finish to another date, removes the
 * item from the server's collection and adds it back after the field changes. Setters skip equal
 * values and otherwise call a virtual hook that calls Update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server {
	public class EventItem : EventNotify, IEventItem {
		string text = string.Empty;
		string description = string.Empty;
		string userName = string.Empty;
		string location = string.Empty;
		/// <summary>
		/// Both times start at MinValue, not at the current time; ResetFinish treats a MinValue
		/// Start as unset.
		/// </summary>
		DateTime start = DateTime.MinValue;
		DateTime finish = DateTime.MinValue;
		/// <summary>
		/// -1 means no image, the same value that ResetImageIndex restores.
		/// </summary>
		int imageIndex = -1;
		bool visible = true;
		ItemKind kind = ItemKind.Busy;
		ItemLabel label = ItemLabel.None;
		IEventServer server;
		/// <summary>
		/// Cache for ClonedItem, filled on the first read.
		/// </summary>
		IEventItem clonedItem;
		IAlarmInfo alarmInfo;
		IEventRecurrence recurrence;
		object userData;
		/// <summary>
		/// server may be null. The factories are virtual and called from the constructor, so an
		/// override runs before the body of a derived constructor.
		/// </summary>
		public EventItem(IEventServer server) : base() {
			this.server = server;
			this.alarmInfo = CreateAlarmInfo();
			this.recurrence = CreateRecurrence();
		}
		protected virtual IAlarmInfo CreateAlarmInfo() {
			return new AlarmInfo(this);
		}
		protected virtual IEventRecurrence CreateRecurrence() {
			return new EventRecurrence(this);
		}
		protected virtual void OnTextChanged() { Update(); }
		protected virtual void OnDescriptionChanged() { Update(); }
		protected virtual void OnUserNameChanged() { Update(); }
		protected virtual void OnLocationChanged() { Update(); }
		protected virtual void OnStartChanged() { Update(); }
		protected virtual void OnFinishChanged() { Update(); }
		protected virtual void OnImageIndexChanged() { Update(); }
		protected virtual void OnVisibleChanged() { Update(); }
		protected virtual void OnKindChanged() { Update(); }
		protected virtual void OnLabelChanged() { Update(); }
		protected virtual void OnAlarmInfoChanged() { Update(); }
		protected virtual void OnRecurrenceChanged() { Update(); }
		protected virtual void OnUserDataChanged() { Update(); }
		protected virtual void OnServerChanged() { }
		/// <summary>
		/// Copies values from source. AlarmInfo and Recurrence are copied into this item's existing
		/// objects through their own Assign instead of swapping references. Server and ClonedItem
		/// are not copied.
		/// </summary>
		public virtual void Assign(IEventItem source) {
			BeginUpdate();
			try {
				Text = source.Text;
				Description = source.Description;
				UserName = source.UserName;
				Location = source.Location;
				Start = source.Start;
				Finish = source.Finish;
				ImageIndex = source.ImageIndex;
				Visible = source.Visible;
				Kind = source.Kind;
				Label = source.Label;
				AlarmInfo.Assign(source.AlarmInfo);
				Recurrence.Assign(source.Recurrence);
				UserData = source.UserData;
			} finally {
				EndUpdate();
			}
		}
		public virtual IEventItem Clone() {
			// When there is a server, its CreateItem builds the copy; null is passed to it.
			IEventItem item = server == null ? new EventItem(null) : server.CreateItem(null);
			item.Assign(this);
			return item;
		}
		public virtual void ResetText() {
			Text = string.Empty;
		}
		public virtual void ResetDescription() {
			Description = string.Empty;
		}
		public virtual void ResetUserName() {
			UserName = string.Empty;
		}
		public virtual void ResetLocation() {
			Location = string.Empty;
		}
		public virtual void ResetStart() {
			Start = DateTime.Now;
		}
		public virtual void ResetFinish() {
			// Example: Start 09:00 gives Finish 10:00. If Start is still MinValue, Finish becomes
			// now plus 60 minutes.
			Finish = (Start == DateTime.MinValue ? DateTime.Now : Start).AddMinutes(60);
		}
		public virtual void ResetImageIndex() {
			ImageIndex = -1;
		}
		public virtual void ResetVisible() {
			Visible = true;
		}
		public virtual void ResetKind() {
			Kind = ItemKind.Busy;
		}
		public virtual void ResetLabel() {
			Label = ItemLabel.None;
		}
		public virtual void ResetUserData() {
			UserData = null;
		}
		public virtual string Text {
			get { return text; }
			set {
				// Strings compare by value, so assigning equal text does not notify.
				if(text == value) return;
				text = value;
				OnTextChanged();
			}
		}
		public virtual string Description {
			get { return description; }
			set {
				if(description == value) return;
				description = value;
				OnDescriptionChanged();
			}
		}
		public virtual string UserName {
			get { return userName; }
			set {
				if(userName == value) return;
				userName = value;
				OnUserNameChanged();
			}
		}
		public virtual string Location {
			get { return location; }
			set {
				if(location == value) return;
				location = value;
				OnLocationChanged();
			}
		}
		public virtual DateTime Start {
			get { return start; }
			set {
				if(start == value) return;
				// Only an item already in the server's collection is moved. It is removed before
				// the field changes and added afterwards, so removal sees the old start and
				// insertion sees the new one.
				if((Server != null) && Server.Items.ItemExists(this)) {
					Server.Items.RemoveItem(this);
					start = value;
					Server.Items.AddItem(this);
				} else
					start = value;
				OnStartChanged();
			}
		}
		public virtual DateTime Finish {
			get { return finish; }
			set {
				if(finish == value) return;
				// Unlike Start, the item is re-added only when the calendar date changes. Moving
				// Finish from 10:00 to 11:00 on the same day only sets the field, while moving it
				// past midnight re-adds the item.
				if((Server != null) && (finish.Date != value.Date) && Server.Items.ItemExists(this)) {
					Server.Items.RemoveItem(this);
					finish = value;
					Server.Items.AddItem(this);
				} else
					finish = value;
				OnFinishChanged();
			}
		}
		public virtual int ImageIndex {
			get { return imageIndex; }
			set {
				if(imageIndex == value) return;
				imageIndex = value;
				OnImageIndexChanged();
			}
		}
		public virtual bool Visible {
			get { return visible; }
			set {
				if(visible == value) return;
				visible = value;
				OnVisibleChanged();
			}
		}
		public virtual ItemKind Kind {
			get { return kind; }
			set {
				if(kind == value) return;
				kind = value;
				OnKindChanged();
			}
		}
		public virtual ItemLabel Label {
			get { return label; }
			set {
				if(label == value) return;
				label = value;
				OnLabelChanged();
			}
		}
		public virtual IAlarmInfo AlarmInfo {
			get { return alarmInfo; }
			set {
				// This replaces the reference; Assign instead copies into the existing object.
				if (alarmInfo == value) return;
				alarmInfo = value;
				OnAlarmInfoChanged();
			}
		}
		public virtual IEventRecurrence Recurrence {
			get { return recurrence; }
			set {
				if(recurrence == value) return;
				recurrence = value;
				OnRecurrenceChanged();
			}
		}
		public virtual object UserData {
			get { return userData; }
			set {
				if(userData == value) return;
				userData = value;
				OnUserDataChanged();
			}
		}
		public virtual IEventServer Server {
			get { return server; }
			set {
				if(server == value) return;
				server = value;
				OnServerChanged();
			}
		}
		/// <summary>
		/// Reads the fields directly. The result is negative if finish precedes start, and very
		/// large if only start is still MinValue.
		/// </summary>
		public virtual TimeSpan Duration { get { return finish.Subtract(start); } }
		public IEventItem ClonedItem {
			get {
				// The clone is made once and kept, so later edits to this item do not show in it
				// until null is assigned.
				if(clonedItem == null)
					clonedItem = Clone();
				return clonedItem;
			}
			set {
				clonedItem = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ISerializationInfo SerializationInfo {
			get {
				// Each read builds a new XmlEventItemInfo; setting hands this item to the value's
				// FixupReferences.
				return new XmlEventItemInfo(this);
			}
			set {
				value.FixupReferences(this);
			}
		}
		public override int BeginUpdate() {
			// The item's own counter is used only when it has no server.
			return server == null ? base.BeginUpdate() : server.BeginUpdate();
		}
		public override int EndUpdate() {
			return server == null ? base.EndUpdate() : server.EndUpdate();
		}
		public override int DisableUpdate() {
			return server == null ? base.DisableUpdate() : server.DisableUpdate();
		}
		public override int EnableUpdate() {
			return server == null ? base.EnableUpdate() : server.EnableUpdate();
		}
		public override void AddNotifier(INotifier sender) {
			if(server != null)
				server.AddNotifier(sender);
			else
				base.AddNotifier(sender);
		}
		public override void RemoveNotifier(INotifier sender) {
			if(server != null)
				server.RemoveNotifier(sender);
			else
				base.RemoveNotifier(sender);
		}
		public override void NotifyEvent(object sender, EventArgs e) {
			if(server != null)
				server.NotifyEvent(sender, e);
			else
				base.NotifyEvent(sender, e);
		}
		public override void Update() {
			if(server != null)
				server.Update(this);
			else
				base.Update();
		}
		public override void Update(IEventItem item, NotifyReason reason) {
			if(server != null)
				server.Update(item, reason);
			else
				base.Update(item, reason);
		}
		public virtual bool Changing() {
			// Without a server, a change is always allowed.
			return server == null ? true : server.Changing(this);
		}
		public virtual void Changed() {
			if(server != null)
				server.Changed(this);
		}
		public virtual bool Started(DateTime dateTime) {
			// The alarm counts from Advance before Start, and only once dateTime has reached
			// SnoozeTime. Example: Start 10:00 with a 15-minute Advance is started from 09:45,
			// provided SnoozeTime is not later.
			DateTime timeStart = Start.Subtract(alarmInfo.Advance);
			return ((dateTime >= alarmInfo.SnoozeTime) && (timeStart <= dateTime));
		}
		public virtual bool Finished(DateTime dateTime) {
			// Strict comparison, so the finish instant itself is not yet finished.
			return dateTime > finish;
		}
		public override int UpdateCount {
			get { return server == null ? base.UpdateCount : server.UpdateCount; }
		}
	}
}
