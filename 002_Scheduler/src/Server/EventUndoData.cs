namespace VelneNo.Scheduler.Server
{
  /// <summary>
  /// Provides efficient default implementation of the <see cref="IEventUndoData"/> interface.
  /// </summary>
  public class EventUndoData : IEventUndoData
  {
    #region private fields
    private UndoOperation operation;
    private int updateCount;
    private bool undoState;
    private object data;
    private IEventItem item;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="EventUndoData"/> class.
    /// </summary>
    /// <param name="operation">A member of the <see cref="UndoOperation"/> enumeration.</param>
    /// <param name="item">A <see cref="IEventItem"/> instance the operation has been performed on.</param>
    /// <param name="data">An object instance associated with the operation.</param>
    public EventUndoData(UndoOperation operation, IEventItem item, object data)
    {
      // The constructor writes the fields directly, so overridden property setters in a subclass
      // do not run for these initial values.
      this.operation = operation;
      // Item and data are kept as passed in, so either may be null.
      this.item = item;
      // UpdateCount and UndoState are not taken here; they stay 0 and false until a caller sets
      // them.
      this.data = data;
    }

    #region IEventUndoData Members
    /// <summary>
    /// Gets or sets the operation associated with this undo data.
    /// </summary>
    public virtual UndoOperation Operation
    {
      get
      {
        return operation;
      }

      // Setters store the value as given, with no check against Item or Data.
      set
      {
        operation = value;
      }
    }

    /// <summary>
    /// Gets or sets the update count when the operation took place.
    /// </summary>
    public virtual int UpdateCount
    {
      get
      {
        return updateCount;
      }

      set
      {
        updateCount = value;
      }
    }

    /// <summary>
    /// Gets or sets the undo state when the operation took place.
    /// </summary>
    public virtual bool UndoState
    {
      get
      {
        return undoState;
      }

      set
      {
        undoState = value;
      }
    }

    /// <summary>
    /// Gets or sets an <see cref="IEventItem"/> the operation was performed with.
    /// </summary>
    public virtual IEventItem Item
    {
      get
      {
        return item;
      }

      set
      {
        item = value;
      }
    }

    /// <summary>
    /// Gets or sets an object instance associated with the operation.
    /// </summary>
    public virtual object Data
    {
      get
      {
        return data;
      }

      set
      {
        data = value;
      }
    }
    #endregion
  }
}
