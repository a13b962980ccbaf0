namespace VelneNo.Scheduler.OutlookBar
{
  using System.Collections.Generic;

  /// <summary>
  /// This class implements the collection of the OutlookBar Sections.
  /// </summary>
  public class OutlookBarSections: List<IOutlookBarSection>, IOutlookBarSections
  {
    #region Variable declarations
    private IOutlookBarGroup group;
    #endregion

    #region Constructors and destructor
    /// <summary>
    /// Constructor for OutlookBarSections.
    /// </summary>
    public OutlookBarSections(IOutlookBarGroup group)
    {
      // Stored as given, with no null check.
      this.group = group;
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Changes the index of the existing Section object.
    /// </summary>
    public virtual void Move(int curIndex, int newIndex)
    {
      // newIndex is applied after the removal. For example, moving 0 to 2 in [A,B,C] gives
      // [B,C,A]. Indices out of range throw from List.
      IOutlookBarSection item = this[curIndex];
      RemoveAt(curIndex);
      Insert(newIndex, item);
    }
    #endregion

    #region Public properties
    /// <summary>
    /// Gets the group that owns this sections collection.
    /// </summary>

    public virtual IOutlookBarGroup Group
    {
      get { return group; }
    }
    #endregion
  }
}
