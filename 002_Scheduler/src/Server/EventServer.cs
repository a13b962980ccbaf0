/*
 * Holds a scheduler's event items and acts as the hub that approves, performs and broadcasts their
 * changes, records undo history and raises alarms. Add, Delete and Changing/Changed first ask the
 * cancellable ItemAdding, ItemDeleting and ItemChanging handlers. They then change the collection,
 * push an undo entry and raise the completed event plus a notification to registered INotifier
 * objects. A BeginUpdate/EndUpdate counter holds notifications back until the outermost EndUpdate.
 * Undo and Redo share one path in which a redo flag picks the list being replayed, and a
 * one-minute timer polls for alarms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;
using System.Collections.Generic;
namespace VelneNo.Scheduler.Server {
  /// <summary>
  /// Summary description for EventServer.
  /// </summary>
  [ToolboxBitmap(typeof(Scheduler), "Images.EventServer.bmp")]
  [ToolboxItem(true)]
  public class EventServer : Component, IEventServer, IEventNotify, INotify, IUpdate, IEventUndo, IImport, IExport, IDisposable {
    /// <summary>
    /// Initializes a new instance of the <see cref="EventServer" />.
    /// </summary>
    /// <param name="container">Used to integrate this component with the Component Designer support.</param>
  	public EventServer(IContainer container) {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			 container.Add(this);
      // Both constructors go through InitializeComponent, which creates the item collection, both
      // undo lists and the running alarm timer.
      InitializeComponent();
		}
    /// <summary>
    /// Initializes a new instance of the <see cref="EventServer" />.
    /// </summary>
    public EventServer() {
      InitializeComponent();
    }

		#region "Fields"
    /// <summary>
    /// Backing delegate for the INotifier callbacks added through AddNotifier; NotifyEvent invokes
    /// it.
    /// </summary>
    private System.EventHandler fNotifyHandler;
    /// <summary>
    /// Nesting depth of BeginUpdate and DisableUpdate; Update and OnItemChanged send notifications
    /// only while it is zero.
    /// </summary>
    private int updateCount = 0;
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.UpdateCount"]/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int UpdateCount {
      get { return updateCount; }
    }
    private bool alarmEnabled = true;
    private string alarmSoundPath = string.Empty;
    private bool readOnly = false;
    private IEventItems items;
    /// <summary>
    /// A Windows Forms timer, so HandleOnTimer runs on the thread that owns the message loop; its
    /// Enabled state is the inverse of Silent.
    /// </summary>
    private System.Windows.Forms.Timer timer;
    #endregion
    #region "TimerCode"
    /// <summary>
    /// Runs once per timer tick. Started items are reported together in one Alarm event, while each
    /// ended item gets its own ItemFinish event with reason None.
    /// </summary>
    private void HandleOnTimer(object sender, EventArgs e) {
      IEventItemList started = new EventItemList();
      IEventItemList ended = new EventItemList();

      // With includeRecurrent false, GetReminderItems also skips its duplicate-occurrence pruning.
      GetReminderItems(started, ended, false);
      // Alarm is raised only when at least one item has started, so a tick with nothing due raises
      // no Alarm.
      if (started.Count > 0) {
        AlarmEventArgs args = new AlarmEventArgs(started);
        this.OnAlarm(args);
      }
      foreach (IEventItem item in ended)
        this.OnFinish(new EventNotifyEventArgs(item, NotifyReason.None));
    }
    #endregion "TimerCode"
    #region "Init"
    private void InitializeComponent() {
      //            
      // items
      // 
      this.items = new EventItems(this);
      // 
      // timer
      // 
      this.timer = new System.Windows.Forms.Timer();
      this.timer.Interval = (int)(TimeSpan.TicksPerMinute / TimeSpan.TicksPerMillisecond);
      this.timer.Tick += new System.EventHandler(this.HandleOnTimer);
      this.timer.Enabled = true;

      this.undoList = new EventUndoList();
      this.redoList = new EventUndoList();
    }

    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Dispose"]/*' />
    protected override void Dispose(bool disposing) {
      // The handler is detached before the timer is disposed, and nulling the field lets a second
      // Dispose skip this block.
      if(disposing) {
        if (timer != null) {
          timer.Tick -= new System.EventHandler(this.HandleOnTimer);
          timer.Dispose();
          timer = null;
        }
      }
      base.Dispose(disposing);
    }
    #endregion "Init"
    #region "Notifications"
    /// <summary>
    /// Synchronized accessors lock on this instance while combining delegates, as do the public
    /// event accessors below.
    /// </summary>
    private event EventHandler notifyHandler {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fNotifyHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fNotifyHandler -= value; }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.BeginUpdate"]/*' />
    public virtual int BeginUpdate() {
      // Only the outermost BeginUpdate sets undoState, so the first undo entry recorded in the
      // batch is flagged as a group start for Undo to stop at.
      if (this.updateCount == 0)
        this.undoState = true;
      this.updateCount += 1;
      return this.updateCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.EndUpdate"]/*' />
    public virtual int EndUpdate() {
      this.updateCount -= 1;
      // When the outermost update closes, an undo replay only resets inUndo, so the redo list
      // survives. Any other batch is a new edit and drops the redo history. Either way one
      // Update(null) with reason Unknown is then broadcast for everything changed in the batch.
      if (this.updateCount == 0) {
        if (this.inUndo)
          this.inUndo = false;
        else ClearRedo();
        Update(null);
      }
      return this.updateCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.DisableUpdate"]/*' />
    public virtual int DisableUpdate() {
      // Raises the same counter as BeginUpdate without touching undoState. EnableUpdate lowers it
      // without clearing redo or sending a closing notification, so changes made in between are
      // announced only by a later Update call.
      this.updateCount++;
      return updateCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.EnableUpdate"]/*' />
    public virtual int EnableUpdate() {
      this.updateCount--;
      return updateCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Update"]/*' />
    public virtual void Update() {
      // Both shorter overloads pass reason Unknown; this one also passes a null item.
      this.Update(null, NotifyReason.Unknown);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Update(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual void Update(IEventItem item) {
      this.Update(item, NotifyReason.Unknown);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Update(VelneNo.Scheduler.Server.EventItem,VelneNo.Scheduler.Common.NotifyReason)"]/*' />
    public virtual void Update(IEventItem item, NotifyReason reason) {
      // Suppressed while any update is open; the outermost EndUpdate makes up for it with its own
      // Update(null).
      if (this.updateCount == 0)
        NotifyEvent(this, new EventNotifyEventArgs(item, reason));
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.AddNotifier(VelneNo.Scheduler.Common.INotifier)"]/*' />
    public virtual void AddNotifier(INotifier sender) {
      // Each call adds another handler, so a notifier registered twice receives every notification
      // twice. RemoveNotifier works because delegates with the same target and method compare
      // equal.
      this.fNotifyHandler += new EventHandler(sender.Notification);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.RemoveNotifier(VelneNo.Scheduler.Common.INotifier)"]/*' />
    public virtual void RemoveNotifier(INotifier sender) {
      this.fNotifyHandler -= new EventHandler(sender.Notification);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.NotifyEvent(System.Object,System.EventArgs)"]/*' />
    public virtual void NotifyEvent(object sender, EventArgs e) {
      // With no notifiers registered this does nothing.
      if (this.fNotifyHandler != null)
        fNotifyHandler(sender, e);
    }
    #endregion "Notifications"
    #region "Events"
    /// <summary>
    /// Backing fields for the public events below; the On* methods invoke them.
    /// </summary>
    private EventHandler<AlarmEventArgs> fAlarm;
    private EventHandler<ActionEventArgs> fItemAdding;
    private EventHandler<ActionEventArgs> fItemDeleting;
    private EventHandler<ActionEventArgs> fItemChanging;
    private EventHandler<EventNotifyEventArgs> fItemAdded;
    private EventHandler<EventNotifyEventArgs> fItemDeleted;
    private EventHandler<EventNotifyEventArgs> fItemChanged;
    private EventHandler<EventNotifyEventArgs> fItemFinish;
    /// <summary>
    /// The event occures when the item alarm was raised. 
    /// </summary>
    public event EventHandler<AlarmEventArgs> Alarm {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fAlarm += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fAlarm -= value; }
    }
    /// <summary>
    /// The event occurs when item is being added. Handling this event allows to manage the adding operation for individual item.
    /// </summary>
    public event EventHandler<ActionEventArgs> ItemAdding {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemAdding += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemAdding -= value; }
    }
    /// <summary>
    /// The event occurs when item is being deleted. Handling this event allows to manage the deleting operation for individual item.
    /// </summary>
    public event EventHandler<ActionEventArgs> ItemDeleting {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemDeleting += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemDeleting -= value; }
    }
    /// <summary>
    /// The event occurs when item is being changed. Handling this event allows to manage the changing of the item properties operation for individual item.
    /// </summary>
    public event EventHandler<ActionEventArgs> ItemChanging {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemChanging += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemChanging -= value; }
    }
    /// <summary>
    /// The event occurs when item was added. 
    /// </summary>
    public event EventHandler<EventNotifyEventArgs> ItemAdded {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemAdded += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemAdded -= value; }
    }
    /// <summary>
    /// The event occurs when item was deleted. 
    /// </summary>
    public event EventHandler<EventNotifyEventArgs> ItemDeleted {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemDeleted += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemDeleted -= value; }
    }
    /// <summary>
    /// The event occurs when item properties were changed. 
    /// </summary>
    public event EventHandler<EventNotifyEventArgs> ItemChanged {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemChanged += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemChanged -= value; }
    }
    /// <summary>
    /// The event occurs when item end. 
    /// </summary>
    public event EventHandler<EventNotifyEventArgs> ItemFinish {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemFinish += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemFinish -= value; }
    }
    #endregion
    #region "EventHandlers"
    /// <summary>
    /// Processes the item alarm. 
    /// </summary>
    /// <param name="e">The parameter is of type AlarmEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual void OnAlarm(AlarmEventArgs e) {
      if (fAlarm != null)
        fAlarm(this, e);
    }
    /// <summary>
    /// Invokes the ItemFinish event. 
    /// </summary>
    protected virtual void OnFinish(EventNotifyEventArgs e) {
      if (fItemFinish != null)
        fItemFinish(this, e);
    }
    /// <summary>
    /// Processes the changing. Invokes the ItemChanging event.
    /// </summary>
    /// <param name="e">The parameter is of type ActionEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual bool OnItemChanging(ActionEventArgs e) {
      // All ItemChanging handlers share the same args, so the ActionAllowed value left by the last
      // one to write it decides. With no handlers the change is allowed.
      if (fItemChanging != null) {
        fItemChanging(this, e);
        return e.ActionAllowed;
      }
      else
        return true;
    }
    /// <summary>
    /// Processes the deleting. Invokes the ItemDeleting event. 
    /// </summary>
    /// <param name="e">The parameter is of type ActionEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual bool OnItemDeleting(ActionEventArgs e) {
      // Same rule as OnItemChanging, applied to deletes.
      if (fItemDeleting != null) {
        fItemDeleting(this, e);
        return e.ActionAllowed;
      }
      else
        return true;
    }
    /// <summary>
    /// Processes the adding. Invokes the ItemAdding event. 
    /// </summary>
    /// <param name="e">The parameter is of type ActionEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual bool OnItemAdding(ActionEventArgs e) {
      // Same rule as OnItemChanging, applied to adds.
      if (fItemAdding != null) {
        fItemAdding(this, e);
        return e.ActionAllowed;
      }
      else
        return true;
    }
    /// <summary>
    /// Processes the changing completing. 
    /// </summary>
    /// <param name="e">The parameter is of type NotifyEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual void OnItemChanged(EventNotifyEventArgs e) {
      // ItemChanged subscribers always hear of the change, but the INotifier broadcast is sent
      // only when no update is open.
      if (fItemChanged != null)
        fItemChanged(this, e);
      if (this.updateCount == 0)
        NotifyEvent(this, e);
      if (this.undoCount == 0) {
        ClearUndo();
        ClearRedo();
      }
    }
    /// <summary>
    /// Processes the deleting completing. 
    /// </summary>
    /// <param name="e">The parameter is of type NotifyEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual void OnItemDeleted(EventNotifyEventArgs e) {
      if (fItemDeleted != null)
        fItemDeleted(this, e);
      // Deleted items are broadcast to notifiers at once, even inside an update.
      NotifyEvent(this, e);
      if (this.undoCount == 0) {
        ClearUndo();
        ClearRedo();
      }
    }
    /// <summary>
    /// Processes the adding completing. 
    /// </summary>
    /// <param name="e">The parameter is of type NotifyEventArgs
    /// that holds the New Propertyvalue.</param>
    protected virtual void OnItemAdded(EventNotifyEventArgs e) {
      if (fItemAdded != null)
        fItemAdded(this, e);
      // Added items are likewise broadcast at once, even inside an update.
      NotifyEvent(this, e);
      if (this.undoCount == 0) {
        ClearUndo();
        ClearRedo();
      }
    }
    /// <summary>
    /// Processes the HasAlarmChanged event. 
    /// </summary>
    protected virtual void OnAlarmEnabledChanged() {
    }
    /// <summary>
    /// Processes the AlarmSoundPathChanged event. 
    /// </summary>
    protected virtual void OnAlarmSoundPathChanged() {
    }
    /// <summary>
    /// Processes the SilentChanged event. 
    /// </summary>
    protected virtual void OnSilentChanged() {

    }
    /// <summary>
    /// Processes the ReadOnlyChanged event. 
    /// </summary>
    protected virtual void OnReadOnlyChanged() {
    }
    #endregion "EventHandlers"
    #region "Methods"
    /// <summary>
    /// Removes duplicate recurrent items. 
    /// </summary>
    /// <param name="items">List of items. </param>
    protected virtual void RemoveDuplicateRecurrentItems(IEventItemList items) {
      // Walks the list from the end so that RemoveAt never shifts an index still to be visited.
      // The first entry met for a recurrence Id, which is the highest index, is kept and earlier
      // ones are removed. For example, Ids 5, 7, 5 at indices 0 to 2 keep indices 1 and 2 and drop
      // index 0. Items whose RecurrenceType is not Recurrence are left alone.
      List<int> ids = new List<int>();
      for (int i = items.Count - 1; i >= 0; i--) {
        IEventItem item = items[i];
        if (item.Recurrence.RecurrenceType == RecurrenceType.Recurrence)
          if (ids.Contains(item.Recurrence.Id))
            items.RemoveAt(i);
          else ids.Add(item.Recurrence.Id);
      }
    }
    /// <summary>
    /// Adds an item into collection. 
    /// </summary>
    /// <param name="item">An EventItem to add.</param>
    protected virtual int AddItem(IEventItem item, EventNotifyEventArgs args) {
      // The item is stored and bound to this server before its undo entry and ItemAdded; the
      // collection's index is passed back to Add.
      int result = items.AddItem(item);
      item.Server = this;
      args.Item = item;
      // An entry is recorded only when the UndoAdd option is set, and AddUndo applies its own
      // further checks.
      if ((undoOptions & UndoOptions.UndoAdd) != 0)
        AddUndo(UndoOperation.Add, item, null);
      OnItemAdded(args);
      return result;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.RecurrentItemDeleted(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual void RecurrentItemDeleted(IEventItem item) {
      // Only items that belong to a recurrence are handled. The item is marked DeletedRecurrence
      // and, if not stored yet, goes through Add, which runs ItemAdding approval and undo
      // recording.
      if (item.Recurrence.RecurrenceType != RecurrenceType.None) {
        item.Recurrence.RecurrenceType = RecurrenceType.DeletedRecurrence;
        if (!Items.ItemExists(item))
          Add(item);
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.RecurrentItemChanged(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual void RecurrentItemChanged(IEventItem item) {
      // Only plain Recurrence occurrences are marked CanceledRecurrence and, if not stored yet,
      // added; items of any other type are left as they are.
      if (item.Recurrence.RecurrenceType == RecurrenceType.Recurrence) {
        item.Recurrence.RecurrenceType = RecurrenceType.CanceledRecurrence;
        if (!Items.ItemExists(item))
          Add(item);
      }
    }
    #endregion "Methods"
    #region "IEventServer"
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.Items"]/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IEventItems Items { get { return this.items; } }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.GetReminderItems(VelneNo.Scheduler.Server.EventItemList,VelneNo.Scheduler.Server.EventItemList,System.Boolean)"]/*' />
    public virtual void GetReminderItems(IEventItemList started, IEventItemList ended, bool includeRecurrent) {
      // Fetches items from the earliest possible date up to now plus Consts.DaysInWeek days, then
      // keeps those with an enabled alarm. An item may land in both lists if Started and Finished
      // are both true for now. Either list may be null to skip it.
      DateTime now = DateTime.Now;
      IEventItemList list = new EventItemList(); 
      this.items.GetItems(DateTime.MinValue, now.AddDays(Consts.DaysInWeek), list, includeRecurrent);
      foreach (IEventItem item in list) {
        if (item.AlarmInfo.Enabled) {
          if (started != null && item.Started(now))
            started.Add(item);
          if (ended != null && item.Finished(now))
            ended.Add(item);
        }
      }
      // Pruning runs only when recurrent items were requested, leaving one entry per recurrence Id
      // in each list.
      if (includeRecurrent) {
        if (started != null)
          RemoveDuplicateRecurrentItems(started);
        if (ended != null)
          RemoveDuplicateRecurrentItems(ended);
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CreateItem(VelneNo.Scheduler.Server.IEventServer)"]/*' />
    public virtual IEventItem CreateItem(IEventServer owner) {
      // Derived servers can override this to supply another IEventItem type; the parameterless
      // overload passes this server as owner.
      return new EventItem(owner);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CreateItem"]/*' />
    public virtual IEventItem CreateItem() {
      return CreateItem(this);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CanChange(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual bool CanChange(IEventItem item) {
      // ReadOnly refuses every change, and because && short-circuits, the ItemChanging handlers
      // are not even called then.
      return !readOnly && OnItemChanging(new ActionEventArgs(item, NotifyReason.Modify));
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CanAdd(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual bool CanAdd(IEventItem item) {
      return !readOnly && OnItemAdding(new ActionEventArgs(item, NotifyReason.Add));
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CanDelete(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public bool CanDelete(IEventItem item) {
      return !readOnly && OnItemDeleting(new ActionEventArgs(item, NotifyReason.Delete));
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Delete(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual void Delete(IEventItem item) {
      // A refused delete does nothing and raises no further events.
      if (CanDelete(item)) {
        // Removal, undo entry and ItemDeleted run in one update; the finally closes it even if a
        // handler throws.
        BeginUpdate();
        try {
          items.RemoveItem(item);
          if ((undoOptions & UndoOptions.UndoDelete) != 0)
            AddUndo(UndoOperation.Delete, item, null);
          OnItemDeleted(new EventNotifyEventArgs(item, NotifyReason.Delete));
        } finally {
          EndUpdate();
        }
      }      
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Changing(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual bool Changing(IEventItem item) {
      // Must be called before the item is modified. The clone taken here holds the old values,
      // which Undo later copies back with Assign.
      bool result = CanChange(item);
      if (result && ((undoOptions & UndoOptions.UndoModify) != 0))
        AddUndo(UndoOperation.Modify, item, item.Clone());
      return result;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Changed(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual void Changed(IEventItem item) {
      // Pairs with Changing and raises ItemChanged with reason Modify.
      OnItemChanged(new EventNotifyEventArgs(item, NotifyReason.Modify));
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.DeleteRecurrentItem(VelneNo.Scheduler.Server.EventItem,System.Boolean)"]/*' />
    public virtual void DeleteRecurrentItem(IEventItem item, bool clearAll) {
      // For a Recurrence or CanceledRecurrence item, clearAll deletes everything linked to it,
      // while otherwise only this occurrence is marked deleted. An occurrence already marked
      // deleted needs nothing, and any other item is deleted normally.
      switch (item.Recurrence.RecurrenceType) {
        case RecurrenceType.Recurrence:
        case RecurrenceType.CanceledRecurrence:
          if (clearAll)
            ClearRecurrentItems(item, true);
          else
            RecurrentItemDeleted(item);
          break;
        case RecurrenceType.DeletedRecurrence:
          break;
        default:
          Delete(item);
          break;
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ClearRecurrentItems(VelneNo.Scheduler.Server.EventItem,System.Boolean)"]/*' />
    public virtual void ClearRecurrentItems(IEventItem item, bool clearAll) {
      // Linked items are copied into a separate list first, so Delete can change the collection
      // without disturbing the loop. Without clearAll, only linked items whose type differs from
      // Recurrence are deleted.
      IEventItemList list = new EventItemList();
      items.RecurrentItems.GetItems(item, list);
      foreach (IEventItem childItem in list) {
        if (clearAll || childItem.Recurrence.RecurrenceType != RecurrenceType.Recurrence)
          Delete(childItem);
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Add(VelneNo.Scheduler.Server.EventItem)"]/*' />
    public virtual int Add(IEventItem item) {
      // Returns the collection index on success, or -1 when the server is read-only or an
      // ItemAdding handler refuses.
      if (CanAdd(item)) {
        BeginUpdate();
        try {
          // A new recurrence gets a fresh Id from the recurrent item store, while during an undo
          // replay the item keeps its recorded Id.
          if (!inUndo && item.Recurrence.RecurrenceType == RecurrenceType.Recurrence)
            item.Recurrence.Id = items.RecurrentItems.RecurrentId;
          // The return inside try still runs EndUpdate in the finally.
          return AddItem(item, new EventNotifyEventArgs(item, NotifyReason.Add));
        } finally {
          EndUpdate();
        }
      } else return -1;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Clear"]/*' />
    public virtual void Clear() {
      // Clearing the items and both histories inside one update sends a single notification at the
      // end.
      BeginUpdate();
      try {
        items.Clear();        
        undoList.Clear();
        redoList.Clear();
      } finally {
        EndUpdate();
      }
    }
    
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ResetAlarmEnabled"]/*' />
    public virtual void ResetAlarmEnabled() {
      // By designer convention, Reset methods named after a property restore it, and these values
      // match the DefaultValue attributes below.
      this.AlarmEnabled = true;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ResetAlarmSoundPath"]/*' />
    public virtual void ResetAlarmSoundPath() {
      this.AlarmSoundPath = string.Empty;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ResetSilent"]/*' />
    public virtual void ResetSilent() {
      this.Silent = false;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ResetReadOnly"]/*' />
    public virtual void ResetReadOnly() {
      this.ReadOnly = false;
    }
    #endregion
    #region "Properties"
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.AlarmEnabled"]/*' />
    [Category("Behavior")]
    [DefaultValue(true)]
    public virtual bool AlarmEnabled {
      get { return alarmEnabled; }
      set {
        // The change hook runs only when the value actually changes, and the properties below
        // follow the same pattern.
        if (alarmEnabled != value) {
          this.alarmEnabled = value;
          this.OnAlarmEnabledChanged();
        }
      }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.AlarmSoundPath"]/*' />
    [Category("Behavior")]
    [DefaultValue("")]
    public virtual string AlarmSoundPath {
      get { return alarmSoundPath; }
      set {
        if (alarmSoundPath != value) {
          this.alarmSoundPath = value;
          this.OnAlarmSoundPathChanged();
        }
      }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.Silent"]/*' />
    [Category("Behavior")]
    [DefaultValue(false)]
    public virtual bool Silent {
      // Silent is not stored; it is the inverse of the timer's Enabled state, so setting it stops
      // or restarts the one-minute alarm polling.
      get { return !timer.Enabled; }
      set {
        // timer.Enabled == value means Silent is about to change, e.g. setting true while the
        // timer runs; setting the current value again does nothing.
        if (timer.Enabled == value) {
          this.timer.Enabled = !value;
          this.OnSilentChanged();
        }
      }
    }

    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.ReadOnly"]/*' />
    [Category("Behavior")]
    [DefaultValue(false)]
    public virtual bool ReadOnly {
      get { return readOnly; }
      set {
        if (readOnly != value) {
          this.readOnly = value;
          this.OnReadOnlyChanged();
        }
      }
    }

    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.SerializationInfo"]/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual ISerializationInfo SerializationInfo {
      // Each get builds a new XmlEventServerInfo around this server, and set passes this server to
      // the given info's FixupReferences.
      get {
        return new XmlEventServerInfo(this);
      }
      set {
        value.FixupReferences(this);
      }
    }
    #endregion "Properties"
    #region "Undo/Redo"
    private void ApplyUndoLimit() {
      // A limit of 0 means no limit. Once the list holds undoLimit entries or more, the overrun
      // plus undoLimitDelta oldest entries are removed, capped at the list size. For example, with
      // limit 100 and count 100, min(16 + 0, 100) = 16 entries go, leaving 84, so trimming does
      // not run on every new entry.
      if ((undoLimit != 0) && (undoList.Count >= undoLimit)) {
        int count = Math.Min(undoLimitDelta + (undoList.Count - undoLimit), undoList.Count);
        // Index 0 is the oldest entry, since new entries are appended at the end.
        for (int i = 0; i < count; i++)
          undoList.RemoveAt(0);
      }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.CurrentUndoList"]/*' />
    protected IEventUndoList CurrentUndoList {
      get {
        // redo is true while an undo replay runs, so reverse entries go to the redo list; Redo
        // flips it again so its replay records into the undo list.
        if (redo)
          return redoList;
        else
          return undoList;
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.OnUndoOptionsChanged"]/*' />
    protected virtual void OnUndoOptionsChanged() {
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.OnUndoLimitChanged"]/*' />
    protected virtual void OnUndoLimitChanged() {
      // A changed limit is applied to the current undo list immediately.
      ApplyUndoLimit();
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.AllowUndo"]/*' />
    protected bool AllowUndo {
      get {
        // Undo is on if any of the three operation flags is set; GroupUndo alone does not turn it
        // on.
        return ((undoOptions & UndoOptions.UndoAdd) != 0) ||
          ((undoOptions & UndoOptions.UndoDelete) != 0) || 
          ((undoOptions & UndoOptions.UndoModify) != 0);
      }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.GroupUndo"]/*' />
    protected bool GroupUndo {
      get {
        // With GroupUndo set, Undo does not stop at group-start entries.
        return (undoOptions & UndoOptions.GroupUndo) != 0;
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.AddUndo(VelneNo.Scheduler.Server.UndoOperation,VelneNo.Scheduler.Server.ISchedulerItem,System.Object)"]/*' />
    public virtual void AddUndo(UndoOperation operation, IEventItem item, object data) {
      // Nothing is recorded while undo is off or while DisableUndo is in effect.
      if (AllowUndo && (undoUpdateCount == 0)) {
        IEventUndoData undoData = new EventUndoData(operation, item, data);
        // The BeginUndoUpdate depth is stored so that Undo can tell entries inside a block (above
        // zero) from free ones.
        undoData.UpdateCount = lockUndoCount;
        // Modify entries always count as group starts, so each property change can be undone on
        // its own.
        undoData.UndoState = this.undoState || operation == UndoOperation.Modify;
        CurrentUndoList.Add(undoData);
        // Trimming applies only to the undo list; entries added to the redo list are never
        // trimmed.
        if (!redo && (undoLimit != 0) && (undoList.Count >= undoLimit))
          ApplyUndoLimit();
        // Cleared after the first entry, so later entries in the same update batch are not group
        // starts.
        this.undoState = false;
      }
    }

    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Undo"]/*' />
    public virtual void Undo() {
      // The list is chosen before redo is flipped: undoList for a plain Undo, redoList when called
      // from Redo.
      IEventUndoList list = this.CurrentUndoList;
      // A read-only server refuses undo and redo, and an empty list returns without raising
      // events.
      if (AllowUndo && (list.Count > 0) && !readOnly) {
        // Flipping redo sends the entries produced by the reversing Add, Delete and Changing calls
        // to the opposite list.
        redo = !redo;
        BeginUndo();
        try {
          IEventUndoData undoData = list[list.Count - 1];
          // If the newest entry is a block marker, the whole block is replayed; otherwise the loop
          // stops before reaching a marker.
          bool block = undoData.Operation == UndoOperation.UndoBlock;
          BeginUpdate();
          try {
            // Set so that Add keeps recorded recurrence Ids and the closing EndUpdate keeps the
            // redo list.
            this.inUndo = true;
            while (list.Count > 0) {
              undoData = list[list.Count - 1];
              int updateCount = undoData.UpdateCount;
              bool undoState = undoData.UndoState;
              UndoOperation operation = undoData.Operation;
              if (operation == UndoOperation.UndoBlock && !block)
                break;
              Undo(undoData);
              list.RemoveAt(list.Count - 1);
              // Outside a block, the loop stops after replaying the first group start. For
              // example, a batch that added A then B leaves A flagged and B not, so Undo replays
              // B, then A, and stops.
              if (undoState && !GroupUndo && (updateCount <= 0))
                break;
            }
          } finally {
            EndUpdate();
          }
        } finally {
          EndUndo();
          // Restores redo to its value before the call.
          redo = !redo;
        }
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Undo(VelneNo.Scheduler.Server.UndoData)"]/*' />
    public virtual void Undo(IEventUndoData undoData) {
      // Each operation is reversed by its opposite. A recorded add is deleted and a recorded
      // delete is added again. A modify copies the saved clone back between Changing and Changed,
      // and Changed runs only if the item is still stored.
      switch (undoData.Operation) {
        case UndoOperation.Add:
          Delete(undoData.Item);
          break;
        case UndoOperation.Delete:
          Add(undoData.Item);
          break;
        case UndoOperation.Modify:
          undoData.Item.Changing();
          undoData.Item.Assign((IEventItem)undoData.Data);
          if (items.ItemExists(undoData.Item))
            undoData.Item.Changed();
          break;
      }
      // ItemUndo is raised after every replayed entry, including block markers, which match no
      // case above.
      if (this.fItemUndo != null)
        fItemUndo(this, new UndoEventArgs(undoData));
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.Redo"]/*' />
    public virtual void Redo() {
      // Redo is Undo run with the flag flipped, so Undo reads the redo list and records its
      // reverse entries into the undo list.
      redo = !redo;
      try {
        Undo();
      } finally {
        redo = !redo;
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CanUndo"]/*' />
    public virtual bool CanUndo() {
      // These checks test the lists directly and ignore ReadOnly, which Undo itself does check.
      return AllowUndo && (undoList.Count > 0);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.CanRedo"]/*' />
    public virtual bool CanRedo() {
      return AllowUndo && (redoList.Count > 0);
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ClearUndo"]/*' />
    public virtual void ClearUndo() {
      undoList.Clear();
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ClearRedo"]/*' />
    public virtual void ClearRedo() {
      redoList.Clear();
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.DisableUndo"]/*' />
    public virtual int DisableUndo() {
      // While undoUpdateCount is above zero, AddUndo records nothing; each call needs a matching
      // EnableUndo.
      undoUpdateCount += 1;
      return undoUpdateCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.EnableUndo"]/*' />
    public virtual int EnableUndo() {
      undoUpdateCount -= 1;
      return undoUpdateCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.BeginUndo"]/*' />
    public virtual int BeginUndo() {
      // Counts nested undo replays; the OnItemAdded, OnItemDeleted and OnItemChanged methods read
      // this count.
      undoCount += 1;
      return undoCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.EndUndo"]/*' />
    public virtual int EndUndo() {
      undoCount -= 1;
      return undoCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.BeginUndoUpdate"]/*' />
    public virtual int BeginUndoUpdate() {
      // Entries added while lockUndoCount is above zero carry that depth. The outermost
      // EndUndoUpdate closes the block with an UndoBlock marker, which Undo replays as one unit.
      lockUndoCount += 1;
      return lockUndoCount;
    }

    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.EndUndoUpdate"]/*' />
    public virtual int EndUndoUpdate() {
      lockUndoCount -= 1;
      if (lockUndoCount == 0)
        AddUndo(UndoOperation.UndoBlock, null, null);
      return lockUndoCount;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ResetUndoOptions"]/*' />
    public virtual void ResetUndoOptions() {
      // ShouldSerializeUndoOptions and this method give the designer the default for UndoOptions,
      // which has no DefaultValue attribute.
      this.UndoOptions = EventConsts.DefaultUndoOptions;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ResetUndoLimit"]/*' />
    public virtual void ResetUndoLimit() {
      this.UndoLimit = 0;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.ShouldSerializeUndoOptions"]/*' />
    public virtual bool ShouldSerializeUndoOptions() {
      return this.undoOptions != EventConsts.DefaultUndoOptions;
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.UndoOptions"]/*' />
    [EditorAttribute("VelneNo.Scheduler.Design.EnumerationEditor, VelneNo.Scheduler.Design", typeof(UITypeEditor))]
    [Category("Behavior")]
    public virtual UndoOptions UndoOptions {
      get { return undoOptions; }
      set {
        // Histories are cleared only when undo as a whole switches on or off; switching between
        // flags while it stays on keeps them.
        if (undoOptions != value) {
          bool isAllowed = AllowUndo;
          undoOptions = value;
          if (AllowUndo != isAllowed) {
            ClearUndo();
            ClearRedo();
          }
          OnUndoOptionsChanged();
        }
      }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.UndoLimit"]/*' />
    [Category("Behavior")]
    [DefaultValue(0)]
    public virtual int UndoLimit {
      get { return undoLimit; }
      set {
        if (undoLimit != value) {
          undoLimit = value;
          OnUndoLimitChanged();
        }
      }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.UndoUpdateCount"]/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int UndoUpdateCount {
      get { return undoUpdateCount; }
    }
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.UndoList"]/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IEventUndoList UndoList {
      get { return undoList; }
    }
    private IEventUndoList undoList;
    /// <include file='doc.xml' path='//member[@name="P:VelneNo.Scheduler.Server.EventServer.RedoList"]/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEventUndoList RedoList {
      get { return redoList; }
    }
    private IEventUndoList redoList;
    /// <summary>
    /// True while Undo replays, which makes CurrentUndoList return the redo list.
    /// </summary>
    private bool redo = false;
    /// <summary>
    /// Number of extra entries ApplyUndoLimit removes beyond the overrun.
    /// </summary>
    private int undoLimitDelta = 16;
    /// <summary>
    /// A value of 0 disables the limit.
    /// </summary>
    private int undoLimit = 0;
    private UndoOptions undoOptions = EventConsts.DefaultUndoOptions;

    /// <summary>
    /// DisableUndo depth; AddUndo records nothing while it is above zero.
    /// </summary>
    private int undoUpdateCount = 0;
    /// <summary>
    /// BeginUndo/EndUndo depth.
    /// </summary>
    private int undoCount = 0;
    /// <summary>
    /// BeginUndoUpdate depth, stored in each undo entry.
    /// </summary>
    private int lockUndoCount = 0;
    /// <summary>
    /// Set by the outermost BeginUpdate and cleared by AddUndo, marking the next entry as a group
    /// start.
    /// </summary>
    private bool undoState = false;
    /// <summary>
    /// True during an undo replay until the outermost EndUpdate, which then keeps the redo list.
    /// </summary>
    private bool inUndo = false;
    private EventHandler<UndoEventArgs> fItemUndo;

    /// <include file='doc.xml' path='//member[@name="E:VelneNo.Scheduler.Server.EventServer.ItemUndo"]/*' />
    public event EventHandler<UndoEventArgs> ItemUndo {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { this.fItemUndo += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { this.fItemUndo -= value; }
    }
    #endregion
    #region "LoadSave"
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.LoadFile(System.String)"]/*' />
    public virtual bool LoadFile(string fileName) {
      // FileShare.ReadWrite lets others keep the file open meanwhile. A missing file throws here,
      // outside LoadStream's catch, and the stream is closed in finally whatever LoadStream
      // returns.
      Stream stream = new FileStream(fileName, FileMode.Open,
        FileAccess.Read, FileShare.ReadWrite);
      try {
        return LoadStream(stream);
      } finally {
        stream.Close();
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.LoadStream(System.IO.Stream)"]/*' />
    public virtual bool LoadStream(Stream stream) {
      try {
        // Disposing the reader also closes the stream. Any exception, including one from the
        // import, goes to ErrorHandler.Error and is reported as false.
        using (StreamReader reader = new StreamReader(stream)) {
          return LoadStream(reader);
        }
      } catch (Exception e) {
        ErrorHandler.Error(e);
        return false;
      }
    }


    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.LoadStream(System.IO.TextReader)"]/*' />
    public virtual bool LoadStream(TextReader reader) {
      // BeginRead binds the import to this server before the update opens. The read runs inside
      // one update, so the loaded items bring a single closing notification, and EndUpdate runs
      // before EndRead.
      IXmlImport import = new XmlImport();
      import.BeginRead(reader, this);
      BeginUpdate();
      try {
        return import.Read();
      }
      finally {
        EndUpdate();
        import.EndRead();
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.SaveFile(System.String)"]/*' />
    public virtual bool SaveFile(string fileName) {
      // FileMode.Create creates or truncates the file, and the stream is closed in finally.
      Stream stream = new FileStream(fileName, FileMode.Create,
        FileAccess.Write, FileShare.ReadWrite);
      try {
        return SaveStream(stream);
      } finally {
        stream.Close();
      }
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.SaveStream(System.IO.Stream)"]/*' />
    public virtual bool SaveStream(Stream stream) {
      // Closing the writer flushes buffered text and closes the stream. An exception is reported
      // through ErrorHandler.Error and returns false, as does a false result from the writer
      // overload.
      TextWriter writer = new StreamWriter(stream);
      try {
        try {
          if (!SaveStream(writer))
            return false;
        } catch (Exception e) {
          ErrorHandler.Error(e);
          return false;
        }
      } finally {
        writer.Close();
      }
      return true;
    }
    /// <include file='doc.xml' path='//member[@name="M:VelneNo.Scheduler.Server.EventServer.SaveStream(System.IO.TextWriter)"]/*' />
    public virtual bool SaveStream(TextWriter writer) {
      // BeginWrite binds the export to this server, and EndWrite runs even if Write throws.
      IXmlExport export = new XmlExport();
      export.BeginWrite(writer, this);
      try {
        return export.Write();
      }
      finally {
        export.EndWrite();
      }
    }
    #endregion
  }
}
