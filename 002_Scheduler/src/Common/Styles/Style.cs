namespace VelneNo.Scheduler.Common.Styles
{
  using System;
  using System.Drawing;

  /// <summary>
  /// This class represents a style.
  /// </summary>
  public class Style : Notify, IStyle
  {
    #region Variable declarations
    private bool active;
    #endregion

    #region Constructors and destructor
    /// <summary>
    /// Destructor for Style.
    /// </summary>
    ~Style()
    {
      // Runs only if Dispose() was not called, because Dispose() suppresses finalization.
      Dispose(false);
    }
    #endregion

    #region Protected methods
    /// <summary>
    /// Calls the update event.
    /// </summary>
    protected virtual void OnChanged()
    {
      // A change made with UpdateCount at zero switches the style on. Changes made inside an
      // update block leave Active as it was.
      if (UpdateCount == 0) active = true;
      Update();
    }
       /// <summary>
    /// Calls the update event.
    /// </summary>
    protected virtual void OnActiveChanged()
    {
      Update();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Assigns a new style.
    /// </summary>
    public virtual void Assign(IStyle source)
    {
      // Only Active is copied at this level, and source must not be null.
      Active = source.Active;
    }

    /// <summary>
    /// Clones this instance.
    /// </summary>
    public virtual IStyle Clone()
    {
      IStyle style = new Style();
      style.Assign(this);
      return style;
    }

    /// <summary>
    /// Draws the image on the defined graphics.
    /// </summary>
    public virtual bool Draw(Graphics graphics, object data, DrawStage stage)
    {
      // Draws nothing and returns false, so subclasses must override it to paint.
      return false;
    }

    /// <summary>
    /// Resets this instance.
    /// </summary>
    public virtual void ResetActive()
    {
      Active = false;
    }
    public virtual void Reset()
    {
      ResetActive();
    }

    #endregion

    #region Public properties
    /// <summary>
    /// Sets/Gets the value defining whether this instance is active.
    /// </summary>
    public virtual bool Active
    {
      get { return active; }
      set
      {
        if (active != value)
        {
          active = value;
          OnActiveChanged();
        }
      }
    }
    #endregion
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

}
