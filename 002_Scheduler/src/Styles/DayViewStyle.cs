/*
 * Builds a day view style from six child item styles: time ruler, today's time ruler, work area,
 * day area, date area and whole hour. The constructor creates each child through an overridable
 * factory and registers this object as a notifier on all of them. A change in a child then arrives
 * in Notification, which calls the matching On...Changed hook and then base.Notification. Property
 * setters move the registration from the old child to the new one. Assign and Reset forward to
 * every child inside BeginUpdate/EndUpdate, and Dispose unregisters and disposes every child.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
  // Styles

  public class DayViewStyle : EventViewStyle, IDayViewStyle
  {
    /// <summary>
    /// Child styles owned by this view style. Dispose releases them; a setter only unregisters the
    /// child it replaces and does not dispose it.
    /// </summary>
    private IItemStyle timeRulerStyle;
    private IItemStyle timeRulerTodayStyle;
    private IItemStyle workAreaStyle;
    private IItemStyle dayAreaStyle;
    private IItemStyle dateAreaStyle;
    private IItemStyle wholeHourStyle;

    /// <summary>
    /// The Create methods are virtual and called from this constructor, so an override runs before
    /// the body of any derived constructor has set that class's own fields.
    /// </summary>
    public DayViewStyle()
    {
      timeRulerStyle = CreateTimeRulerStyle();
      timeRulerTodayStyle = CreateTimeRulerTodayStyle();
      workAreaStyle = CreateWorkAreaStyle();
      dayAreaStyle = CreateDayAreaStyle();
      dateAreaStyle = CreateDateAreaStyle();
      wholeHourStyle = CreateWholeHourStyle();
      // Registering makes each child report its changes to this object's Notification.
      timeRulerStyle.AddNotifier(this);
      timeRulerTodayStyle.AddNotifier(this);
      workAreaStyle.AddNotifier(this);
      dayAreaStyle.AddNotifier(this);
      dateAreaStyle.AddNotifier(this);
      wholeHourStyle.AddNotifier(this);
    }

    // Create default item styles

    protected virtual IItemStyle CreateTimeRulerStyle()
    {
      return new TimeRulerStyle();
    }

    protected virtual IItemStyle CreateTimeRulerTodayStyle()
    {
      return new TimeRulerTodayStyle();
    }

    protected virtual IItemStyle CreateWorkAreaStyle()
    {
      return new WorkAreaStyle();
    }

    protected virtual IItemStyle CreateDayAreaStyle()
    {
      return new DayAreaStyle();
    }

    protected virtual IItemStyle CreateDateAreaStyle()
    {
      return new DateAreaStyle();
    }

    protected virtual IItemStyle CreateWholeHourStyle()
    {
      return new WholeHourStyle();
    }

    // Events

    protected virtual void OnTimeRulerStyleChanged()
    {
    }

    /// <summary>
    /// This hook and the others around it are empty here. A derived style overrides one to react to
    /// changes in that child only, while base.Notification still runs for every child change.
    /// </summary>
    protected virtual void OnTimeRulerTodayStyleChanged()
    {
    }

    protected virtual void OnWorkAreaStyleChanged()
    {
    }

    protected virtual void OnDayAreaStyleChanged()
    {
    }

    protected virtual void OnDateAreaStyleChanged()
    {
    }

    protected virtual void OnWholeHourStyleChanged()
    {
    }

    // IStyle

    public override void Assign(IControlViewStyle source)
    {
      BeginUpdate();
      try
      {
        base.Assign(source);

        IDayViewStyle src = source as IDayViewStyle;
        if (src != null)
        {
          // Values are copied into the existing children rather than replacing them, so the
          // notifier registrations made in the constructor stay in place.
          timeRulerStyle.Assign(src.TimeRulerStyle);
          timeRulerTodayStyle.Assign(src.TimeRulerTodayStyle);
          workAreaStyle.Assign(src.WorkAreaStyle);
          dayAreaStyle.Assign(src.DayAreaStyle);
          dateAreaStyle.Assign(src.DateAreaStyle);
          wholeHourStyle.Assign(src.WholeHourStyle);
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    public override IControlViewStyle Clone()
    {
      // A new DayViewStyle creates its own children, and Assign then copies the values into them.
      // A subclass that does not override Clone gets a plain DayViewStyle back.
      IDayViewStyle clone = new DayViewStyle();
      clone.Assign(this);
      return clone;
    }

    public override void Reset()
    {
      BeginUpdate();
      try
      {
        // The base reset runs first, then each child resets itself; all of it happens between
        // BeginUpdate and EndUpdate.
        base.Reset();

        ResetWorkAreaStyle();
        ResetTimeRulerStyle();
        ResetTimeRulerTodayStyle();
        ResetDayAreaStyle();
        ResetDateAreaStyle();
        ResetWholeHourStyle();
      }
      finally
      {
        EndUpdate();
      }
    }

    public virtual void ResetWorkAreaStyle()
    {
      workAreaStyle.Reset();
    }

    public virtual void ResetTimeRulerStyle()
    {
      timeRulerStyle.Reset();
    }

    public virtual void ResetTimeRulerTodayStyle()
    {
      timeRulerTodayStyle.Reset();
    }

    public virtual void ResetDayAreaStyle()
    {
      dayAreaStyle.Reset();
    }

    public virtual void ResetDateAreaStyle()
    {
      dateAreaStyle.Reset();
    }

    public void ResetWholeHourStyle()
    {
      wholeHourStyle.Reset();
    }

    public virtual IItemStyle TimeRulerStyle
    {
      get { return timeRulerStyle; }
      set
      {
        // Compares references, so setting the same instance does nothing. The value must not be
        // null, because AddNotifier is called on it.
        if (timeRulerStyle != value)
        {
          // Unregistering first stops the old child, which stays alive, from notifying this style
          // after it is replaced.
          timeRulerStyle.RemoveNotifier(this);
          timeRulerStyle = value;
          timeRulerStyle.AddNotifier(this);
          // Replacing a child calls only the specific hook; base.Notification is not called on
          // this path.
          OnTimeRulerStyleChanged();
        }
      }
    }

    public virtual IItemStyle TimeRulerTodayStyle
    {
      get { return timeRulerTodayStyle; }
      set
      {
        if (timeRulerTodayStyle != value)
        {
          timeRulerTodayStyle.RemoveNotifier(this);
          timeRulerTodayStyle = value;
          timeRulerTodayStyle.AddNotifier(this);
          OnTimeRulerTodayStyleChanged();
        }
      }
    }

    public virtual IItemStyle WorkAreaStyle
    {
      get { return workAreaStyle; }
      set
      {
        if (workAreaStyle != value)
        {
          workAreaStyle.RemoveNotifier(this);
          workAreaStyle = value;
          workAreaStyle.AddNotifier(this);
          OnWorkAreaStyleChanged();
        }
      }
    }

    public virtual IItemStyle DayAreaStyle
    {
      get { return dayAreaStyle; }
      set
      {
        if (dayAreaStyle != value)
        {
          dayAreaStyle.RemoveNotifier(this);
          dayAreaStyle = value;
          dayAreaStyle.AddNotifier(this);
          OnDayAreaStyleChanged();
        }
      }
    }

    public virtual IItemStyle DateAreaStyle
    {
      get { return dateAreaStyle; }
      set
      {
        if (dateAreaStyle != value)
        {
          dateAreaStyle.RemoveNotifier(this);
          dateAreaStyle = value;
          dateAreaStyle.AddNotifier(this);
          OnDateAreaStyleChanged();
        }
      }
    }

    public IItemStyle WholeHourStyle
    {
      get { return wholeHourStyle; }
      set
      {
        if (wholeHourStyle != value)
        {
          wholeHourStyle.RemoveNotifier(this);
          wholeHourStyle = value;
          wholeHourStyle.AddNotifier(this);
          OnWholeHourStyleChanged();
        }
      }
    }

    // INofifier interface

    public override void Notification(object sender, EventArgs e)
    {
      // Reference tests find which child raised the change. A sender that matches none of the
      // children reaches only base.Notification.
      if (sender == timeRulerStyle)
        OnTimeRulerStyleChanged();
      else if (sender == timeRulerTodayStyle)
        OnTimeRulerTodayStyleChanged();
      else if (sender == workAreaStyle)
        OnWorkAreaStyleChanged();
      else if (sender == dayAreaStyle)
        OnDayAreaStyleChanged();
      else if (sender == dateAreaStyle)
        OnDateAreaStyleChanged();
      else if (sender == wholeHourStyle)
        OnWholeHourStyleChanged();
      // Base handling runs for every sender, after any specific hook.
      base.Notification(sender, e);
    }

    // IDisposable

    protected override void Dispose(bool disposing)
    {
      // Children are released only on an explicit Dispose call (disposing true).
      if (disposing)
      {
        // Each field is set to null after release, so a second Dispose call skips the children
        // that are already gone.
        if (timeRulerStyle != null)
        {
          timeRulerStyle.RemoveNotifier(this);
          timeRulerStyle.Dispose();
          timeRulerStyle = null;
        }
        if (timeRulerTodayStyle != null)
        {
          timeRulerTodayStyle.RemoveNotifier(this);
          timeRulerTodayStyle.Dispose();
          timeRulerTodayStyle = null;
        }
        if (workAreaStyle != null)
        {
          workAreaStyle.RemoveNotifier(this);
          workAreaStyle.Dispose();
          workAreaStyle = null;
        }
        if (dayAreaStyle != null)
        {
          dayAreaStyle.RemoveNotifier(this);
          dayAreaStyle.Dispose();
          dayAreaStyle = null;
        }
        if (dateAreaStyle != null)
        {
          dateAreaStyle.RemoveNotifier(this);
          dateAreaStyle.Dispose();
          dateAreaStyle = null;
        }
        if (wholeHourStyle != null)
        {
          wholeHourStyle.RemoveNotifier(this);
          wholeHourStyle.Dispose();
          wholeHourStyle = null;
        }
      }
      // Base disposal runs last, after every child has been detached and released.
      base.Dispose(disposing);
    }
  }
}
