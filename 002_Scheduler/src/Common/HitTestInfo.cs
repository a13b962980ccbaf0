using System.Drawing;

namespace VelneNo.Scheduler.Common
{
  /// <summary>
  /// Provides efficient default implementation of the <see cref="IHitTestInfo"/> interface.
  /// </summary>
  public class HitTestInfo : IHitTestInfo
  {
	#region private fields
	private HitTest hitTest;
	private Rectangle rectangle;
	#endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="HitTestInfo"/> class.
    /// </summary>
	public HitTestInfo()
	{
	}

	#region IHitTestInfo Members
    /// <summary>
    /// Resets the class instance to its default state.
    /// </summary>
	public virtual void Init()
	{
	  // A new instance does not call Init, so its fields start at their type defaults; call Init
	  // to get NoWhere and an empty rectangle explicitly.
	  hitTest = VelneNo.Scheduler.Common.HitTest.NoWhere;
	  rectangle = Rectangle.Empty;
	}

    /// <summary>
    /// Assigns another <see cref="IHitTestInfo"/> implementor instance properties to self.
    /// </summary>
    /// <param name="source">A <see cref="IHitTestInfo"/> instance to be copied from.</param>
	public virtual void Assign(IHitTestInfo source)
	{
	  // Copies through the virtual properties, so a subclass override of HitTest or Rectangle sees
	  // the incoming values. Only these two values are copied, so a subclass with more state must
	  // also override Assign.
	  this.HitTest = source.HitTest;
	  this.Rectangle = source.Rectangle;
	}

    /// <summary>
    /// Creates an instance of a <see cref="IHitTestInfo"/> implementor class 
    /// and initializes its properties from this class instance
    /// </summary>
    /// <returns>An instance of a <see cref="IHitTestInfo"/> implementor class</returns>
	public virtual IHitTestInfo Clone()
	{
	  // Always builds a plain HitTestInfo, not the runtime type, so subclasses must override Clone
	  // to keep their own type and state.
	  IHitTestInfo cloned = new HitTestInfo();
	  cloned.Assign(this);
      return cloned;
	}

    /// <summary>
    /// Gets or sets a <see cref="HitTest"/> enumeration value.
    /// </summary>
	public virtual HitTest HitTest
	{
	  get
	  {
		return hitTest;
	  }

	  set
	  {
		hitTest = value;
	  }
	}

    /// <summary>
    /// Gets or sets a <see cref="Rectangle"/> object.
    /// </summary>
	public virtual Rectangle Rectangle
	{
	  get
	  {
		return rectangle;
	  }
		
	  set
	  {
        rectangle = value;
	  }
	}
	#endregion
  }
}
