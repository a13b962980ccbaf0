namespace VelneNo.Scheduler.Common.Styles
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// This class represents the style, which can be applied to the shadow behind the toolbar items.
  /// </summary>
  public class ShadowItemStyle : Style, IShadowItemStyle
  {
    #region Variable declarations
    private int transparency = StylesConsts.DefaultShadowTransparency;
    private Color color = StylesConsts.DefaultShadowColor;
    #endregion

    #region Protected methods
    /// <summary>
    /// This method is called when the shadow color has been changed.
    /// </summary>
    protected virtual void OnColorChanged()
    {
      OnChanged();
    }

    /// <summary>
    /// This method is called when the shadow transparency has been changed.
    /// </summary>
    protected virtual void OnTransparencyChanged()
    {
      OnChanged();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Resets the color.
    /// </summary>
    public virtual void ResetColor()
    {
      Color = StylesConsts.DefaultShadowColor;
    }

    /// <summary>
    /// Resets the transparency.
    /// </summary>
    public virtual void ResetTransparency()
    {
      Transparency = StylesConsts.DefaultShadowTransparency;
    }

    /// <summary>
    /// This method is called by the Visual Studio to get the current state of the Color property.
    /// </summary>
    public virtual bool ShouldSerializeColor()
    {
      // Follows the designer ShouldSerialize/Reset convention: the color is written out only when
      // it differs from the default.
      return Color != StylesConsts.DefaultShadowColor;
    }

    /// <summary>
    /// This method is called by the Visual Studio to get the current state of the Transparency property.
    /// </summary>
    public virtual bool ShouldSerializeTransparency()
    {
      return Transparency != StylesConsts.DefaultShadowTransparency;
    }

    public override void Reset()
    {
      // Begin/End bracket the whole reset so it reaches listeners as one update. The finally makes
      // sure EndUpdate runs even if a setter throws.
      BeginUpdate();

      try
      {
        // base.Reset clears Active first. The setters below then call OnChanged, which sets Active
        // back to true only while UpdateCount is zero.
        base.Reset();

        ResetColor();
        ResetTransparency();
      }
      finally
      {
        EndUpdate();
      }
    }
    #endregion

    #region Public properties
    /// <summary>
    /// Sets/Gets the color of the shadow.
    /// </summary>
    public virtual Color Color
    {
      get { return color; }
      set
      {
        // Assigning the current value raises no change and leaves Active untouched.
        if (color != value)
        {
          color = value;
          OnColorChanged();
        }
      }
    }

    /// <summary>
    /// Sets/Gets the transparency of the shadow.
    /// </summary>
    public virtual int Transparency
    {
      get { return transparency; }
      set
      {
        if (transparency != value)
        {
          // No range check is made here, so any int is stored as given.
          transparency = value;
          OnTransparencyChanged();
        }
      }
    }
    #endregion

    public override void Assign(IStyle source)
    {
      BeginUpdate();

      try
      {
        base.Assign(source);

        // A source that is not an IShadowItemStyle copies only Active. A null source fails in
        // base.Assign.
        IShadowItemStyle style = source as IShadowItemStyle;
        if (style != null)
        {
          Color = style.Color;
          Transparency = style.Transparency;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
    public override IStyle Clone()
    {
      // The new instance starts with the defaults, and Assign then copies this instance's values
      // over them.
      IShadowItemStyle style = new ShadowItemStyle();

      style.Assign(this);

      return style;
    }
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }
  }
}
