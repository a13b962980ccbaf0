/*
 * Wraps one alarm form and keeps it in step with the event server. Show stores the reminder items
 * and sets View, which registers this object as a notifier on the view's server. It then creates
 * the form if needed and calls DoShow to load, raise and sound it. While the form is open, each
 * server notification re-reads the reminder items and refreshes the form when they differ. Closing
 * the form clears the reference, and Dispose unregisters from the server.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Media;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Dialogs
{
  public class AlarmDialog : IAlarmDialog, INotifier
  {
    #region private fields
    private AlarmDlg alarmDlg;
    private IEventItemList items;
    private IEventView view;
    #endregion

    #region private methods
    /// <summary>
    /// Dropping the reference makes the next Show build a new form and makes Notification return
    /// early while no form is open.
    /// </summary>
    private void HandleClose(object Sender, EventArgs e)
    {
      alarmDlg = null;
    }
    
    protected virtual AlarmDlg CreateAlarmDlg()
    {
      return new AlarmDlg();
    }

    /// <summary>
    /// Compares by position and by reference, so the same items in another order count as
    /// different: [A,B] against [B,A] returns false.
    /// </summary>
    protected virtual bool ListIsEqual(IEventItemList list1, IEventItemList list2)
    {
      if (list1.Count != list2.Count) return false;
      else
      {
        for (int i=0; i < list1.Count; i++)
        {
          if (list1[i] != list2[i])
            return false;
        }
        return true;
      }
    }
    #endregion

		#region methods
    /// <summary>
    /// Needs alarmDlg to be set. Every refresh from Notification runs this again, so the form is
    /// re-initialised and the sound plays again.
    /// </summary>
    protected virtual void DoShow()
    {
      alarmDlg.Init(items, view);
      alarmDlg.Show();
      alarmDlg.BringToFront();	
      alarmDlg.PlaySound();
    }

    /// <summary>
    /// Items are stored before View is set, so a notification raised during registration sees the
    /// new list. An open form is reused, and its Closed handler is attached only when the form is
    /// created.
    /// </summary>
    public virtual void Show(IEventView view, IEventItemList items)
    {
      this.items = items;
      View = view;
      if (alarmDlg == null)
	  {
		alarmDlg = CreateAlarmDlg();
		alarmDlg.Closed += new EventHandler(HandleClose);
	  }
      DoShow();			
    }

    /// <summary>
    /// Closing raises Closed, so HandleClose clears the reference.
    /// </summary>
    public virtual void Hide()
    {
      if (alarmDlg != null) alarmDlg.Close();
    }
		#endregion

    #region props
    protected IEventView View
    {
      get
      {
        return view;
      }

      set
      {
        // The reference check keeps a repeated assignment of the same view from registering this
        // object twice.
        if (view != value)
        {
          if ((view != null) && (view.Server != null)) view.Server.RemoveNotifier(this);
          view = value;
          if ((view != null) && (view.Server != null)) view.Server.AddNotifier(this);
        }
      }
    }
    #endregion

    #region INotifier Members
    /// <summary>
    /// Ignores notifications while no form is shown.
    /// </summary>
    public virtual void Notification(object sender, EventArgs e)
    {
	  if (alarmDlg == null) return;

      if (view.Server != null)
      {
        bool visibleChanged = false;
        IEventItemList list = new EventItemList();
        view.Server.GetReminderItems(list, null, false);
        EventNotifyEventArgs eventNotify = e as EventNotifyEventArgs;
        if (eventNotify != null)
          switch (eventNotify.Reason)
          {
            case NotifyReason.Modify:
              // A modified item that is already shown forces a refresh even when the list is
              // unchanged, so its new text or times appear.
              visibleChanged = items.IndexOf(eventNotify.Item) >= 0;
              break;
          }
        // Example: shown [A], and the server now returns [A,B]. The counts differ, so the form is
        // reloaded with the new list.
        visibleChanged = visibleChanged || !ListIsEqual(items, list);
        if (visibleChanged)
        {
          items = list;
          DoShow();
        }
      }
    } 
    #endregion

    #region lifetime
    public AlarmDialog()
    {
    }

    ~AlarmDialog()
    {
      Dispose(false);
    }

    /// <summary>
    /// The finalizer passes false, so only an explicit Dispose unregisters from the server.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        View = null;
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
