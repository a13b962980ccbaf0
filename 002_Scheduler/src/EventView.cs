/*
 * Implements a calendar control that shows appointments from an event server and lets the user
 * add, edit, delete, drag and resize them. Items come from Server, which uses an externally
 * assigned server or else a lazily created internal one; server, image and selection notifications
 * arrive in Notification and lead to repainting or a new appointment layout. Mouse and keyboard
 * input is resolved through GetHitTest into an IEventHitTestInfo, which then drives selection,
 * drag-and-drop, hover hints or an inline rich-text editor whose text EndEdit writes back to the
 * server. Server changes are bracketed by BeginUpdate/BeginUndo and their End calls in finally
 * blocks. Geometry hooks such as GetHitTest, GetHitRect, DoWithItem, GetScrollInfo and DoScroll
 * are virtual and are empty or return false in this class.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Globalization;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Dialogs;
using VelneNo.Scheduler.Styles;

#endregion

namespace VelneNo.Scheduler {
  /// <summary>
  /// Provides functionality for showing appointments in daily, weekly or monthly calendar.
  /// </summary>
  public class EventView : DateView, IEventView, IEdit, IScrolling, IDragging, IControl {
    
    #region Init/Done
    
    /// <summary>
    /// Initializes a new instance of the <see cref="EventView"/> class.
    /// </summary>
    public EventView() : base() {}

    /// <summary>
    /// Initializes a new instance of the <see cref="EventView"/> class with the specified IContainer.
    /// </summary>
    public EventView(IContainer container) : base(container) {}

    /// <summary>
    /// Adds per-instance setup after the base: a fixed single border (its frame is painted in
    /// WndProc on WM_NCPAINT), an empty appointment list, the image set from the overridable
    /// CreateImages, and drop acceptance so OnDragOver and OnDragDrop receive drags.
    /// </summary>
    protected internal override void InitializeComponent() {
      base.InitializeComponent();
      BorderStyle = ViewBorderStyle.FixedSingle;
      appointments = new Appointments();
      images = CreateImages();
      AllowDrop = true;
    }

    /// <summary>
    /// Detaches this view's handlers from the lazily created editor and timers, so none of them
    /// calls back into a disposed view. Only the server this view created through InternalServer is
    /// disposed; a server assigned through the base class is not touched here.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (itemEditor != null) {
          itemEditor.Leave -= HandleEditorLeave;
          itemEditor.KeyDown -= HandleEditorKeyDown;
          itemEditor.KeyPress -= HandleEditorKeyPress;
          itemEditor = null;
        }
        if (appointmentHintTimer != null) {
          appointmentHintTimer.Tick -= HandleAppointmentHintTimer;
          appointmentHintTimer = null;
        }
        if (timer != null) {
          timer.Tick -= HandleOnTimer;
          timer = null;
        }
        // The view is removed from the server's notifiers before the server is disposed, and the
        // field is cleared so InternalServer would build a fresh server on a later access.
        if (internalServer != null) {
          internalServer.RemoveNotifier(this);
          internalServer.Dispose();
          internalServer = null;
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Create
    
    /// <summary>
    /// The view registers itself with the new selection, so selection changes reach Notification,
    /// which sends them to OnSelect instead of rebuilding appointments.
    /// </summary>
    protected override ISelection CreateSelection() {
      ISelection selection = new EventSelection();
      selection.AddNotifier(this);
      return selection;
    }

    /// <summary>
    /// CreateImages
    /// </summary>
    protected virtual IEventImages CreateImages() {
      // Registering the view means image changes come back through Notification, which treats
      // every sender other than the selection by calling UpdateAppointments.
      IEventImages images = new EventImages();
      images.AddNotifier(this);
      return images;
    }
    
    /// <summary>
    /// Creates the new <see cref="IEventServer"/>.
    /// </summary>
    /// <returns>
    /// Returns the newly created <see cref="IEventServer"/>.
    /// </returns>
    protected virtual IEventServer CreateEventServer() {
      // Called only by InternalServer when no server has been assigned through the base class; an
      // override that returns null leaves Server null.
      return new EventServer();
    }
    #endregion

    #region Notify

    /// <summary>
    /// Updates the view when the server changes.
    /// </summary>
    protected override void OnServerChanged() {
      // A new server means a new item set, so appointments are rebuilt with a scroll update.
      UpdateAppointments(true);
    }

    /// <summary>
    /// Images changed notification.
    /// </summary>
    protected virtual void OnImagesChanged() {
      // Images affect painting only, so a full repaint is enough; no new layout is computed.
      Invalidate();
    }

    /// <summary>
    /// MoreButtonsChanged
    /// </summary>
    protected virtual void OnMoreButtonsChanged() {
      Invalidate();
    }

    /// <summary>
    /// WorkDaysChanged
    /// </summary>
    protected virtual void OnWorkDaysChanged() {
      Invalidate();
    }

    /// <summary>
    /// AppointmentDialogChanged
    /// </summary>
    protected virtual void OnAppointmentDialogChanged() {}

    /// <summary>
    /// AlarmDialogChanged
    /// </summary>
    protected virtual void OnAlarmDialogChanged() {}
    
    /// <summary>
    /// RecurrenceWarningDialogChanged
    /// </summary>
    protected virtual void OnRecurrenceWarningDialogChanged() {}
    #endregion

    #region Members

    /// <summary>
    /// Built on first use of InternalServer and owned by this view; Dispose unregisters and
    /// disposes it.
    /// </summary>
    private IEventServer internalServer;
    /// <summary>
    /// Holds the image set; set from CreateImages during InitializeComponent and replaceable
    /// through Images.
    /// </summary>
    private IEventImages images;
    /// <summary>
    /// Laid-out appointments of the shown range; Tab and Shift+Tab cycle through it,
    /// IsPrevNextVisible checks its count, and OnStartDrag adds it to the selection.
    /// </summary>
    private IAppointments appointments;

    #region Painting

    /// <summary>
    /// Rectangle of the hot element InvalidateOnMouseMove last highlighted; Rectangle.Empty means
    /// nothing is highlighted.
    /// </summary>
    private Rectangle hitRect;

    #region Images

    /// <summary>
    /// Defaults come from EventViewConsts, and the ShouldSerialize methods compare against the same
    /// constants.
    /// </summary>
    private EventOptions options = EventViewConsts.DefaultEventOptions;
    private DisplayOptions displayOptions = EventViewConsts.DefaultDisplayOptions;
    private WeekDay workDays = EventViewConsts.DefaultWorkDays;

    #endregion
    #endregion
    
    #region Forms

    /// <summary>
    /// Per-view dialog overrides; when null, the public getters fall back to the shared static
    /// instances.
    /// </summary>
    private IAppointmentDialog appointmentDialog;
    private IAlarmDialog alarmDialog;
    private IRecurrenceWarningDialog recurrenceWarningDialog;
    /// <summary>
    /// Static, so every EventView instance shares the same default dialogs; each is built on first
    /// request by its Internal*Dialog getter.
    /// </summary>
    private static IAppointmentDialog internalAppointmentDialog;
    private static IAlarmDialog internalAlarmDialog;
    private static IRecurrenceWarningDialog internalRecurrenceWarningDialog;
    #endregion
    
    #endregion

    #region Events

    /// <summary>
    /// ItemAdding
    /// </summary>
    public virtual event EventHandler<ActionEventArgs> ItemAdding;

    /// <summary>
    /// ItemDeleting
    /// </summary>
    public virtual event EventHandler<ActionEventArgs> ItemDeleting;

    /// <summary>
    /// ItemChanging
    /// </summary>
    public virtual event EventHandler<ActionEventArgs> ItemChanging;

    /// <summary>
    /// ItemShowing
    /// </summary>
    public virtual event EventHandler<ActionEventArgs> ItemShowing;

    /// <summary>
    /// ItemAdded
    /// </summary>
    public virtual event EventHandler<EventNotifyEventArgs> ItemAdded;

    /// <summary>
    /// ItemDeleted
    /// </summary>
    public virtual event EventHandler<EventNotifyEventArgs> ItemDeleted;

    /// <summary>
    /// ItemChanged
    /// </summary>
    public virtual event EventHandler<EventNotifyEventArgs> ItemChanged;

    /// <summary>
    /// GetImageIndex
    /// </summary>
    public virtual event EventHandler<GetImageIndexEventArgs> GetImageIndex;

    /// <summary>
    /// GetDisplayText
    /// </summary>
    public virtual event EventHandler<GetDisplayTextEventArgs> GetDisplayText;

    /// <summary>
    /// NavigateClick
    /// </summary>
    public virtual event EventHandler<NavigateClickEventArgs> NavigateClick;

    /// <summary>
    /// Occurs when the selection changes.
    /// </summary>
    public virtual event EventHandler SelectionChanged {
      // Subscriptions are forwarded straight to the selection's Changed event, so the handlers are
      // stored on the selection object, not on the view.
      add { Selection.Changed += value; }
      remove { Selection.Changed -= value; }
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the instance of the class that stores a set of images used to 
    /// visually represent <see cref="IEventSelection"/>, navigator buttons and numerous EventView elements.
    /// </summary>
    /// <value>IImages</value>
    /// <remarks>
    /// <para>The EventView control allows you to represent its header, extended 
    /// headaer of a selected <see cref="IEventItem"/>, the navigator button, 
    /// additional client tools and all other events using images. 
    /// Property is used to get or set the instance of the class that stores 
    /// a set of images used to visually represent the above elements.</para>
    /// </remarks>
    [Category("DateView")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public virtual IEventImages Images {
      // Assigning the instance already held does nothing; any other value, null included, triggers
      // OnImagesChanged and a repaint.
      get { return images; }
      set {
        if (images != value) {
          images = value;
          OnImagesChanged();
        }
      }
    }
    
    /// <summary>
    /// Gets or sets the appointment dialog used for this view.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IAppointmentDialog AppointmentDialog {
      // Setting null restores the shared default, so the getter returns a dialog whenever the
      // default can be built.
      get { return appointmentDialog != null ? appointmentDialog : InternalAppointmentDialog; }
      set {
        if (appointmentDialog != value) {
          appointmentDialog = value;
          OnAppointmentDialogChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the alarm dialog used for this view.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IAlarmDialog AlarmDialog {
      // Same fallback as AppointmentDialog: the per-view alarm dialog wins, else the shared static
      // one.
      get { return alarmDialog != null ? alarmDialog : InternalAlarmDialog; }
      set {
        if (alarmDialog != value) {
          alarmDialog = value;
          OnAlarmDialogChanged();
        }
      }
    }
    
    /// <summary>
    /// Gets or sets the recurrence warning dialog used for this view.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IRecurrenceWarningDialog RecurrenceWarningDialog {
      // Used by OnEditItem and DeleteAppointments to ask how a recurring item is handled; falls
      // back to the shared instance when none is set.
      get { return recurrenceWarningDialog != null ? recurrenceWarningDialog : InternalRecurrenceWarningDialog;  }
      set {
        if (recurrenceWarningDialog != value) {
          recurrenceWarningDialog = value;
          OnRecurrenceWarningDialogChanged();
        }
      }
    }    

    /// <summary>
    /// Gets the object of the class that implements <see cref="IAppointments"/>.
    /// </summary>
    /// <remarks>
    /// <para>The event view may contain more than one appointment 
    /// (<see cref="IAppointment"/> objects) which may overlap, depending on their 
    /// starting and ending time and whether these two intervals intersect. <i>Painting.Appointments</i> 
    /// represents all <see cref="IAppointment"/> objects of the EventView control.</para>
    /// </remarks>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IAppointments Appointments { get { return appointments; } }
    
    /// <summary>
    /// Gets or sets the options for the <see cref="EventView"/> class.
    /// </summary>
    [Category("DateView")]
    [Editor("VelneNo.Scheduler.Design.EnumerationEditor, VelneNo.Scheduler.Design", typeof(System.Drawing.Design.UITypeEditor))]
    public virtual EventOptions Options {
      // The enum holds flag bits such as ScrollOnDrag, WantF2Key and InstantEdit, each tested with
      // a bitwise AND where it is used.
      get { return options; }
      set {
        if (options != value) {
          options = value;
          OnOptionsChanged();
        }
      }
    }

    /// <summary>
    /// OnOptionsChanged
    /// </summary>
    protected virtual void OnOptionsChanged() {}

    /// <summary>
    /// Gets or sets display options.
    /// </summary>
    [Category("DateView")]
    [Editor("VelneNo.Scheduler.Design.EnumerationEditor, VelneNo.Scheduler.Design", typeof(System.Drawing.Design.UITypeEditor))]
    public virtual DisplayOptions DisplayOptions {
      get { return displayOptions; }
      set {
        if (displayOptions != value) {
          // XOR gives the bits that differ, and the mask keeps only DisplayTimeAppointments, so
          // update is true only when that flag flips. E.g. old =
          // DisplayHeaders|DisplayTimeAppointments and new = DisplayHeaders gives XOR =
          // DisplayTimeAppointments, non-zero, so appointments are rebuilt; toggling only
          // DisplayTooltips gives zero and just repaints.
          bool update = ((displayOptions ^ value) & DisplayOptions.DisplayTimeAppointments) != 0;
          displayOptions = value;
          OnDisplayOptionsChanged(update);
        }
      }
    }

    /// <summary>
    /// OnDisplayOptionsChanged
    /// </summary>
    protected virtual void OnDisplayOptionsChanged(bool update) {
      // A new layout is needed only when timed items appear or disappear, since IsItemVisible
      // reads that flag; every other display flag changes painting only.
      if (update) UpdateAppointments(true);
      Invalidate();
    }

    /// <summary>
    /// Gets or sets work week days.
    /// </summary>
    [Editor("VelneNo.Scheduler.Design.EnumerationEditor, VelneNo.Scheduler.Design", typeof(System.Drawing.Design.UITypeEditor))]
    [Category("DateView")]
    public virtual WeekDay WorkDays {
      // WorkDays is a WeekDay flag set; a change only triggers OnWorkDaysChanged, which repaints.
      get { return workDays; }
      set {
        if (workDays != value) {
          workDays = value;
          OnWorkDaysChanged();
        }
      }
    }
    #endregion

    #region Methods
    
    /// <summary>
    /// Determs whether the specified item should be displayed.
    /// </summary>
    /// <param name="item">
    /// An item to check.
    /// </param>
    protected virtual bool IsItemVisible(IEventItem item) {
      // An item passes the flag test when timed appointments are shown or it lasts at least a
      // whole day. With the flag off, a two-hour meeting (TotalDays about 0.083) is hidden, while
      // a 24-hour item (1.0) passes and still goes through CanShowItem, where an ItemShowing
      // handler can veto it.
      return ((DisplayOptions & DisplayOptions.DisplayTimeAppointments) != 0 || item.Duration.TotalDays >= 1) ? CanShowItem(item) : false;
    }

    /// <summary>
    /// Find the <see cref=" IEventItem"/> that starts earlier than the specified <see cref="System.DateTime"/>.
    /// </summary>
    /// <param name="dateTime">
    /// The <see cref="System.DateTime"/>.
    /// </param>
    /// <returns>
    /// Returns the <see cref="IEventItem"/> that start earlier than the <i>dateTime</i>.
    /// </returns>
    protected virtual IEventItem FindPrevAppointment(DateTime dateTime) {
      // Steps backward from dateTime, starting each new search at the start of the candidate just
      // rejected, until a visible item is found or the server returns null.
      IEventItem item = Server.Items.FindPrevItem(dateTime);
      while (item != null && !IsItemVisible(item)) item = Server.Items.FindPrevItem(item.Start);
      return item;
    }

    /// <summary>
    /// Find the <see cref="IEventItem"/> that start later than the specified <see cref="System.DateTime"/>.
    /// </summary>
    /// <param name="dateTime">
    /// The <see cref="System.DateTime"/>.
    /// </param>
    /// <returns>
    /// Returns the <see cref="IEventItem"/> that start later than the <i>dateTime</i>
    /// </returns>
    protected virtual IEventItem FindNextAppointment(DateTime dateTime) {
      // Steps forward through the server items, skipping items IsItemVisible rejects; first
      // remembers the first hidden candidate found.
      IEventItem item = Server.Items.FindNextItem(dateTime), first = null;
      while (item != null && !IsItemVisible(item)) {
        // A hidden candidate that starts after the start of the last item in Server.Items is
        // stored in first. If a later hidden candidate has the same recurrence id and the same
        // weekday, the method returns null and goes no further through that series.
        if (first == null && item.Start > Server.Items[Server.Items.Count - 1].Start) first = item;
        else if (first != null && first.Recurrence.Id == item.Recurrence.Id && first.Start.DayOfWeek == item.Start.DayOfWeek) return null;
        item = Server.Items.FindNextItem(item.Start);
      }
      return item;
    }

    /// <summary>
    /// Only event hit-test info reaches the typed overload; for any other info type nothing is set
    /// up, and the base InitPainter is not called either.
    /// </summary>
    protected override void InitPainter(IViewPainter painter, IHitTestInfo hitTestInfo) {
      IEventHitTestInfo eventHit = hitTestInfo as IEventHitTestInfo;
      if (eventHit != null) InitPainter(painter, eventHit);
    }

    /// <summary>
    /// Overridable typed entry point; here it only forwards to the base setup.
    /// </summary>
    protected virtual void InitPainter(IViewPainter painter, IEventHitTestInfo hitTestInfo) {
      base.InitPainter(painter, hitTestInfo);
    }

    /// <summary>
    /// Seeds a new item at the selection start, or at the current time when the selection is empty.
    /// An all-day item spans midnight to the next midnight, e.g. a selection at 10:30 on the 5th
    /// gives 00:00 on the 5th to 00:00 on the 6th; a timed item gets a zero-length range at that
    /// moment.
    /// </summary>
    protected virtual IEventItem CreateItem(bool allDay) {
      IEventItem item = new EventItem(Server);
      DateTime dateTime = Selection.IsEmpty ? DateTime.Now : Selection.SelectionStart;
      item.Start = allDay ? dateTime.Date : dateTime;
      item.Finish = allDay ? dateTime.Date.AddDays(1) : dateTime;
      return item;
    }
    
    /// <summary>
    /// Only active or cancelled recurrence occurrences are checked against the recurrent item set;
    /// every other item may always take the new range.
    /// </summary>
    protected virtual bool AllowChange(IEventItem item, DateTime start, DateTime finish) {
      return ((item.Recurrence.RecurrenceType == RecurrenceType.Recurrence) || 
              (item.Recurrence.RecurrenceType == RecurrenceType.CanceledRecurrence)) ? 
                Server.Items.RecurrentItems.CanChange(item, start, finish) : true;
    }

    /// <summary>
    /// Event hit-test info goes to the virtual typed overload; any other info type goes to the base
    /// implementation.
    /// </summary>
    public override bool GetHitTest(int xPos, int yPos, IHitTestInfo hitTestInfo) {
      IEventHitTestInfo eventHit = hitTestInfo as IEventHitTestInfo;
      return (eventHit != null) ? GetHitTest(xPos, yPos, eventHit) : base.GetHitTest(xPos, yPos, hitTestInfo);
    }

    /// <summary>
    /// Same dispatch as GetHitTest: the typed overload for event info, the base for anything else.
    /// </summary>
    public override bool GetHitRect(IHitTestInfo hitTestInfo) {
      IEventHitTestInfo eventHit = hitTestInfo as IEventHitTestInfo;
      return (eventHit != null) ? GetHitRect(eventHit) : base.GetHitRect(hitTestInfo);
    }

    /// <summary>
    /// GetHitTest
    /// </summary>
    public virtual bool GetHitTest(int xPos, int yPos, IEventHitTestInfo hitTestInfo) {
      // Returns false here, meaning nothing is hit; while it is not overridden, mouse selection,
      // dragging, cursors and hover hints find no target.
      return false;
    }

    /// <summary>
    /// GetHitRect
    /// </summary>
    public virtual bool GetHitRect(IEventHitTestInfo hitTestInfo) {
      // Returns false here; both Invalidate overloads, DoEditItem and ProcessF2 act only when this
      // returns true with hitTestInfo.Rectangle filled in.
      return false;
    }

    /// <summary>
    /// Invalidates the specified date range when repainting.
    /// </summary>
    /// <param name="start">
    /// The date that specifies a start of the period to repaint.
    /// </param>
    /// <param name="finish">
    /// The date that specifies a finish of the period to repaint. 
    /// </param>
    /// <remarks>
    /// <param>Use this mehtod to invalidate when repainting of the 
    /// specified date range.</param></remarks>
    public override void Invalidate(DateTime start, DateTime finish) {
      // Asks for the screen rectangle of a Date hit covering the range and repaints only that
      // area; when GetHitRect fails nothing is invalidated.
      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      hitTestInfo.Start = start;
      hitTestInfo.Finish = finish;
      hitTestInfo.HitTest = EventHitTest.Date;
      if (GetHitRect(hitTestInfo)) Invalidate(hitTestInfo.Rectangle);
    }

    /// <summary>
    /// Repaints one element, such as a more-button or header date, whose rectangle GetHitRect finds
    /// from the hit kind alone.
    /// </summary>
    public virtual void Invalidate(EventHitTest hitTest) {
      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      hitTestInfo.HitTest = hitTest;
      if (GetHitRect(hitTestInfo)) Invalidate(hitTestInfo.Rectangle);
    }

    /// <summary>
    /// With no subscribers the action is allowed. With subscribers, every handler gets the same
    /// ActionEventArgs, so the ActionAllowed value left after the last handler runs decides the
    /// result.
    /// </summary>
    public virtual bool CanAddItem() {
      if (ItemAdding != null) {
        ActionEventArgs e = new ActionEventArgs(null, NotifyReason.Add);
        ItemAdding(this, e);
        return e.ActionAllowed;
      } else
        return true;
    }

    /// <summary>
    /// Same veto pattern as CanAddItem, raising ItemChanging with the item and the Modify reason.
    /// </summary>
    public virtual bool CanEditItem(IEventItem item) {
      if (ItemChanging != null) {
        ActionEventArgs e = new ActionEventArgs(item, NotifyReason.Modify);
        ItemChanging(this, e);
        return e.ActionAllowed;
      } else
        return true;
    }

    /// <summary>
    /// Same veto pattern, raising ItemDeleting with the Delete reason.
    /// </summary>
    public virtual bool CanDeleteItem(IEventItem item) {
      if (ItemDeleting != null) {
        ActionEventArgs e = new ActionEventArgs(item, NotifyReason.Delete);
        ItemDeleting(this, e);
        return e.ActionAllowed;
      } else
        return true;
    }

    /// <summary>
    /// Same veto pattern, raising ItemShowing with the Display reason; IsItemVisible calls it for
    /// each candidate item.
    /// </summary>
    public virtual bool CanShowItem(IEventItem item) {
      if (ItemShowing != null) {
        ActionEventArgs e = new ActionEventArgs(item, NotifyReason.Display);
        ItemShowing(this, e);
        return e.ActionAllowed;
      } else
        return true;
    }

    /// <summary>
    /// Make the specified item visible.
    /// </summary>
    /// <param name="item">
    /// The item to make visible.
    /// </param>
    public virtual void MakeVisible(IEventItem item) {}

    /// <summary>
    /// Shows add appointment dialog and adds a new item.
    /// </summary>
    public virtual void OnAddItem(bool allDay, bool showRecurrence) {
      // The dialog edits the new item in place; any result other than OK drops it without touching
      // the server. With no dialog the item is added as CreateItem built it.
      IEventItem item = CreateItem(allDay);
      if (AppointmentDialog != null) {
        if (AppointmentDialog.Execute(this, item, allDay, true, showRecurrence) != DialogResult.OK)
          return;
      }
      // The add and the ItemAdded event share one update and undo bracket, closed in finally in
      // reverse order even if Add or a handler throws.
      Server.BeginUpdate();
      Server.BeginUndo();
      try {
        // The null checks cover an overridden CreateItem that returns null.
        if (item != null) Server.Add(item);
        if (item != null && ItemAdded != null) ItemAdded(this, new EventNotifyEventArgs(item, NotifyReason.Add));
      } finally {
        Server.EndUndo();
        Server.EndUpdate();
      }
    }

    /// <summary>
    /// OnEditItem
    /// </summary>
    public virtual void OnEditItem(IEventItem item) {
      // Nothing happens without an appointment dialog, not even the recurrence prompt.
      if (AppointmentDialog != null) {
        RecurrenceType recType = RecurrenceType.None;
        bool isRecurrence = true;
        // For recurring items the warning dialog picks the scope: Yes edits the item returned by
        // GetRecurrentItem (recType Recurrence), No edits only this occurrence (recType
        // CanceledRecurrence, isRecurrence false), and any other answer cancels the edit.
        if (item.Recurrence.RecurrenceType != RecurrenceType.None) {
          switch (RecurrenceWarningDialog.Execute(item, true)) {
            case DialogResult.Yes:
              recType = RecurrenceType.Recurrence;
              item = Server.Items.RecurrentItems.GetRecurrentItem(item);
              break;
            case DialogResult.No:
              recType = RecurrenceType.CanceledRecurrence;
              isRecurrence = false;
              break;
            default:
              return;
          }
        }
        // GetRecurrentItem may return null, which ends the edit without opening the dialog.
        if (item == null) return;
        // The dialog works on a clone, so the real item is untouched unless the result is OK, when
        // Assign copies the clone's values back.
        IEventItem clone = item.Clone();
        DialogResult res = AppointmentDialog.Execute(this, clone, false, isRecurrence, false);
        // Abort takes the delete path below; OK takes the change path, and other results do
        // nothing.
        if (res == DialogResult.OK || res == DialogResult.Abort) {
          Server.BeginUndo();
          Server.BeginUpdate();
          try {
            if (res == DialogResult.OK) {
              bool rec = true;
              // The clone's new times must pass AllowChange and item.Changing() must return true
              // before Assign; each successful Changing is paired with Changed.
              if (AllowChange(item, clone.Start, clone.Finish)) {
                if (item.Changing()) {
                  item.Assign(clone);
                  switch (recType) {
                    // A plain item the dialog turned into a recurring one gets a new recurrence id
                    // and is registered with the recurrent set; rec = false skips
                    // RecurrentItemChanged for it.
                    case RecurrenceType.None:
                      if (item.Recurrence.RecurrenceType == RecurrenceType.Recurrence) {
                        item.Recurrence.Id = Server.Items.RecurrentItems.RecurrentId;
                        Server.Items.RecurrentItems.AddItem(item);
                        rec = false;
                      }
                      break;
                    // When the whole series was edited, its generated occurrences are cleared; if
                    // the dialog removed recurrence, the item is added back to the server as a
                    // plain item.
                    case RecurrenceType.Recurrence:
                      Server.ClearRecurrentItems(item, false);
                      if (item.Recurrence.RecurrenceType == RecurrenceType.None) Server.Add(item);
                      rec = false;
                      break;
                  }
                  // Remaining cases, including a single-occurrence edit, report the changed item
                  // through RecurrentItemChanged before Changed and ItemChanged.
                  if (rec) Server.RecurrentItemChanged(item);
                  item.Changed();
                  if (ItemChanged != null) ItemChanged(this, new EventNotifyEventArgs(item, NotifyReason.Modify));
                }
              }
            } else {
              // OnDeleteItem clears the selection and raises ItemDeleted before the item leaves
              // the server.
              OnDeleteItem(item);
              // recType carries the warning-dialog answer: a series edit passes true to
              // DeleteRecurrentItem, a single-occurrence edit passes false.
              if (item.Recurrence.RecurrenceType != RecurrenceType.None) {
                switch (recType) {
                  case RecurrenceType.Recurrence:
                    Server.DeleteRecurrentItem(item, true);
                    break;
                  case RecurrenceType.CanceledRecurrence:
                    Server.DeleteRecurrentItem(item, false);
                    break;
                  case RecurrenceType.None:
                    Server.Delete(item);
                    break;
                }
              } else 
                Server.Delete(item);
            }
          } finally {
            Server.EndUndo();
            Server.EndUpdate();
          }
        }
      }
    }

    /// <summary>
    /// Deletes the specified item.
    /// </summary>
    /// <param name="item">
    /// The selected item.
    /// </param>
    public virtual void OnDeleteItem(IEventItem item) {
      // Removes nothing from the server: it only clears the selection when it points at item and
      // raises ItemDeleted. Callers such as OnEditItem and DeleteAppointments do the server delete
      // afterward.
      if (Selection.SelectedItem == item) Selection.SelectedItem = null;
      if (ItemDeleted != null) ItemDeleted(this, new EventNotifyEventArgs(item, NotifyReason.Delete));
    }

    /// <summary>
    /// OnGetImageIndex
    /// </summary>
    public virtual void OnGetImageIndex(IHitTestInfo hitTestInfo, ref int index) {
      // Handlers get the default index and may replace it; the final ImageIndex is written back
      // through ref, and without handlers index is unchanged.
      if (GetImageIndex != null) {
        GetImageIndexEventArgs e = new GetImageIndexEventArgs (hitTestInfo, index);
        GetImageIndex(this, e);
        index = e.ImageIndex;
      }
    }

    /// <summary>
    /// OnGetDisplayText
    /// </summary>
    public virtual void OnGetDisplayText(IHitTestInfo hitTestInfo, ref string text) {
      // Same pattern for text: handlers may replace the default text, which is written back
      // through ref.
      if (GetDisplayText != null) {
        GetDisplayTextEventArgs e = new GetDisplayTextEventArgs(hitTestInfo, text);
        GetDisplayText(this, e);
        text = e.Text;
      }
    }

    /// <summary>
    /// Resets the <see cref="EventView.Options"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetOptions() {
      // The Reset and ShouldSerialize pairs follow the designer naming convention; each Reset
      // assigns through the property, so the matching change hook still runs.
      Options = EventViewConsts.DefaultEventOptions;
    }

    /// <summary>
    /// Resets the <see cref="EventView.WorkDays"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetWorkDays() {
      WorkDays = EventViewConsts.DefaultWorkDays;
    }

    /// <summary>
    /// Resets the <see cref="EventView.DisplayOptions"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetDisplayOptions() {
      DisplayOptions = EventViewConsts.DefaultDisplayOptions;
    }

    /// <summary>
    /// Retrieves the value of the <see cref="EventView.Options"/> property.
    /// </summary>
    public virtual bool ShouldSerializeOptions() {
      // True only when the value differs from the EventViewConsts default, so default values are
      // not written to designer code.
      return options != EventViewConsts.DefaultEventOptions;
    }

    /// <summary>
    /// Retrieves the value of the <see cref="EventView.DisplayOptions"/> property.
    /// </summary>
    public virtual bool ShouldSerializeDisplayOptions() {
      return displayOptions != EventViewConsts.DefaultDisplayOptions;
    }

    /// <summary>
    /// Retrieves the value of the <see cref="EventView.WorkDays"/> property.
    /// </summary>
    public virtual bool ShouldSerializeWorkDays() {
      return workDays != EventViewConsts.DefaultWorkDays;
    }

    /// <summary>
    /// Moves the selected item through appointments with wrap-around. Forward: index -1 (nothing
    /// selected) or the last index goes to 0, otherwise +1; with 3 appointments and index 2 the
    /// next is 0. Backward: index 0 or -1 goes to Count - 1. An empty list returns false, so the
    /// key counts as unhandled.
    /// </summary>
    protected virtual bool SelectPrevOrNextItem(IAppointments appointments, bool direction) {
      if (appointments.Count == 0) return false;
      // Any open inline edit is cancelled, not accepted, before the selection moves.
      EndEdit(false);
      IEventItem item = Selection.SelectedItem;
      int index = appointments.IndexOfItem(item);
      if (direction) {
        if (index < 0 || index == appointments.Count - 1) index = 0; else index++;
      } else {
        // Backward also wraps: with 3 appointments and index 0 the new index is 2.
        if (index <= 0) index = appointments.Count - 1; else index--;
      }
      // SetSelectedItem with false clears SelectedItem whatever item is passed, so the old item is
      // simply deselected before the new one is selected and scrolled into view.
      if (item != null) SetSelectedItem(item, false);
      SetSelectedItem(appointments[index].Item, true);
      MakeVisible(appointments[index].Item);
      return true;
    }

    /// <summary>
    /// Tab moves forward and Shift+Tab backward through the same appointment list.
    /// </summary>
    public override bool ProcessTab() {
      return SelectPrevOrNextItem(Appointments, true);
    }

    public override bool ProcessShiftTab() {
      return SelectPrevOrNextItem(Appointments, false);
    }
    #endregion

    #region Internals

    /// <summary>
    /// Built once on first request and then shared by every view that has no dialog of its own.
    /// </summary>
    protected static IAppointmentDialog InternalAppointmentDialog {
      get {
        if (internalAppointmentDialog == null)
          internalAppointmentDialog = new AppointmentDialog();
        return internalAppointmentDialog;
      }
    }
    protected static IAlarmDialog InternalAlarmDialog {
      get {
        if (internalAlarmDialog == null)
          internalAlarmDialog = new AlarmDialog();
        return internalAlarmDialog;
      }
    }

    protected static IRecurrenceWarningDialog InternalRecurrenceWarningDialog {
      get {
        if (internalRecurrenceWarningDialog == null)
          internalRecurrenceWarningDialog = new RecurrenceWarningDialog();
        return internalRecurrenceWarningDialog;
      }
    }
    #endregion

    #region IEventView Members

    /// <summary>
    /// Built on first access and registered as notifier so its changes reach Notification. If
    /// CreateEventServer returns null, each later access tries again.
    /// </summary>
    protected virtual IEventServer InternalServer {
      get {
        if (internalServer == null) {
          internalServer = CreateEventServer();
          if (internalServer != null)
            internalServer.AddNotifier(this);
        }
        return internalServer;
      }
    }

    /// <summary>
    /// An externally assigned base server wins; otherwise the internal one is used, so Server is
    /// null only when CreateEventServer returns null.
    /// </summary>
    public override IEventServer Server {
      get { return base.Server != null ? base.Server : InternalServer; }
    }
    #endregion

    #region DateView Members

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEventSelection Selection {
      // Yields null if the base selection is not an IEventSelection; CreateSelection in this class
      // always returns an EventSelection.
      get { return base.Selection as IEventSelection; }
    }

    /// <summary>
    /// Handles notifycation from any objects that the EventView uses. 
    /// For example, when the selection is changed in the EventView 
    /// the Notification method is called. Here you can change some 
    /// properties of the EventView or do other things.
    /// </summary>
    /// <param name="sender">
    /// The object that caussed the notification.
    /// </param>
    /// <remarks>
    /// <para>You shouldn't call this method in the code directly.
    /// This method is an Event and is called automatically when
    /// other objects call the appropriate method, which fires 
    /// this Event.</para>
    /// </remarks>
    public override void Notification(object sender, EventArgs e) {
      // Reason None is ignored entirely; Invalidate rebuilds appointments without a scroll update;
      // any other reason, or plain EventArgs, updates the scroll bars too.
      bool updateScroll = true;
      NotifyEventArgs args = e as NotifyEventArgs;
      if (args != null) {
        if (args.Reason == NotifyReason.None) return;
        updateScroll = args.Reason != NotifyReason.Invalidate;
      }
      // Any edit-hint placeholder is removed on every notification that is not ignored.
      DeleteHintItem();
      // Selection changes go to OnSelect with the new date range; every other sender, such as the
      // server or the images, triggers UpdateAppointments.
      if (sender == Selection)
        OnSelect(Selection.SelectionStart, Selection.SelectionFinish);
      else
        UpdateAppointments(updateScroll);
    }
    #endregion

    #region DragDrop

    #region Static

    /// <summary>
    /// Movement of more than one pixel on either axis counts: (10,10) to (11,11) is not
    /// significant, while (10,10) to (12,10) is.
    /// </summary>
    private static bool IsSignificantMouseMove(Point pt1, Point pt2) {
      return (Math.Abs(pt1.X - pt2.X) > 1 || Math.Abs(pt1.Y - pt2.Y) > 1);
    }
    #endregion

    /// <summary>
    /// Also drives AllowDrop through the AllowDrag setter.
    /// </summary>
    private bool allowDrag = EventViewConsts.DefaultAllowDrag;
    /// <summary>
    /// Client point recorded on mouse down; OnMouseMove compares against it before starting a plain
    /// move.
    /// </summary>
    private Point startDragPos;

    protected virtual void OnDragOperationChanged() {}

    protected virtual void OnAllowDragChanged() {}

    /// <summary>
    /// Decides the drag mode under the point and sets a resize cursor when the point lies on a
    /// resizable edge. DragOperation is reset first and stays None while editing or when nothing is
    /// hit; the return value is true only when a cursor was set.
    /// </summary>
    protected override bool CheckCursor(Point point) {
      DragOperation = DragOperation.None;
      if (IsEditing()) return false;
      Cursor cursor = null;
      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      hitTestInfo.Init();
      if (GetHitTest(point.X, point.Y, hitTestInfo)) {
        switch (hitTestInfo.HitTest) {
          case EventHitTest.Appointment:
            DragOperation = DragOperation.Drag;
            // Day appointments get resize zones DefaultDragDelta pixels wide at the left and right
            // edges of the editor rectangle, but the left one only on the cell of the item's start
            // date and the right one only on the cell matching Ceil(Finish minus one day). On an
            // edge away from those cells the method returns false with DragOperation left as Drag;
            // temporary items and a failed GetEditorRect keep plain Drag.
            if (!hitTestInfo.Temporary && GetEditorRect(hitTestInfo) && (point.X < hitTestInfo.Rectangle.Left + EventViewConsts.DefaultDragDelta || point.X >= hitTestInfo.Rectangle.Right - EventViewConsts.DefaultDragDelta)) {
              if ((point.X <= hitTestInfo.Rectangle.Left + EventViewConsts.DefaultDragDelta) && (hitTestInfo.DateTime == hitTestInfo.Item.Start.Date))
                DragOperation = DragOperation.DragLeft;
              else if ((point.X >= hitTestInfo.Rectangle.Right - EventViewConsts.DefaultDragDelta) && (hitTestInfo.DateTime == DateTimeUtils.Ceil(hitTestInfo.Item.Finish.Subtract(new TimeSpan(1, 0, 0, 0)))))
                DragOperation = DragOperation.DragRight;
              else
                return false;
              cursor = Cursors.SizeWE;
            }
            break;
          case EventHitTest.TimeAppointment:
            DragOperation = DragOperation.Drag;
            // Timed appointments resize vertically when the point is at or beyond the editor
            // rectangle's top or bottom. GetEditorRect shrinks the hit rectangle, so with an
            // active 1-pixel border the inset is 2 pixels and the top three pixel rows of the
            // appointment (Y <= Top + 2) fall into the DragTop zone.
            if (!hitTestInfo.Temporary && GetEditorRect(hitTestInfo) && ((point.Y <= hitTestInfo.Rectangle.Top) || (point.Y >= hitTestInfo.Rectangle.Bottom))) {
              if (point.Y <= hitTestInfo.Rectangle.Top) 
                DragOperation = DragOperation.DragTop;
              else if (point.Y >= hitTestInfo.Rectangle.Bottom) 
                DragOperation = DragOperation.DragBottom;
              else 
                return false;
              cursor = Cursors.SizeNS;
            }
            break;
          // Dedicated drag bars always resize, with no check on the editor rectangle.
          case EventHitTest.TopDragBar:
            DragOperation = DragOperation.DragTop;
            cursor = Cursors.SizeNS;
            break;
          case EventHitTest.BottomDragBar:
            DragOperation = DragOperation.DragBottom;
            cursor = Cursors.SizeNS;
            break;
          // Any other hit kind leaves DragOperation as None and returns false.
          default: return false;
        }
      }
      // NativeMethods.SetCursor applies the cursor right away; without a cursor the return value
      // tells the caller no resize edge was found.
      if (cursor != null) NativeMethods.SetCursor(cursor.Handle);
      return (cursor != null);
    }

    /// <summary>
    /// Called when dragging oparation of mouse buttons begins.
    /// </summary>
    protected virtual bool OnStartDrag(int xPos, int yPos) {
      // Succeeds only for a hit that carries a real date. It then selects that date, clears the
      // selection and adds the Appointments collection through AddItems; StartDragging passes that
      // selection to DoDragDrop as the data object.
      IEventHitTestInfo eventHit = new EventHitTestInfo();
      eventHit.Init();
      bool result = GetHitTest(xPos, yPos, eventHit) && (eventHit.DateTime != DateTime.MinValue);
      if (result) {
        Selection.SelectedDate = eventHit.DateTime;
        Selection.Clear();
        Selection.AddItems(Appointments);
      }
      return result;
    }
    /// <summary>
    /// Mode of the current drag; set through DragOperation by CheckCursor and reset to None when a
    /// drop or cancel ends the drag.
    /// </summary>
    private DragOperation dragOperation = DragOperation.None;
    /// <summary>
    /// DoDragDrop runs the drag loop until drop or cancel, and during it OnDragOver,
    /// OnQueryContinueDrag and OnDragDrop are called; nothing starts when the selection is empty.
    /// </summary>
    protected void StartDragging(int xPos, int yPos) {
      if (OnStartDrag(xPos, yPos) && (Selection.Count > 0)) {
        DoDragDrop(Selection, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
      }
    }

    /// <summary>
    /// Clears the mode and rebuilds the layout, so the preview positions set by OnDragOver are
    /// replaced by the items' real ones.
    /// </summary>
    protected void CancelDragging() {
      dragOperation = DragOperation.None;
      UpdateAppointments(true);
    }

    /// <summary>
    /// Accepts only data carrying an EventSelection; other data leaves selection null and returns
    /// false, so the drag handlers ignore it.
    /// </summary>
    protected virtual bool GetDragSelection(IDataObject data, ref IEventSelection selection) {
      selection = data.GetDataPresent(typeof(EventSelection)) ? (data.GetData(typeof(EventSelection)) as IEventSelection) : null;
      return selection != null;
    }

    /// <summary>
    /// Computes the proposed range from the hit date and the current mode, starting from the item's
    /// own range, which any other mode leaves unchanged. Drag keeps the duration: an item from
    /// 09:00 to 10:30 dropped at 14:00 becomes 14:00 to 15:30.
    /// </summary>
    protected virtual void DragTo(IEventItem item, IEventHitTestInfo hitTestInfo, ref DateTime start, ref DateTime finish) {
      start = item.Start;
      finish = item.Finish;
      TimeSpan duration = item.Duration;
      switch (dragOperation) {
        case DragOperation.Drag:
          start = hitTestInfo.DateTime;
          finish = start.Add(duration);
          break;
        // A midnight hit means a day cell: start is clamped to no later than the day before
        // finish's date, so an item finishing at 00:00 on the 10th starts at latest on the 9th. A
        // hit with a time of day is only clamped to finish.
        case DragOperation.DragLeft:
          if (hitTestInfo.DateTime.TimeOfDay == TimeSpan.Zero) 
            start = DateTimeUtils.MinDate(hitTestInfo.DateTime, finish.Date.AddDays(-1));
          else 
            start = DateTimeUtils.MinDate(hitTestInfo.DateTime, finish);
          break;
        // A midnight hit sets finish to max(start.Date + 1 day, hit + 1 day): dropping on the 12th
        // gives finish 00:00 on the 13th, so the hit day is included, and dropping before the
        // start still leaves one day.
        case DragOperation.DragRight:
          if (hitTestInfo.DateTime.TimeOfDay == TimeSpan.Zero) 
            finish = DateTimeUtils.MaxDate(start.Date.AddDays(1), hitTestInfo.DateTime.AddDays(1));
          else
            finish = DateTimeUtils.MaxDate(start, hitTestInfo.DateTime);
          break;
        // Vertical resizes clamp so start never passes finish and finish never precedes start; a
        // zero-length item is possible.
        case DragOperation.DragTop:
          start = DateTimeUtils.MinDate(hitTestInfo.DateTime, finish);
          break;
        case DragOperation.DragBottom:
          finish = DateTimeUtils.MaxDate(start, hitTestInfo.DateTime);
          break;
      }
    }

    /// <summary>
    /// Effect is reset to None and the base gets the first chance; if it sets any effect the event
    /// counts as handled and the appointment preview is skipped.
    /// </summary>
    protected override void OnDragOver(DragEventArgs drgevent) {
      drgevent.Effect = DragDropEffects.None;
      base.OnDragOver(drgevent);
      if (drgevent.Effect != DragDropEffects.None) return;
      IEventSelection selection = null;
      if (GetDragSelection(drgevent.Data, ref selection)) {
        IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
        hitTestInfo.Init();
        Point pos = PointToClient(new Point(drgevent.X, drgevent.Y));
        if (GetHitTest(pos.X, pos.Y, hitTestInfo) && (hitTestInfo.HitTest != EventHitTest.NoWhere)) {
          // Holding Ctrl selects Copy; otherwise Move.
          if ((ModifierKeys & Keys.Control) != 0) 
            drgevent.Effect = DragDropEffects.Copy;
          else
            drgevent.Effect = DragDropEffects.Move;
          // clone is true only for Copy with a move or a vertical resize; horizontal resizes never
          // count as copies.
          bool clone = ((dragOperation == DragOperation.Drag || dragOperation == DragOperation.DragTop || dragOperation == DragOperation.DragBottom) &&
            drgevent.Effect == DragDropEffects.Copy);
          // Only the first selected item is previewed.
          IEventItem realItem = (selection.Count > 0) ? selection[0].Item : null;
          if (realItem != null) {
            DateTime start = DateTime.MinValue, finish = DateTime.MinValue;
            DragTo(realItem, hitTestInfo, ref start, ref finish);
            // ClonedItem serves as the preview: its layout is removed and re-added at the new
            // range, and OnDragDrop later copies its Start and Finish back to the real item.
            IEventItem dragItem = realItem.ClonedItem;
            // The layout is redone only when the proposed range differs from the preview's and the
            // item belongs to this view's server; items from another server get no preview here.
            if (((dragItem.Start != start) || (dragItem.Finish != finish)) && (realItem.Server == Server)) {
              // The real item keeps its layout slot only for a Ctrl-copy move; for every other
              // mode, vertical resizes under Ctrl included, it is removed so only the preview is
              // shown.
              if (!clone || (this.DragOperation == DragOperation.DragTop || this.DragOperation == DragOperation.DragBottom)) 
                DoWithItem(realItem, new AppointmentProc(DoRemoveItem), 0, true);
              DoWithItem(dragItem, new AppointmentProc(DoRemoveItem), 0, true);
              if (start != DateTime.MinValue) dragItem.Start = start;
              dragItem.Finish = finish;
              DoWithItem(dragItem, new AppointmentProc(DoAddItem), 0, true);
            }
          }
          // Each drag-over with a valid hit repaints without updating the scroll bars.
          UpdateAppointments(false);
        }
      }
      // With ScrollOnDrag, the DragScrolling state bit is set before DoDragScroll and blocks
      // another call until it is cleared.
      if ((Options & EventOptions.ScrollOnDrag) != 0 && ((State & ControlViewState.DragScrolling) == 0)) {
        State = State | ControlViewState.DragScrolling;
        DoDragScroll();
      }
    }

    /// <summary>
    /// Overridable scroll step during a drag; this version only clears DragScrolling so the next
    /// drag-over can call it again.
    /// </summary>
    protected virtual void DoDragScroll() {
      if ((State & ControlViewState.DragScrolling) != 0)
        State = State & (~ControlViewState.DragScrolling);
    }

    /// <summary>
    /// Cancel actions and Escape both end the drag and restore the real layout.
    /// </summary>
    protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent) {
      base.OnQueryContinueDrag(qcdevent);
      if ((qcdevent.Action == DragAction.Cancel) || qcdevent.EscapePressed) CancelDragging();
    }

    /// <summary>
    /// Commits a drop. A None effect only resets the mode; otherwise every selected item is handled
    /// in its own undo step, all inside one update batch.
    /// </summary>
    protected override void OnDragDrop(DragEventArgs drgevent) {
      base.OnDragDrop(drgevent);
      if (drgevent.Effect == DragDropEffects.None) {
        dragOperation = DragOperation.None;
        return;
      }
      IEventSelection selection = null;
      if (GetDragSelection(drgevent.Data, ref selection)) {
        Server.BeginUpdate();
        IEventItem notSelectedItem = selection.SelectedItem;
        try {
          for (int i = 0; i < selection.Count; i++) {
            IEventItem item = selection[i].Item;
            if (item != null) {
              Server.BeginUndo();
              try {
                // A Ctrl-copy move, or any item from another server, adds a clone of the preview
                // as a new item and leaves the original as it was.
                if (((DragOperation == DragOperation.Drag) && (drgevent.Effect == DragDropEffects.Copy)) || (item.Server != Server)) {
                  bool selected = item == selection.SelectedItem;
                  Server.Add(item.ClonedItem.Clone());
                  // When the copied item was the selected one, it is remembered for the DoMoveItem
                  // call after the batch.
                  if (selected) notSelectedItem = item;
                } else {
                  // Otherwise the item takes the preview's times, subject to AllowChange and
                  // Changing(); Changed() runs in finally even if RecurrentItemChanged throws, and
                  // ItemChanged is raised only when that succeeds.
                  if (AllowChange(item, item.ClonedItem.Start, item.ClonedItem.Finish)) {
                    if (item.Changing()) {
                      try {
                        item.Start = item.ClonedItem.Start;
                        item.Finish = item.ClonedItem.Finish;
                        Server.RecurrentItemChanged(item);
                      } finally {
                        item.Changed();
                      }
                      if (ItemChanged != null) ItemChanged(this, new EventNotifyEventArgs(item, NotifyReason.Modify));
                    }
                  }
                }
              } finally {
                Server.EndUndo();
              }
            }
          }
        } finally {
          Server.EndUpdate();
        }
        // After the batch the selected item is deselected, the remembered item is passed to
        // DoMoveItem, and the drag mode is reset.
        if (selection.SelectedItem != null) SetSelectedItem(selection.SelectedItem, false);
        if (notSelectedItem != null) DoWithItem(notSelectedItem, new AppointmentProc(DoMoveItem), 0, false);
        dragOperation = DragOperation.None;
      }
    }

    protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent) {
      base.OnGiveFeedback(gfbevent);
      // Default drag cursors are used only for a plain move; for resize modes UseDefaultCursors is
      // false.
      gfbevent.UseDefaultCursors = (DragOperation == DragOperation.Drag);
    }
    
    /// <summary>
    /// Resets the <see cref="EventView.DragOperation"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetDragOperation() {
      DragOperation = DragOperation.None;
    }

    /// <summary>
    /// Resets the <see cref="AllowDrag"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetAllowDrag() {
      AllowDrag = EventViewConsts.DefaultAllowDrag;
    }

    /// <summary>
    /// Retrieves the value of the <see cref="AllowDrag"/> property.
    /// </summary>
    public virtual bool ShouldSerializeAllowDrag() {
      return AllowDrag != EventViewConsts.DefaultAllowDrag;
    }

    /// <summary>
    /// Gets or sets the drag operation for this view.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual DragOperation DragOperation {
      get { return dragOperation; }
      set {
        if (dragOperation != value) {
          dragOperation = value;
          OnDragOperationChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the control can accept data that the user drags onto it.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool AllowDrop {
      get { return base.AllowDrop; }
      set { base.AllowDrop = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the drag operation is allowed for this view.
    /// </summary>
    [Category("DateView")]
    public virtual bool AllowDrag {
      // Enabling dragging also makes the view a drop target, and disabling it stops drops, since
      // AllowDrop is set from the same value.
      get { return allowDrag; }
      set {
        if (allowDrag != value) {
          allowDrag = value;
          AllowDrop = value;
          OnAllowDragChanged();
        }
      }
    }
    #endregion

    #region Timer
    /// <summary>
    /// One-shot tick: the timer is stopped first. If an editor is pending and the left button is
    /// still down, ShowEditorEvent is set and the editor waits; with the button up the inline
    /// editor opens now and both flags are cleared.
    /// </summary>
    private void HandleOnTimer(object sender, EventArgs e) {
      StopTimer();
      if ((State & ControlViewState.EditorShowing) != 0) {
        if ((MouseButtons & MouseButtons.Left) != 0) 
          State |= ControlViewState.ShowEditorEvent;
        else {
          StartEdit();
          State &= ~(ControlViewState.EditorShowing | ControlViewState.ShowEditorEvent);
        }
      }
      else if (((State & ControlViewState.UpScrolling) != 0) || ((State & ControlViewState.DownScrolling) != 0)) {
        // In the up or down scrolling state, the timer is armed again with the double-click time
        // while the left button stays down over the matching more-button.
        if ((MouseButtons & MouseButtons.Left) != 0) {
          Point position = PointToClient(Control.MousePosition);
          IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
          hitTestInfo.Init();
          if (GetHitTest(position.X, position.Y, hitTestInfo)) {
            if (((State & ControlViewState.UpScrolling) != 0 && (hitTestInfo.HitTest == EventHitTest.MoreUp)) ||
              ((State & ControlViewState.DownScrolling) != 0 && (hitTestInfo.HitTest == EventHitTest.MoreDown))) {
              StartTimer(NativeMethods.GetDoubleClickTime());
            }
          }
        }
      }
    }
    #endregion

    #region Messages

    #region Scroll

    private bool smoothScroll = EventViewConsts.DefaultSmoothScroll;
    /// <summary>
    /// First visible row and column; StartRow is clamped to zero or more, StartColumn is not
    /// clamped.
    /// </summary>
    private int startRow, startColumn;
    private ScrollBars scrollBars = EventViewConsts.DefaultScrollBars;
    
    protected virtual void OnSmoothScrollChanged() {}

    protected virtual void OnStartRowChanged() {
      // Pushes the new position to the vertical scroll bar and repaints; a StartColumn change only
      // updates the horizontal bar.
      SetScrollPos(startRow, true);
      Invalidate();
    }

    protected virtual void OnStartColumnChanged() {
      SetScrollPos(startColumn, false);
    }

    protected virtual void OnScrollBarsChanged() {
      UpdateScroll();
    }

    protected virtual void SetScrollBar(int size, int pageSize, bool vert) {
      // The range passed to the native bar ends at size - 1, or 0 when size is zero or negative;
      // e.g. 24 rows with a page of 10 passes 23 and 10.
      NativeMethods.SetScrollBar(Handle, size > 0 ? size - 1 : 0, pageSize, vert);
    }

    protected virtual void SetScrollPos(int value, bool vert) {
      NativeMethods.SetScrollPos(Handle, value, vert);
    }

    protected virtual void DoScroll(int code, int pos, bool vert) {
      // Ignored until the window handle exists; the native code is converted into a
      // ScrollEventType for the overridable handler.
      if (IsHandleCreated) DoScroll(NativeMethods.ScrollCodeToScrollType(code), pos, vert);
    }

    /// <summary>
    /// DoScroll
    /// </summary>
    protected virtual void DoScroll(ScrollEventType code, int pos, bool vert) {}

    /// <summary>
    /// GetScrollInfo
    /// </summary>
    protected virtual bool GetScrollInfo(ref int size, ref int pagesize, ref int pos, bool vert) { return false; }

    /// <summary>
    /// UpdateScroll
    /// </summary>
    protected virtual void UpdateScroll() {
      // Needs a window handle, which is why CreateHandle and OnResize call it again. For each axis
      // the bar is set up only if ScrollBars allows that axis and GetScrollInfo reports data;
      // otherwise it is set to size 0. GetScrollInfo returns false in this class, so both bars get
      // size 0.
      if (!IsHandleCreated) return;
      int size = 0, pagesize = 0, pos = 0;
      if ((scrollBars == ScrollBars.Vertical || scrollBars == ScrollBars.Both) && GetScrollInfo(ref size, ref pagesize, ref pos, true)) {
        SetScrollBar(size, pagesize, true);
        SetScrollPos(pos, true);
      } else
        SetScrollBar(0, 0, true);
      // The locals from the vertical query are reused; GetScrollInfo writes them again for the
      // horizontal axis.
      if ((scrollBars == ScrollBars.Horizontal || scrollBars == ScrollBars.Both) && GetScrollInfo(ref size, ref pagesize, ref pos, false)) {
        SetScrollBar(size, pagesize, false);
        SetScrollPos(pos, false);
      } else
        SetScrollBar(0, 0, false);
    }

    /// <summary>
    /// ScrollIntoView
    /// </summary>
    protected virtual void ScrollIntoView(IEventHitTestInfo hitTestInfo) {}

    /// <summary>
    /// Resets the <see cref="EventView.SmoothScroll"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetSmoothScroll() {
      SmoothScroll = EventViewConsts.DefaultSmoothScroll;
    }

    /// <summary>
    /// Resets the <see cref="EventView.ScrollBars"/> property to its default 
    /// value.
    /// </summary>
    public virtual void ResetScrollBars() {
      ScrollBars = EventViewConsts.DefaultScrollBars;
    }

    /// <summary>
    /// Retrieves the value of the <see cref="EventView.SmoothScroll"/> property.
    /// </summary>
    public virtual bool ShouldSerializeSmoothScroll() {
      return smoothScroll != EventViewConsts.DefaultSmoothScroll;
    }

    /// <summary>
    /// Retrieves the value of the <see cref="EventView.ScrollBars"/> property.
    /// </summary>
    public virtual bool ShouldSerializeScrollBars() {
      return scrollBars != EventViewConsts.DefaultScrollBars;
    }

    /// <summary>
    /// Gets or sets the Smooth or Step scrolling mode for this view.
    /// </summary>
    [Category("DateView")]
    public virtual bool SmoothScroll {
      get { return smoothScroll; }
      set {
        if (smoothScroll != value) {
          smoothScroll = value;
          OnSmoothScrollChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the title of the top row location.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int StartRow {
      get { return startRow; }
      set {
        // Negative values become 0, so StartRow = -3 stores 0 and, if the row was already 0,
        // triggers no change.
        value = Math.Max(value, 0);
        if (startRow != value) {
          startRow = value;
          OnStartRowChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the index of the first column (day) visible.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int StartColumn {
      get { return startColumn; }
      set {
        // Any value is stored unchanged, negatives included, then pushed to the horizontal scroll
        // bar.
        if (startColumn != value) {
          startColumn = value;
          OnStartColumnChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets which, if any, scroll bars should appear on this view and when they should appear.
    /// </summary>
    [Category("DateView")]
    public virtual ScrollBars ScrollBars {
      get { return scrollBars; }
      set {
        if (scrollBars != value) {
          scrollBars = value;
          OnScrollBarsChanged();
        }
      }
    }
    #endregion

    #region Paint

    #region Bounds
    /// <summary>
    /// Font height plus 6 pixels, e.g. 19 for a 13-pixel font.
    /// </summary>
    protected virtual int AppointmentHeight { get { return Font.Height + 6; } }
    #endregion

    #region Paint
    /// <summary>
    /// The index must lie inside the image list and the target must be at least one image wide;
    /// e.g. 16-pixel images are skipped in a 12-pixel-wide rectangle.
    /// </summary>
    protected virtual bool CanPaintImage(int index, Rectangle rect) {
      Size imageSize = Images.Images.ImageSize;
      return (rect.Width >= imageSize.Width) && (index >= 0) && (index < Images.Images.Images.Count);
    }

    /// <summary>
    /// GetImageIndex handlers may replace the index first; -1 or an out-of-range result draws
    /// nothing. On success rect loses the image width from its left side, so text drawn afterward
    /// starts right of the image.
    /// </summary>
    protected virtual bool PaintImage(IViewPainter painter, IEventHitTestInfo hitTestInfo, int index, ref Rectangle rect) {
      OnGetImageIndex(hitTestInfo, ref index);
      bool res = CanPaintImage(index, rect);
      if (res) {
        Size imageSize = Images.Images.ImageSize;
        painter.DrawImage(Images.Images, index, new Rectangle(rect.X, rect.Y, imageSize.Width, imageSize.Height));
        rect.X += imageSize.Width;
        rect.Width -= imageSize.Width;
      }
      return res;
    }

    /// <summary>
    /// Drag bars are drawn only for the selected item and only for the four drag-bar hit kinds.
    /// </summary>
    protected virtual void PaintDragBar(IViewPainter painter, IEventHitTestInfo hitTestInfo) {
      if (hitTestInfo.Selected && 
        (hitTestInfo.HitTest == EventHitTest.TopDragBar ||
        hitTestInfo.HitTest == EventHitTest.BottomDragBar ||
        hitTestInfo.HitTest == EventHitTest.LeftDragBar ||
        hitTestInfo.HitTest == EventHitTest.RightDragBar)) {
        Rectangle rect = hitTestInfo.Rectangle;
          painter.DrawEdge(ref rect, true);
      }
    }
    #endregion

    #region Header

    #region Bounds
    /// <summary>
    /// Header height is zero when headers are hidden, so layout code can subtract it in every case.
    /// </summary>
    protected virtual int DateHeight { get { return Font.Height + 4; } }
    /// <summary>
    /// Font height plus 6 pixels when DisplayHeaders is set, otherwise 0.
    /// </summary>
    protected virtual int HeaderHeight { get { return ((DisplayOptions & DisplayOptions.DisplayHeaders) != 0) ? Font.Height + 6 : 0; } }
    protected virtual Size MoreButtonSize { get { return ((DisplayOptions & DisplayOptions.DisplayMoreUpDown) != 0) ? new Size(EventViewConsts.DefaultMoreButtonsWidth, EventViewConsts.DefaultMoreButtonsHeight) : new Size(0, 0); } }
    /// <summary>
    /// The painter font is switched to the control font only to measure both labels, then put back.
    /// The size is (font height + 8, widest label + 64), matching the vertically drawn labels in
    /// PaintPrevAppointment and PaintNextAppointment.
    /// </summary>
    protected virtual Size NextAppointmentSize {
      get {
        Font savedFont = Painter.Style.FontStyle.Font;
        Painter.Style.FontStyle.Font = Font;
        Size size = new Size(Font.Height + 8, Math.Max(Painter.StringWidth(StringConsts.PrevAppointment), Painter.StringWidth(StringConsts.NextAppointment)) + 64);
        Painter.Style.FontStyle.Font = savedFont;
        return size;
      }
    }
    protected virtual int ItemKindWidth { get { return EventViewConsts.DefaultTimeKindWidth; } }
    #endregion

    #region Paint
    /// <summary>
    /// Draws the previous-date image at the left of rect, then the formatted from-date in regular
    /// style only if it fits in the width left after the image; when the image cannot be painted it
    /// draws nothing and returns false.
    /// </summary>
    protected virtual bool PaintPrevDate(IViewPainter painter, IEventHitTestInfo hitTestInfo, DateTime dateTime, Rectangle rect) {
      bool result = PaintImage(painter, hitTestInfo, Images.PrevDateImage, ref rect);
      if (result) {
        string s = string.Format(CultureInfo.CurrentCulture, StringConsts.DefaultFromDateString, DateTimeFormat.GetCompactDateStr(dateTime));
        Font saved = painter.Style.FontStyle.Font;
        painter.Style.FontStyle.FontStyle = FontStyle.Regular;
        if (painter.StringWidth(s) < rect.Width)
          painter.DrawText(s, rect, TextFormatFlags.VerticalCenter);
        painter.Style.FontStyle.Font = saved;
      }
      return result;
    }

    /// <summary>
    /// The image is right-aligned and centred vertically: for a 20-pixel-high rect and 16-pixel
    /// images its top is rect.Top + 2. The to-date text is right-aligned in the width left of the
    /// image, and only if it fits.
    /// </summary>
    protected virtual bool PaintNextDate(IViewPainter painter, IEventHitTestInfo hitTestInfo, DateTime dateTime, Rectangle rect) {
      Size size = Images.Images.ImageSize;
      // Math.Max keeps the image at the top edge when the rectangle is shorter than the image.
      Rectangle imageRect = new Rectangle(rect.Right - size.Width, rect.Top + Math.Max((rect.Height - size.Height) / 2, 0), size.Width, size.Height);
      bool result = PaintImage(painter, hitTestInfo, Images.NextDateImage, ref imageRect);
      if (result) {
        rect.Width -= size.Width;
        string s = string.Format(CultureInfo.CurrentCulture, StringConsts.DefaultToDateString, DateTimeFormat.GetCompactDateStr(dateTime));
        Font saved = painter.Style.FontStyle.Font;
        painter.Style.FontStyle.FontStyle = FontStyle.Regular;
        if (painter.StringWidth(s) < rect.Width)
          painter.DrawText(s, rect, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        painter.Style.FontStyle.Font = saved;
      }
      return result;
    }

    /// <summary>
    /// Busy items get no marker. Otherwise a strip ItemKindWidth pixels wide at the appointment's
    /// left edge is drawn with its right border side removed, and a line at its right edge is drawn
    /// instead.
    /// </summary>
    protected virtual void PaintItemKind(IViewPainter painter, IEventHitTestInfo hitTestInfo, IEventItem item) {
      if (hitTestInfo.Item.Kind == ItemKind.Busy) return;
      if (painter.Style.BorderStyle.Active) painter.Style.BorderStyle.BorderSide &= ~Border3DSide.Right;
      Rectangle rect = hitTestInfo.Rectangle;
      rect.Width = ItemKindWidth;
      // x is taken before DrawEdge, which receives rect by ref and may change it, so the line
      // stays at the strip's original right edge.
      int x = rect.Right - 1;
      painter.DrawEdge(ref rect, true);
      painter.DrawLine(x, rect.Top, x, rect.Bottom);
    }
    #endregion
    #endregion

    #region NearAppointment

    /// <summary>
    /// Draws the edge, the vertical label and then the active or inactive image, chosen by the
    /// Selected flag of the hit info.
    /// </summary>
    protected virtual void PaintPrevAppointment(IViewPainter painter, IEventHitTestInfo hitTestInfo) {
      Rectangle rect = hitTestInfo.Rectangle;
      painter.DrawEdge(ref rect, true);
      painter.DrawVertText(StringConsts.PrevAppointment, rect);
      PaintImage(painter, hitTestInfo, hitTestInfo.Selected ? Images.PrevAppointmentImage : Images.PrevAppointmentInactiveImage, ref rect);
    }

    protected virtual void PaintNextAppointment(IViewPainter painter, IEventHitTestInfo hitTestInfo) {
      Rectangle rect = hitTestInfo.Rectangle;
      painter.DrawEdge(ref rect, true);
      painter.DrawVertText(StringConsts.NextAppointment, rect);
      PaintImage(painter, hitTestInfo, hitTestInfo.Selected ? Images.NextAppointmentImage : Images.NextAppointmentInactiveImage, ref rect);
    }

    #endregion

    #region MoreButtons

    /// <summary>
    /// Draws a filled triangle inside the button rectangle: apex up for MoreUp, apex down
    /// otherwise. Empty rectangles, such as the zero size MoreButtonSize gives when the option is
    /// off, draw nothing.
    /// </summary>
    protected virtual void PaintMoreButtons(IViewPainter painter, IEventHitTestInfo hitTestInfo) {
      Rectangle rect = hitTestInfo.Rectangle;
      if (rect.Width > 0 && rect.Height > 0) {
        // Shrinks by 3 pixels on each side horizontally and 4 vertically, so a 20x16 button
        // becomes a 14x8 triangle box.
        rect.Inflate(-3, -4);
        Point[] points = (hitTestInfo.HitTest == EventHitTest.MoreUp) ? 
          new[] { new Point(rect.Left, rect.Bottom), 
      new Point(rect.Right, rect.Bottom), 
      new Point((rect.Left + rect.Right) / 2, rect.Top)} : new[] { 
      new Point(rect.Left, rect.Top), 
      new Point(rect.Right, rect.Top),
      new Point((rect.Left + rect.Right) / 2, rect.Bottom)};
        painter.DrawPolygon(points, true);
      }
    }

    #endregion

    #region Scrolling
    
    /// <summary>
    /// Moves the shown range so it starts at the given date; OnMouseDown uses it to jump to the
    /// nearest appointment.
    /// </summary>
    protected virtual void ShiftToDate(DateTime dateTime) {
      StartDate = dateTime;
    }

    /// <summary>
    /// Hook for extending a drag selection; OnMouseMove calls it while the Selecting state is set,
    /// and it does nothing here.
    /// </summary>
    protected virtual void MoveSelection(IEventHitTestInfo hitTestInfo) {

    }

    #region Painting
    /// <summary>
    /// Only these navigation elements get a hover repaint; appointments and date cells do not.
    /// </summary>
    protected virtual bool ShouldInvalidate(EventHitTest hitTest) {
      switch (hitTest) {
        case EventHitTest.HeaderDate:
        case EventHitTest.MoreDown:
        case EventHitTest.MoreUp:
        case EventHitTest.NextAppointment:
        case EventHitTest.PrevAppointment:
        case EventHitTest.WeekNumber:
          return true;
      }
      return false;
    }
    #endregion

    /// <summary>
    /// Tracks one highlighted element: when the hot rectangle changes, the old one is repainted to
    /// erase its highlight and the new one to show it; moving within the same element repaints
    /// nothing.
    /// </summary>
    protected virtual void InvalidateOnMouseMove(int xPos, int yPos) {
      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      hitTestInfo.Init();
      Rectangle hit = Rectangle.Empty;
      if (GetHitTest(xPos, yPos, hitTestInfo)) {
        if (ShouldInvalidate(hitTestInfo.HitTest))
          hit = hitTestInfo.Rectangle;
      }
      // Rectangle.Equals compares position and size, so the same element at the same place counts
      // as unchanged.
      if (!hitRect.Equals(hit)) {
        if (!hitRect.IsEmpty) Invalidate(hitRect);
        hitRect = hit;
        if (!hitRect.IsEmpty) Invalidate(hitRect);
      }
    }
    #endregion
    #endregion
    
    /// <summary>
    /// Handles scroll bar messages and the non-client border; everything else goes to the base
    /// WndProc.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    protected override void WndProc(ref Message m) {
      switch (m.Msg) {
        // LParam is zero for the window's own scroll bars; LoWord of WParam is the scroll code and
        // HiWord the thumb position. The message is not passed to the base.
        case NativeMethods.WM_HSCROLL when m.LParam == IntPtr.Zero:
          m.Result = (IntPtr)1;
          DoScroll(NativeMethods.LoWord(m.WParam), NativeMethods.HiWord(m.WParam), false);
          break;
        case NativeMethods.WM_VSCROLL when m.LParam == IntPtr.Zero:
          m.Result = (IntPtr)1;
          DoScroll(NativeMethods.LoWord(m.WParam), NativeMethods.HiWord(m.WParam), true);
          break;
        // After default non-client painting, a one-pixel frame is drawn on the window DC in the
        // border color from EventStyles2007Consts when Look is Office2007, otherwise from
        // EventStyles2010Consts.
        case NativeMethods.WM_NCPAINT:
          base.WndProc(ref m);
          if (BorderStyle == ViewBorderStyle.FixedSingle) {
            IntPtr hdc = NativeMethods.GetWindowDC(Handle);
            try {
              // Excluding the inner area keeps the frame drawing on the outer border pixel; the DC
              // is released and the Graphics disposed in finally blocks.
              NativeMethods.ExcludeClipRect(hdc, 1, 1, Width - 1, Height - 1);
              Graphics graphics = Graphics.FromHdc(hdc);
              try {
                ControlViewLook look = Look;
                Color color = (look == ControlViewLook.Office2007) ? EventStyles2007Consts.DefaultEventViewBorderColor :
                  EventStyles2010Consts.DefaultEventViewBorderColor;
                using (Pen pen = new Pen(color))
                  graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
              } finally {
                graphics.Dispose();
              }
            } finally {
              NativeMethods.ReleaseDC(Handle, hdc);
            }
          }
          break;
        default:
          base.WndProc(ref m);
          break;
      }
    }
    /// <summary>
    /// UpdateScroll needs a handle, so the scroll bars are set up as soon as one exists.
    /// </summary>
    protected override void CreateHandle() {
      base.CreateHandle();
      UpdateScroll();
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      UpdateScroll();
    }
    #endregion

    #region Mouse & Keyboard

    #region EndEdit
    #region Create
    /// <summary>
    /// Builds the hidden inline editor as a child of the view, with Leave, KeyDown and KeyPress
    /// wired to commit or cancel. StartEdit casts the result to RichTextBox and OnMouseDown to
    /// TextBoxBase, so an override has to return a RichTextBox.
    /// </summary>
    protected virtual Control CreateItemEditor() {
      TextBoxBase it = new TransparentRichTextBox();
      it.Leave += HandleEditorLeave;
      it.KeyDown += HandleEditorKeyDown;
      it.KeyPress += HandleEditorKeyPress;
      it.AcceptsTab = false;
      it.WordWrap = false;
      it.Multiline = true;
      it.Visible = false;
      it.BorderStyle = System.Windows.Forms.BorderStyle.None;
      it.Parent = this;
      return it;
    }
    #endregion
    #region Notification

    /// <summary>
    /// Losing focus commits the text unless the edit came from a hint placeholder (tempEditItem),
    /// which is cancelled instead; it is ignored while EndEdit is already hiding the editor.
    /// </summary>
    private void HandleEditorLeave(object sender, EventArgs e) {
      if ((State & ControlViewState.EditorHiding) == 0)
        EndEdit(!tempEditItem);
    }

    /// <summary>
    /// Tab goes to the view's key handling; Enter commits and is marked handled so the multiline
    /// box gets no new line.
    /// </summary>
    private void HandleEditorKeyDown(object sender, KeyEventArgs e) {
      switch (e.KeyCode) {
        case Keys.Tab:
          OnKeyDown(e);
          break;
        case Keys.Return:
          EndEdit(true);
          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// Escape (0x1B) cancels the edit and Tab (0x09) is swallowed so no tab character is typed;
    /// every other character passes through.
    /// </summary>
    private void HandleEditorKeyPress(object sender, KeyPressEventArgs e) {
      switch (e.KeyChar) {
        case '\x001B':
          EndEdit(false);
          e.Handled = true;
          return;
        case '\x0009':
          break;
        default: return;
      }
      e.Handled = true;
    }
    #endregion
    #endregion

    #region EditItem/HintItem

    /// <summary>
    /// Created on first use of ItemEditor, which also sets EditorAllocated; EndEdit checks that
    /// flag before using this field.
    /// </summary>
    private Control itemEditor;
    /// <summary>
    /// New item made by CreateEditItem; it stays here until EndEdit accepts it or DeleteEditItem
    /// removes it.
    /// </summary>
    private IEventItem editItem;
    /// <summary>
    /// Placeholder shown over a hovered slot; only its layout exists, and DeleteHintItem clears it.
    /// </summary>
    private IEventItem editHintItem;
    /// <summary>
    /// True while the inline edit came from a hint placeholder; decides whether losing focus
    /// commits or cancels.
    /// </summary>
    private bool tempEditItem;

    #region Database
    /// <summary>
    /// Date of the slot whose hint timer is armed; DateTime.MinValue means no hint is pending.
    /// </summary>
    private DateTime appointmentHintDate = DateTime.MinValue;
    private Timer appointmentHintTimer;

    /// <summary>
    /// After the hover delay the current mouse position is tested again, and the placeholder is
    /// created only if that spot still qualifies. The timer is disabled at the end, so each arming
    /// fires once.
    /// </summary>
    private void HandleAppointmentHintTimer(object sender, EventArgs e) {
      if (appointmentHintDate != DateTime.MinValue) {
        IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
        hitTestInfo.Init();
        Point position = PointToClient(Control.MousePosition);
        if (GetHitTest(position.X, position.Y, hitTestInfo)) {
          if (ShouldShowEditHint(hitTestInfo)) CreateHintItem(hitTestInfo);
        }
      }
      appointmentHintTimer.Enabled = false;
    }
    #endregion

    #region Hint

    #region ToolTip
    /// <summary>
    /// Tooltips are shown for real appointments only, never for temporary placeholders, and only
    /// when DisplayTooltips is set.
    /// </summary>
    protected virtual bool ShouldShowHint(IEventHitTestInfo hitTestInfo) {
      if ((DisplayOptions & DisplayOptions.DisplayTooltips) == 0) return false;
      return hitTestInfo.IsAppointment && !hitTestInfo.Temporary;
    }

    /// <summary>
    /// A new tooltip is made only when the hovered item changes, so moving within one item does not
    /// recreate it.
    /// </summary>
    protected virtual void ShowHint(IEventHitTestInfo hitTestInfo) {
      if (toolTipItem != hitTestInfo.Item) {
        DisableTooltip();
        toolTipItem = hitTestInfo.Item;
        CreateTooltip(hitTestInfo);
      }
    }
    #endregion
    #region EditHint
    protected virtual bool CanShowEditHint() {
      return !ReadOnly && !IsEditing() && ((DisplayOptions & DisplayOptions.DisplayEditHint) != 0);
    }

    /// <summary>
    /// The edit hint targets temporary items, the reverse of ShouldShowHint, and needs a writable
    /// view that is not editing.
    /// </summary>
    protected virtual bool ShouldShowEditHint(IEventHitTestInfo hitTestInfo) {
      if (!CanShowEditHint()) return false;
      return hitTestInfo.IsAppointment && hitTestInfo.Temporary;
    }

    #endregion
    #region Disable

    private Timer timer;
    private ToolTip toolTip;
    private IEventItem toolTipItem;

    protected virtual void DisableTooltip() {
      if (toolTip != null) toolTip.Hide(this);
      toolTipItem = null;
    }

    /// <summary>
    /// Stops any pending hint, resets the hover date so the next qualifying move arms the timer
    /// again, and removes an existing placeholder.
    /// </summary>
    protected virtual void DisableAppointmentHintTimer() {
      if (appointmentHintTimer != null) appointmentHintTimer.Enabled = false;
      appointmentHintDate = DateTime.MinValue;
      DeleteHintItem();
    }
    #endregion

    #region Tooltip

    /// <summary>
    /// Formats the start time, finish time and text through the ItemTooltip pattern in the current
    /// culture; the ToolTip is built on first use.
    /// </summary>
    protected virtual void CreateTooltip(IEventHitTestInfo hitTestInfo) {
      ToolTip.Show(String.Format(CultureInfo.CurrentCulture, 
        StringConsts.ItemTooltip, DateTimeFormat.GetTimeStr(hitTestInfo.Item.Start), DateTimeFormat.GetTimeStr(hitTestInfo.Item.Finish), hitTestInfo.Item.Text), this);
    }
    #endregion
    #endregion

    #region Test

    /// <summary>
    /// Returns false here; drag preview, drop, edit and hint items all lay items out through it
    /// with the Do*Item callbacks, so without an override those calls change no layout. level is 0
    /// for normal items and Int32.MaxValue for hint items.
    /// </summary>
    protected virtual bool DoWithItem(IEventItem item, AppointmentProc proc, int level, bool invalidate) {
      return false;
    }

    /// <summary>
    /// Callback targets for DoWithItem with the AppointmentProc signature; each one does nothing
    /// and returns false in this class.
    /// </summary>
    protected virtual bool DoAddItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level) {
      return false;
    }

    protected virtual bool DoRemoveItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level) {
      return false;
    }

    protected virtual bool DoSelectItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level) {
      return false;
    }

    protected virtual bool DoMoveItem(object sender, IEventItem item, DateTime start, DateTime finish, int index, int level) {
      return false;
    }
    #endregion
    
    /// <summary>
    /// Turns an appointment's hit rectangle into the inline editor area and writes it back to
    /// hitTestInfo.Rectangle. Timed items lose 2 pixels on the left, then each side shrinks by
    /// border width + 1 when the selection border is active, else by 1. A 100x20 timed hit with a
    /// 1-pixel border becomes 94x16, starting 4 pixels right and 2 down.
    /// </summary>
    protected virtual bool GetEditorRect(IEventHitTestInfo hitTestInfo) {
      bool result = ((hitTestInfo.HitTest == EventHitTest.Appointment) ||
                     (hitTestInfo.HitTest == EventHitTest.TimeAppointment)) && 
                    (hitTestInfo != null) && (hitTestInfo.Item != null);
      if (result) {
        Rectangle rect = hitTestInfo.Rectangle;
        if (hitTestInfo.HitTest == EventHitTest.TimeAppointment) {
          rect.X += 2;
          rect.Width -= 2;
        }
        IBorderItemStyle style = Selection.SelectionStyle.ActiveStyle.BorderStyle;
        if (style.Active)
          rect.Inflate(-style.BorderWidth - 1, -style.BorderWidth - 1);
        else
          rect.Inflate(-1, -1);
        hitTestInfo.Rectangle = rect;        
      }
      return result;
    }
    #region UpDownButtons
    
    /// <summary>
    /// The prev/next appointment buttons show only when DisplayMorePrevNext is set and the range
    /// holds no appointments, or just one temporary placeholder.
    /// </summary>
    protected virtual bool IsPrevNextVisible() {
      return (((DisplayOptions & DisplayOptions.DisplayMorePrevNext) != 0) && 
        ((Appointments.Count == 0) || ((Appointments.Count == 1) && Appointments[0].Temporary)));
    }
    #endregion
    
    /// <summary>
    /// Converts the EventHitTest value to the base HitTest type by cast and forwards to the base
    /// test.
    /// </summary>
    protected virtual bool TestArea(EventHitTest hitTest, IEventHitTestInfo hitTestInfo, int xPos, int yPos) {
      return base.TestArea((HitTest)hitTest, hitTestInfo, xPos, yPos);
    }

    protected override void UpdateView() {
      base.UpdateView();
      UpdateAppointments(true);
    }

    /// <summary>
    /// Skipped while UpdateCount is positive; in this class it only repaints, and the update
    /// argument is not read.
    /// </summary>
    protected virtual void UpdateAppointments(bool update) {
      if (UpdateCount > 0)
        return;
      Invalidate();
    }

    /// <summary>
    /// True only when the editor was allocated, still exists and is visible.
    /// </summary>
    protected virtual bool IsEditing() {
      return ((State & ControlViewState.EditorAllocated) != 0) && (itemEditor != null) && itemEditor.Visible;
    }

    protected virtual bool IsEditing(IEventItem item) {
      return IsEditing() && ((item == editItem) || (item == Selection.SelectedItem));
    }

    protected virtual bool IsEditHintItem(IEventItem item) {
      return item == editHintItem;
    }

    /// <summary>
    /// Gets the text box whose content is temporarily displayed over a given appointment or time slot.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public virtual Control ItemEditor {
      // Built on first access; setting EditorAllocated here is what allows EndEdit and IsEditing
      // to touch the editor.
      get {
        if (itemEditor == null) {
          itemEditor = CreateItemEditor();
          State |= ControlViewState.EditorAllocated;
        }
        return itemEditor;
      }
    }

    /// <summary>
    /// Uses the selection range for both new and hint items here; overrides receive isHintItem to
    /// tell them apart.
    /// </summary>
    protected virtual void GetEditDateRange(bool isHintItem, ref DateTime start, ref DateTime finish) {
      Selection.GetSelectionRange(ref start, ref finish);
    }

    /// <summary>
    /// Places the hint on the hovered day: a hover date of 00:00 on the 5th gives 5th to 6th; a
    /// date with a time of day gives 24 hours from that time.
    /// </summary>
    protected virtual void HintItemCreated(IEventItem item, IEventHitTestInfo hitTestInfo) {
      item.Start = appointmentHintDate;
      item.Finish = appointmentHintDate.AddDays(1);
    }

    #region Do

    /// <summary>
    /// Commits any current edit, makes a new item over the edit range and places the inline editor
    /// on it; if GetHitRect finds no rectangle, the new item is removed again.
    /// </summary>
    protected virtual void DoEditItem(bool isHintItem) {
      EndEdit(true);

      IEventItem item = CreateEditItem(isHintItem);
      if (item == null) return;

      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      hitTestInfo.Init();
      // Items shorter than a day are placed as timed appointments at their start, longer ones as
      // day appointments at their start date; e.g. 09:00 to 09:30 gives TimeAppointment.
      hitTestInfo.DateTime = (item.Duration.TotalDays < 1) ? item.Start : item.Start.Date;
      hitTestInfo.HitTest = (item.Duration.TotalDays < 1) ? EventHitTest.TimeAppointment : EventHitTest.Appointment;
      hitTestInfo.Item = item;
      if (GetHitRect(hitTestInfo)) {
        GetEditorRect(hitTestInfo);
        ItemEditor.Bounds = hitTestInfo.Rectangle;
        SetSelectedItem(item, true);
        StartEdit(hitTestInfo.HitTest == EventHitTest.TimeAppointment);
        // Set after StartEdit, which clears the flag, so a hint-based edit is cancelled rather
        // than committed when the editor loses focus.
        tempEditItem = isHintItem;
      } else
        DeleteEditItem();
    }

    #region Create
    /// <summary>
    /// Replaces any earlier edit item, builds a server item over the edit range, lays it out (hint
    /// items at level Int32.MaxValue) and selects it; EndEdit calls Server.Add when the edit is
    /// accepted. Returns null without a server or when either end of the range is MinValue.
    /// </summary>
    public virtual IEventItem CreateEditItem(bool isHintItem) {
      DeleteEditItem();
      if (Server == null) return null;
      DateTime start = DateTime.MinValue, finish = DateTime.MinValue;
      GetEditDateRange (isHintItem, ref start, ref finish);
      if ((start != DateTime.MinValue) && (finish != DateTime.MinValue)) {
        editItem = Server.CreateItem();
        try {
          // Start and finish are set between DisableUpdate and EnableUpdate, and EnableUpdate runs
          // in finally even if an assignment throws.
          Server.DisableUpdate();
          try {
            editItem.Start = start;
            editItem.Finish = finish;
          } finally {
            Server.EnableUpdate();
          }
          DoWithItem(editItem, new AppointmentProc(DoAddItem), isHintItem ? Int32.MaxValue : 0, true);
          Selection.SelectedItem = editItem;
          UpdateAppointments(false);
        } catch {
          DeleteEditItem();
          throw;
        }
        return editItem;
      } else
        return null;
    }
    #endregion
    #endregion
    /// <summary>
    /// Created disabled, with DefaultAppointmentHintDelay as interval; OnMouseMove enables it and
    /// its tick handler disables it again.
    /// </summary>
    protected Timer AppointmentHintTimer {
      get {
        if (appointmentHintTimer == null) {
          appointmentHintTimer = new Timer(Components);
          appointmentHintTimer.Enabled = false;
          appointmentHintTimer.Interval = EventViewConsts.DefaultAppointmentHintDelay;
          appointmentHintTimer.Tick += HandleAppointmentHintTimer;
        }
        return appointmentHintTimer;
      }
    }

    protected ToolTip ToolTip {
      get {
        if (toolTip == null) {
          toolTip = new ToolTip(Components);
          toolTip.AutomaticDelay = EventViewConsts.DefaultTooltipDelay;
        }
        return toolTip;
      }
    }

    #endregion

    #region Start/End Edit

    /// <summary>
    /// Instructs the appointment editor to begin editing.
    /// </summary>
    /// <param name="isTime">
    /// Indicates whether item is an appointment item.
    /// </param>
    public virtual void StartEdit(bool isTime) {
      // Clears tempEditItem, copies the selected item's text into the editor, aligns it left for
      // timed items and centred otherwise, then shows and focuses it. Does nothing without a
      // selected item; every caller sets ItemEditor.Bounds beforehand.
      tempEditItem = false;
      if (Selection.SelectedItem != null) {
        ItemEditor.Text = Selection.SelectedItem.Text;
        ((RichTextBox)ItemEditor).SelectionAlignment = isTime ? HorizontalAlignment.Left : HorizontalAlignment.Center;
        ItemEditor.Visible = true;
        ItemEditor.Focus();
        State |= ControlViewState.Focused;
      }
    }
    /// <summary>
    /// Instructs the appointment editor to begin editing.
    /// </summary>
    public virtual void StartEdit() {
      // Chooses timed alignment when the selected item lasts less than a day.
      if (Selection.SelectedItem != null)
        StartEdit((Selection.SelectedItem.Duration.TotalDays < 1));
    }

    /// <summary>
    /// Instructs the appointment editor to end the editing.
    /// </summary>
    /// <param name="accept">Indicates whether the editing should be accepted.</param>
    public virtual void EndEdit(bool accept) {
      // Runs only if the editor was ever allocated and is not already being hidden; EditorHiding
      // stops HandleEditorLeave from entering again when focus moves back to the view.
      if (((State & ControlViewState.EditorAllocated) != 0) && ((State & ControlViewState.EditorHiding) == 0)) {
        if (itemEditor.Visible) {
          State |= ControlViewState.EditorHiding;
          try {
            // Cancel removes an unsaved new item. Accepting a new item sets its text and adds it
            // to the server; accepting an edit of a selected existing item changes its text inside
            // Changing/Changed and raises ItemChanged. Each commit is one undo step.
            if (!accept) 
              DeleteEditItem ();
            else if (editItem != null) {
              Server.BeginUndo();
              try {
                editItem.Text = itemEditor.Text;
                Server.Add(editItem);
                Selection.SelectedItem = editItem;
                // Cleared so a later DeleteEditItem does not delete the item now added to the
                // server.
                editItem = null;
              } finally {
                Server.EndUndo();
              }
            }
            else {
              IEventItem item = Selection.SelectedItem;
              if (item != null) {
                Server.BeginUndo();
                try {
                  if (item.Changing()) {
                    try {
                      item.Text = itemEditor.Text;             
                      Server.RecurrentItemChanged(item);
                    } finally {
                      item.Changed();
                    }
                    if (ItemChanged != null) ItemChanged(this, new EventNotifyEventArgs(item, NotifyReason.Modify));
                  }
                } finally {
                  Server.EndUndo();
                }
              }
            }
            itemEditor.Visible = false;

            // Focusing is set only for the Focus call and cleared in finally; the editor is
            // already hidden at this point.
            State |= ControlViewState.Focusing;
            try {
              if (CanFocus) Focus();
            } finally {
              State &= ~ControlViewState.Focusing;
            }
          } finally {
            State &= ~ControlViewState.EditorHiding;
          }
        }
      }
    }
    #endregion

    #region Item

    #region Hint

    /// <summary>
    /// Builds a placeholder with the AddItemHint text, passing a null server to CreateItem, places
    /// it through HintItemCreated and lays it out at level Int32.MaxValue. This class never adds it
    /// to the server; DeleteHintItem only removes its layout.
    /// </summary>
    public virtual IEventItem CreateHintItem (IEventHitTestInfo hitTestInfo) {
      DeleteHintItem();
      Server.DisableUpdate();
      try {
        editHintItem = Server.CreateItem((IEventServer)null);
        try {
          editHintItem.Text = StringConsts.AddItemHint;
          HintItemCreated(editHintItem, hitTestInfo);
          DoWithItem(editHintItem, new AppointmentProc(DoAddItem), Int32.MaxValue, true);
          // If placement or layout throws, the placeholder is removed and the exception rethrown;
          // EnableUpdate still runs in the outer finally.
          UpdateAppointments(false);
        } catch {
          DeleteHintItem();
          throw;
        }
      } finally {
        Server.EnableUpdate();
      }
      return editHintItem;
    }
    #endregion

    #region EditItem

    public virtual IEventItem CreateEditItem() {
      return CreateEditItem(false);
    }

    /// <summary>
    /// Deletes the item that is being edited.
    /// </summary>
    public virtual void DeleteEditItem() {
      // The uncommitted item is deselected, removed from the layout and deleted from the server
      // with undo disabled for the duration; the undo bracket and undo state are restored in
      // finally.
      if (editItem != null) {
          Server.BeginUndo();
          Server.DisableUndo();
          try {
            if (Selection.SelectedItem == editItem) Selection.SelectedItem = null;
            DoWithItem(editItem, new AppointmentProc(DoRemoveItem), 0, true);
            UpdateAppointments(false);
            Server.Delete(editItem);
            editItem = null;
          } finally {
            Server.EnableUndo();
            Server.EndUndo();
          }
      }
    }

    /// <summary>
    /// editHintItem is cleared in finally even if removing its layout throws, so a failed removal
    /// is not retried.
    /// </summary>
    public virtual void DeleteHintItem() {
      if (editHintItem != null) {
          try {
            if (Selection.SelectedItem == editHintItem) Selection.SelectedItem = null;
            DoWithItem(editHintItem, new AppointmentProc(DoRemoveItem), 0, true);
            UpdateAppointments(false);
          } finally {
            editHintItem = null;
          }
      }
    }
    #endregion
    #endregion

    #region Keys

    #region CancelDelete
    /// <summary>
    /// Deletes a list in one update batch and one undo group. For each recurring item the warning
    /// dialog asks: Yes deletes the series, No only that occurrence, and any other answer deletes
    /// nothing for that item.
    /// </summary>
    protected virtual void DeleteAppointments(IList<IAppointment> list) {
      Server.BeginUpdate();
      Server.BeginUndo();
      try {
        foreach (IAppointment a in list) {
          IEventItem item = a.Item;
          OnDeleteItem(item);
          if (item.Recurrence.RecurrenceType != RecurrenceType.None) {
            switch (RecurrenceWarningDialog.Execute(item, false)) {
              case DialogResult.Yes:
                Server.DeleteRecurrentItem(item, true);
                break;
              case DialogResult.No:
                Server.DeleteRecurrentItem(item, false);
                break;
            }
          } else
            Server.Delete(item);
        }
      } finally {
        Server.EndUndo();
        Server.EndUpdate();
      }
    }

    /// <summary>
    /// Single-item delete with no recurrence prompt, in its own update and undo bracket.
    /// </summary>
    protected virtual void DeleteAppointment(IEventItem item) {
      Server.BeginUpdate();
      Server.BeginUndo();
      try {
        OnDeleteItem(item);
        Server.Delete(item);
      } finally {
        Server.EndUndo();
        Server.EndUpdate();
      }
    }
    #endregion

    #region Enter
    /// <summary>
    /// Ignored when read-only. Clears any hover hint, then opens the dialog for the selected item
    /// if ItemChanging allows it, or with nothing selected starts inline creation over the
    /// selection; returns true even when the edit is vetoed.
    /// </summary>
    public virtual bool ProcessEnter() {
      if (ReadOnly) return false;
      DisableAppointmentHintTimer();
      if (Selection.SelectedItem != null) {
        if (CanEditItem(Selection.SelectedItem))
          OnEditItem(Selection.SelectedItem);
      } else
        DoEditItem(false);
      return true;
    }
    #endregion
    #region Esc
    public virtual bool ProcessEsc() {
      return false;
    }
    #endregion

    #region Undo
    /// <summary>
    /// Undo and redo run only when the server reports they are possible; the result tells the key
    /// handler whether anything happened.
    /// </summary>
    public virtual bool ProcessUndo() {
      bool result = Server.CanUndo();
      if (result) Server.Undo();
      return result;
    }

    public virtual bool ProcessRedo() {
      bool result = Server.CanRedo();
      if (result) Server.Redo();
      return result;
    }
    #endregion

    #region F2
    /// <summary>
    /// Needs a selected item and the WantF2Key option. The day-appointment rectangle at the item's
    /// start date is tried first, then the timed rectangle at its start; whichever GetHitRect finds
    /// places the editor. Returns false when neither is found.
    /// </summary>
    public virtual bool ProcessF2() {
      if ((Selection.SelectedItem != null) && ((Options & EventOptions.WantF2Key) != 0)) {
        IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
        hitTestInfo.Init();
        hitTestInfo.DateTime = Selection.SelectedItem.Start.Date;
        hitTestInfo.HitTest = EventHitTest.Appointment;
        hitTestInfo.Item = Selection.SelectedItem;
        if (GetHitRect(hitTestInfo) && GetEditorRect(hitTestInfo)) {
          ItemEditor.Bounds = hitTestInfo.Rectangle;
          StartEdit((hitTestInfo.Item.Duration.TotalDays < 1));
          return true;
        }
        // The second attempt reuses the same hit info with the exact start time and
        // TimeAppointment, and always opens the editor with timed alignment.
        hitTestInfo.DateTime = Selection.SelectedItem.Start;
        hitTestInfo.HitTest = EventHitTest.TimeAppointment;
        if (GetHitRect(hitTestInfo) && GetEditorRect(hitTestInfo)) {
          ItemEditor.Bounds = hitTestInfo.Rectangle;
          StartEdit(true);
          return true;
        }
      }
      return false;
    }

    #endregion
    #region Delete
    public virtual bool ProcessDel() {
      return false;
    }
    #endregion

    #endregion

    #region Properties

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual IEventItem EditItem { get { return editItem; } }

    #endregion

    #region MouseDown
    /// <summary>
    /// Cancels any pending delayed editor, focuses the view, records the drag origin and applies
    /// mouse selection before acting on what was hit.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);
      State = State & ~(ControlViewState.EditorShowing | ControlViewState.ShowEditorEvent);
      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      hitTestInfo.Init();
      if (GetHitTest(e.X, e.Y, hitTestInfo)) {
        if (CanFocus) {
          State |= ControlViewState.Focusing;
          try {
            Focus();
          } finally {
            State &= ~ControlViewState.Focusing;
          }
        }
        startDragPos = new Point(e.X, e.Y);
        IEventItem item = Selection.SelectedItem;
        SelectByMouse(hitTestInfo, e);
        if (e.Button == MouseButtons.Left) {
          IEventItem eventItem = null;
          switch (hitTestInfo.HitTest) {
            case EventHitTest.PrevAppointment:
              // The prev/next buttons jump to the nearest visible appointment before the shown
              // start or after the shown finish, move the range to its date and select it; nothing
              // else is done for that click.
              eventItem = FindPrevAppointment(StartDate);
              break;
            case EventHitTest.NextAppointment:
              eventItem = FindNextAppointment(FinishDate);
              break;
          }
          if (eventItem != null) {
            ShiftToDate(eventItem.Start.Date);
            Selection.Clear();
            SetSelectedItem(eventItem, true);
            return;
          }
          // True when the clicked item was already selected before this click, so a second click
          // on a selected item can open the editor.
          bool sameItem = ((hitTestInfo.Item == Selection.SelectedItem) && (hitTestInfo.Item == item));
          bool shiftPressed = ((ModifierKeys & Keys.Shift) != 0);
          bool controlPressed = ((ModifierKeys & Keys.Control) != 0);
          if (hitTestInfo.IsAppointment) {
            // Clicking a hint placeholder selects its range and starts inline creation of a new
            // item in hint mode.
            if (hitTestInfo.Temporary) {
              Selection.SelectDates(hitTestInfo.Item.Start, hitTestInfo.Item.Finish);
              DoEditItem(true);
            } else if (CanEditItem(Selection.SelectedItem)) {
              // A double-click opens the appointment dialog.
              if (e.Clicks == 2) {
                if (CanEditItem(Selection.SelectedItem)) OnEditItem(Selection.SelectedItem);
              } else if (!shiftPressed && !controlPressed && GetEditorRect(hitTestInfo) && hitTestInfo.Rectangle.Contains(e.X, e.Y)) {
                // A single click without Shift or Ctrl inside the editor area prepares the inline
                // editor: EditorShowing marks it pending, EditorMoving makes OnMouseMove consume
                // the next move instead of starting a drag, and the box word-wraps only for timed
                // items.
                State |= ControlViewState.EditorShowing | ControlViewState.EditorMoving;
                ScrollIntoView(hitTestInfo);
                TextBoxBase textBoxBase = ItemEditor as TextBoxBase;
                textBoxBase.Bounds = hitTestInfo.Rectangle;
                switch (hitTestInfo.HitTest) {
                  case EventHitTest.Appointment:
                    textBoxBase.WordWrap = false;
                    break;
                  case EventHitTest.TimeAppointment:
                    textBoxBase.WordWrap = true;
                    break;
                }
                // The timer is armed only for a second click on the same item or with InstantEdit;
                // it waits the double-click time before HandleOnTimer opens the editor.
                if (sameItem || ((Options & EventOptions.InstantEdit) != 0)) 
                  StartTimer(NativeMethods.GetDoubleClickTime());
              }
            }
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Leaving the control drops any hover highlight so it is not left painted.
    /// </summary>
    protected override void OnMouseLeave(EventArgs e) {
      base.OnMouseLeave(e);
      if (!hitRect.IsEmpty) {
        Invalidate(hitRect);
        hitRect = Rectangle.Empty;
      }
    }

    #region MouseMove

    /// <summary>
    /// While selecting, moves extend the selection; with a selected item and the left button down,
    /// a drag may start; otherwise the move drives hover effects: hot repaint, tooltip and the
    /// edit-hint timer.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);
      IEventHitTestInfo hitTestInfo = new EventHitTestInfo();
      if ((State & ControlViewState.Selecting) != 0) {
        hitTestInfo.Init();
        if (GetHitTest(e.X, e.Y, hitTestInfo)) MoveSelection(hitTestInfo);
      }
      if (Selection.SelectedItem != null && ((MouseButtons & MouseButtons.Left) != 0)) {
        // The first move after a click that prepared the editor only clears EditorMoving and
        // starts no drag.
        if ((State & ControlViewState.EditorMoving) != 0)
          State &= ~ControlViewState.EditorMoving;
        else {
          if (AllowDrag && (DragOperation != DragOperation.None) && !IsEditing()) {
            // Resize modes start right away; a plain move needs more than one pixel of travel from
            // the mouse-down point.
            if ((DragOperation != DragOperation.Drag) || IsSignificantMouseMove(new Point(e.X, e.Y), startDragPos))
              StartDragging(e.X, e.Y);
          }
          // Moving with the button held cancels a pending editor.
          State &= ~(ControlViewState.EditorShowing | ControlViewState.ShowEditorEvent);
        }
      } else if ((State & ControlViewState.Selecting) == 0) {
        InvalidateOnMouseMove(e.X, e.Y);
        hitTestInfo.Init();
        if (GetHitTest(e.X, e.Y, hitTestInfo)) {
          if (ShouldShowHint(hitTestInfo))
            ShowHint(hitTestInfo);
          else
            DisableTooltip();
          if (ShouldShowEditHint(hitTestInfo)) {
            // The timer is armed again only when the hover date changes, so resting on one slot
            // lets it fire after the delay.
            if (appointmentHintDate != hitTestInfo.DateTime) {
              DisableAppointmentHintTimer();
              appointmentHintDate = hitTestInfo.DateTime;
              AppointmentHintTimer.Enabled = true;
            }
          } else
            DisableAppointmentHintTimer();
        } else {
          DisableTooltip();
          DisableAppointmentHintTimer();
        }
      }
    }
    #endregion

    /// <summary>
    /// Win32 message number for a key pressed together with Alt.
    /// </summary>
    private const int WM_SYSKEYDOWN = 0x0104;

    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    public override bool PreProcessMessage(ref Message msg) {
      // Alt combinations arrive as WM_SYSKEYDOWN, so Alt+Backspace undo and Alt+Shift+Backspace
      // redo are caught here. Because & binds tighter than |, only the WParam is masked to a key
      // code before the current modifiers are added.
      if (msg.Msg == WM_SYSKEYDOWN) {
        Keys keyData = ModifierKeys | (Keys)msg.WParam.ToInt32() & Keys.KeyCode;
        if (ProcessKey(keyData)) return true;
      }
      return base.PreProcessMessage(ref msg);
    }

    protected override void OnKeyDown(KeyEventArgs e) {
      // KeyCode carries no modifier bits, so from KeyDown the Alt cases in ProcessKey never match
      // and Ctrl+Z is detected through ModifierKeys.
      e.Handled = ProcessKey(e.KeyCode);
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Maps keys to the Process* handlers; each returns true when it handled the key, and unmatched
    /// keys return false.
    /// </summary>
    protected virtual bool ProcessKey(Keys keys) {
      switch (keys) {
        case Keys.Escape: return ProcessEsc();
        case Keys.Delete: return ProcessDel();
        case Keys.Return: return ProcessEnter();
        case Keys.F2: return ProcessF2();
        case Keys.Back | Keys.Alt: return ProcessUndo();
        case Keys.Back | Keys.Alt | Keys.Shift: return ProcessRedo();
        // Ctrl+Shift+Z redoes and Ctrl+Z undoes; Z without Ctrl is not handled.
        case Keys.Z:
          if ((ModifierKeys & Keys.Control) != 0 && (ModifierKeys & Keys.Shift) != 0) return ProcessRedo();
          if ((ModifierKeys & Keys.Control) != 0) return ProcessUndo();
          break;
      }
      return false;
    }

    #region MouseUp
    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
      if (IsTimerRunning()) {
        if ((State & ControlViewState.EditorShowing) != 0) {
          if ((State & ControlViewState.ShowEditorEvent) != 0) {
            if (Selection.Selected != null) StartEdit();
            State &= ~ (ControlViewState.EditorShowing | ControlViewState.ShowEditorEvent);
          }
        }
      }
      // Selecting, EditorMoving and both scroll states end at every button release; EditorShowing
      // is not cleared here.
      State &= ~(ControlViewState.Selecting | ControlViewState.EditorMoving | ControlViewState.UpScrolling | ControlViewState.DownScrolling);
    }
    #endregion

    #region Timer
    /// <summary>
    /// One timer serves both the delayed editor and the more-button repeat; disabling it before
    /// setting Interval makes the countdown start again from the full interval.
    /// </summary>
    protected virtual void StartTimer(int interval) {
      if (timer == null) {
        timer = new Timer(Components);
        timer.Enabled = false;
        timer.Tick += HandleOnTimer;
      }
      timer.Enabled = false;
      timer.Interval = interval;
      timer.Enabled = true;
    }
    
    protected virtual void StopTimer() {
      if (timer != null) timer.Enabled = false;
    }
    
    /// <summary>
    /// False before the timer is first created.
    /// </summary>
    protected virtual bool IsTimerRunning() {
      return (timer != null) && timer.Enabled;
    }
    #endregion

    #region Calculate

    /// <summary>
    /// With an empty date selection, a selected item shorter than a day supplies the range: an item
    /// from 10:00 to 11:00 makes the selection 10:00 to 11:00. Items of a day or more do not.
    /// </summary>
    protected virtual bool CheckSelected() {
      bool result = !Selection.IsEmpty;
      if (!result) {
        IEventItem item = Selection.SelectedItem;
        if ((item != null) && (item.Duration.TotalDays < 1.0)) {
          Selection.SetSelectionRange(item.Start, item.Finish);
          result = !Selection.IsEmpty;
        }
      }
      return result;
    }

    #endregion

    #region Item
    /// <summary>
    /// Deselecting ignores item and clears SelectedItem entirely; the SelectItem state bit follows
    /// the selected flag.
    /// </summary>
    protected virtual void SetSelectedItem(IEventItem item, bool selected) {
      if (selected) {
        Selection.SelectedItem = item;
        State |= ControlViewState.SelectItem;
      } else {
        Selection.SelectedItem = null;
        State &= ~ControlViewState.SelectItem;
      }
    }
    #endregion

    #region Select
    /// <summary>
    /// Returns the Handled flag left by the handlers, or false when none are attached.
    /// </summary>
    protected virtual bool OnNavigateClick(IEventHitTestInfo hitTestInfo) {
      if (NavigateClick != null) {
        NavigateClickEventArgs e = new NavigateClickEventArgs(hitTestInfo);
        NavigateClick(this, e);
        return e.Handled;
      } else
        return false;
    }

    protected virtual void OnSelect(DateTime start, DateTime finish) {}

    /// <summary>
    /// A right click on an appointment selects it, clearing the selected item first unless Ctrl is
    /// held; left clicks on navigation elements raise NavigateClick.
    /// </summary>
    protected virtual void SelectByMouse(IEventHitTestInfo hitTestInfo, MouseEventArgs e) {
      switch (e.Button) {
        case MouseButtons.Right:
          switch (hitTestInfo.HitTest) {
            case EventHitTest.Appointment:
            case EventHitTest.TimeAppointment:
              if ((ModifierKeys & Keys.Control) == 0) SetSelectedItem(null, false);
              SetSelectedItem(hitTestInfo.Item, true);
              break;
          }
          break;
        case MouseButtons.Left:
          bool shiftPressed = ((ModifierKeys & Keys.Shift) != 0);
          bool controlPressed = ((ModifierKeys & Keys.Control) != 0);
          switch (hitTestInfo.HitTest) {
            case EventHitTest.HeaderDate:
            case EventHitTest.MoreDown:
            case EventHitTest.MoreUp:
            case EventHitTest.NextDate:
            case EventHitTest.PrevDate:
            case EventHitTest.WeekNumber:
              OnNavigateClick(hitTestInfo);
              break;
            case EventHitTest.Appointment:
            case EventHitTest.TimeAppointment:
              break;
          }
          // The selected item is cleared unless Shift or Ctrl is held on an appointment; a clicked
          // appointment is then selected, except that Ctrl on an already selected one deselects
          // it.
          if ((!shiftPressed && !controlPressed) || !hitTestInfo.IsAppointment) 
            SetSelectedItem(null, false);
          if (hitTestInfo.IsAppointment) 
            SetSelectedItem(hitTestInfo.Item, !controlPressed || !hitTestInfo.Selected);
          break;
      }
    }
    #endregion
    #endregion

    #region IControl Members

    /// <summary>
    /// Explicit IControl members forward each property and event to the Control member of the same
    /// name.
    /// </summary>
    bool IControl.CanFocus {
      get { return CanFocus; }
    }

    bool IControl.Visible {
      get { return Visible; }
      set { Visible = value; }
    }

    Point IControl.Location {
      get { return Location; }
      set { Location = value; }
    }

    Size IControl.Size {
      get { return Size; }
      set { Size = value; }
    }

    int IControl.Left {
      get { return Left; }
      set { Left = value; }
    }

    int IControl.Top {
      get { return Top; }
      set { Top = value; }
    }

    int IControl.Width {
      get { return Width; }
      set { Width = value; }
    }

    int IControl.Height {
      get { return Height; }
      set { Height = value; }
    }

    Rectangle IControl.Bounds {
      get { return Bounds; }
      set { Bounds = value; }
    }

    Region IControl.Region {
      get { return Region; }
      set { Region = value; }
    }

    Rectangle IControl.ClientRectangle {
      get { return ClientRectangle; }
    }

    Control IControl.Parent {
      get { return Parent; }
      set { Parent = value; }
    }

    bool IControl.Enabled {
      get { return Enabled; }
      set { Enabled = value; }
    }

    bool IControl.IsHandleCreated {
      get { return IsHandleCreated; }
    }

    bool IControl.Created {
      get { return Created; }
    }

    event EventHandler IControl.Click {
      add { Click += value; }
      remove { Click -= value; }
    }
    #endregion

    #region TransparentRichTextBox

    /// <summary>
    /// Inline editor box with no scroll bars; its extended style and empty background painting
    /// leave the appointment drawn beneath visible through it.
    /// </summary>
    internal class TransparentRichTextBox : RichTextBox {
      public TransparentRichTextBox() {
        ScrollBars = RichTextBoxScrollBars.None;
      }

      protected override CreateParams CreateParams {
        get {
          CreateParams cp = base.CreateParams;
          cp.ExStyle |= 0x20; // WS_EX_TRANSPARENT
          return cp;
        }
      }

      /// <summary>
      /// Leaving this empty skips the background erase, so the view's drawing under the box is not
      /// painted over.
      /// </summary>
      protected override void OnPaintBackground(PaintEventArgs e) {}
    }
    #endregion
  }
}
