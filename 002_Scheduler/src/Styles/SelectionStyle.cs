/*
 * Groups three item styles, for active and inactive selection and for dragging, into one selection
 * style. It subscribes as a notifier to each child and forwards every child notification to its
 * own listeners after calling a per-child hook. Replacing a child moves the subscription, and
 * Dispose unsubscribes and disposes each child. MonthSelectionStyle swaps in different active and
 * inactive children through the virtual factories.
 */
using System;
using Color = System.Drawing.Color;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
  public class SelectionStyle : Notify, ISelectionStyle
  {
    #region private fields
    private IItemStyle activeStyle;
    private IItemStyle inactiveStyle;
    private IItemStyle dragStyle;
    #endregion

    #region construction/destruction
    /// <summary>
    /// The factories are virtual and called here, so a subclass override such as
    /// MonthSelectionStyle's runs before that subclass's constructor body.
    /// </summary>
    public SelectionStyle()
    {
      activeStyle = CreateSelectionActiveStyle();
      inactiveStyle = CreateSelectionInactiveStyle();
      dragStyle = CreateSelectionDragStyle();
      activeStyle.AddNotifier(this);
      inactiveStyle.AddNotifier(this);
      dragStyle.AddNotifier(this);
    }

    ~SelectionStyle()
    {
      Dispose(false);
    }
    #endregion

    #region create styles
    protected virtual IItemStyle CreateSelectionActiveStyle()
    {
      return new SelectionActiveStyle();
    }

    protected virtual IItemStyle CreateSelectionInactiveStyle()
    {
      return new SelectionInactiveStyle();
    }

    protected virtual IItemStyle CreateSelectionDragStyle()
    {
      return new SelectionDragStyle();
    }
    #endregion

    #region event handlers
    protected virtual void OnActiveStyleChanged()
    {
    }

    protected virtual void OnInactiveStyleChanged()
    {
    }

    protected virtual void OnDragStyleChanged()
    {
    }
    #endregion

    #region IItemStyle Members
    /// <summary>
    /// Copies settings into the existing children rather than sharing the source's child objects.
    /// BeginUpdate batches the three changes.
    /// </summary>
    public virtual void Assign(ISelectionStyle source)
    {
      BeginUpdate();
      try
      {
        activeStyle.Assign(source.ActiveStyle);
        inactiveStyle.Assign(source.InactiveStyle);
        dragStyle.Assign(source.DragStyle);
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// The clone is always a plain SelectionStyle with the default child types, whatever the
    /// runtime type of this, and only the settings are copied.
    /// </summary>
    public virtual ISelectionStyle Clone()
    {
      ISelectionStyle cloned = new SelectionStyle();
      cloned.Assign(this);
      return cloned;
    }

    /// <summary>
    /// Resets all three children inside one update batch.
    /// </summary>
    public virtual void Reset()
    {
      BeginUpdate();
      try
      {
        ResetActiveStyle();
        ResetInactiveStyle();
        ResetDragStyle();
      }
      finally
      {
        EndUpdate();
      }
    }

    public virtual void ResetActiveStyle()
    {
      activeStyle.Reset();
    }

    public virtual void ResetInactiveStyle()
    {
      inactiveStyle.Reset();
    }

    public virtual void ResetDragStyle()
    {
      dragStyle.Reset();
    }

    public virtual IItemStyle ActiveStyle
    {
      get
      {
        return activeStyle;
      }
      set
      {
        // The notifier moves from the old child to the new one, so only the current child's
        // changes are forwarded; the hook then reports the swap.
        if (activeStyle != value)
        {
          activeStyle.RemoveNotifier(this);
          activeStyle = value;
          activeStyle.AddNotifier(this);
          OnActiveStyleChanged();
        }
      }
    }

    public virtual IItemStyle InactiveStyle
    {
      get
      {
        return inactiveStyle;
      }
      set
      {
        if (inactiveStyle != value)
        {
          inactiveStyle.RemoveNotifier(this);
          inactiveStyle = value;
          inactiveStyle.AddNotifier(this);
          OnInactiveStyleChanged();
        }
      }
    }

    public virtual IItemStyle DragStyle
    {
      get
      {
        return dragStyle;
      }
      set
      {
        if (dragStyle != value)
        {
          dragStyle.RemoveNotifier(this);
          dragStyle = value;
          dragStyle.AddNotifier(this);
          OnDragStyleChanged();
        }
      }
    }
    #endregion

    #region INotifier Members
    /// <summary>
    /// Runs the matching child hook, then forwards every notification, including those from senders
    /// that are not current children.
    /// </summary>
    public virtual void Notification(object sender, EventArgs e)
    {
        if (sender == activeStyle)
            OnActiveStyleChanged();
        else
            if (sender == inactiveStyle)
                OnInactiveStyleChanged();
            else
                if (sender == dragStyle)
                    OnDragStyleChanged();        

      NotifyEvent(sender, e);
    } 
    #endregion

    #region dispose
    /// <summary>
    /// Null checks make a second call a no-op. The finalizer path passes false and leaves the
    /// children alone.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (activeStyle != null)
        {
          activeStyle.RemoveNotifier(this);
          activeStyle.Dispose();
          activeStyle = null;
        }
        if (inactiveStyle != null)
        {
          inactiveStyle.RemoveNotifier(this);
          inactiveStyle.Dispose();
          inactiveStyle = null;
        }
        if (dragStyle != null)
        {
          dragStyle.RemoveNotifier(this);
          dragStyle.Dispose();
          dragStyle = null;
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    } 
    #endregion
  }

  /// <summary>
  /// Overrides only the active and inactive factories, so the drag style is the base
  /// SelectionDragStyle.
  /// </summary>
  public class MonthSelectionStyle : SelectionStyle
  {
    protected override IItemStyle CreateSelectionActiveStyle()
    {
      return new MonthSelectionActiveStyle();
    }

    protected override IItemStyle CreateSelectionInactiveStyle()
    {
      return new MonthSelectionInactiveStyle();
    }
  }
}
