/*
 * Holds the border settings of a drawn item (sides, width, color, shape and corners) and calls
 * OnChanged for each change. Every setter compares before storing, so assigning the current value
 * raises nothing. A Pen built from the color and width is cached on first read and disposed
 * whenever either of them changes, so the next read builds a new one. Assign and Reset apply their
 * updates inside BeginUpdate/EndUpdate. Draw only switches anti-aliasing on and off around borders
 * that are not rectangles.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Common.Styles
{
  // Styles

  /// <summary>
  /// Defines a item that uses border as a text backgorund.
  /// </summary>
  class BorderItemStyle : Style, IBorderItemStyle
  {
    /// <summary>
    /// Cached pen owned by this style; null means the Pen getter rebuilds it from BorderColor and
    /// BorderWidth.
    /// </summary>
    private Pen pen;

    // IBorderStyle interface

    protected virtual void OnBorderSideChanged()
    {
      OnChanged();
    }

    protected virtual void OnBorderWidthChanged()
    {
      OnChanged();
      // The width is fixed inside a Pen, so the cached pen is disposed and set to null to force a
      // new one on the next read.
      if (pen != null)
        pen.Dispose();
      pen = null;
    }

    protected virtual void OnBorderColorChanged()
    {
      OnChanged();
      // The color is also fixed inside the Pen, so it is discarded for the same reason as a width
      // change.
      if (pen != null)
        pen.Dispose();
      pen = null;
    }

    protected virtual void OnBorderShapeChanged()
    {
      OnChanged();
    }

    protected virtual void OnBorderCornersChanged()
    {
      OnChanged();
    }

    // IBorderItemStyle members

    public override void Assign(IStyle source)
    {
      BeginUpdate();
      try
      {
        base.Assign(source);

        IBorderItemStyle src = source as IBorderItemStyle;
        if (src != null)
        {
          BorderSide = src.BorderSide;
          BorderWidth = src.BorderWidth;
          BorderColor = src.BorderColor;
          BorderShape = src.BorderShape;
          // Corners go straight into the field, bypassing the setter, so a different corner value
          // raises no OnBorderCornersChanged during Assign.
          borderCorners = src.BorderCorners;
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    public override IStyle Clone()
    {
      // Clones through a new default BorderItemStyle followed by Assign, so a subclass that does
      // not override Clone gets a BorderItemStyle, not its own type.
      IBorderItemStyle res = new BorderItemStyle();
      res.Assign(this);
      return res;
    }

    public override bool Draw(System.Drawing.Graphics graphics, object data, DrawStage stage)
    {
      // Rectangles keep the current smoothing mode. Other shapes get HighQuality before the item
      // is drawn and Default after, so curved edges are anti-aliased without that setting carrying
      // over to later drawing.
      if (borderShape != BorderShape.Rectangle)
      {
        if (stage == DrawStage.Before)
          graphics.SmoothingMode = SmoothingMode.HighQuality;
        else
          graphics.SmoothingMode = SmoothingMode.Default;
      }
      // Returns false for every shape and stage.
      return false;
    }

    public virtual void ResetBorderSide()
    {
      BorderSide = StylesConsts.DefaultBorderSide;
    }

    public virtual void ResetBorderWidth()
    {
      BorderWidth = StylesConsts.DefaultBorderWidth;
    }

    public virtual void ResetBorderColor()
    {
      BorderColor = StylesConsts.DefaultBorderColor;
    }

    public virtual void ResetBorderShape()
    {
      BorderShape = StylesConsts.DefaultBorderShape;
    }

    public virtual void ResetBorderCorners()
    {
      // The corner default is the literal All, while the other defaults come from StylesConsts.
      BorderCorners = BorderCorner.All;
    }

    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();

        ResetBorderSide();
        ResetBorderWidth();
        ResetBorderColor();
        ResetBorderShape();
        ResetBorderCorners();
      }
      finally
      {
        EndUpdate();
      }
    }

    public virtual  bool ShouldSerializeBorderSide()
    {
      // Follows the designer ShouldSerialize convention: the property is written only when it
      // differs from its default.
      return borderSide != StylesConsts.DefaultBorderSide;
    }

    public virtual bool ShouldSerializeBorderWidth()
    {
      return borderWidth != StylesConsts.DefaultBorderWidth;
    }

    public virtual bool ShouldSerializeBorderColor()
    {
      return borderColor != StylesConsts.DefaultBorderColor;
    }

    public virtual bool ShouldSerializeBorderShape()
    {
      return borderShape != StylesConsts.DefaultBorderShape;
    }

    public virtual Border3DSide BorderSide
    {
      get { return borderSide; }
      set
      {
        if (borderSide != value)
        {
          borderSide = value;
          OnBorderSideChanged();
        }
      }
    }

    public virtual int BorderWidth
    {
      get { return borderWidth; }
      set
      {
        if (borderWidth != value)
        {
          borderWidth = value;
          OnBorderWidthChanged();
        }
      }
    }

    public virtual Color BorderColor
    {
      get { return borderColor; }
      set
      {
        if (borderColor != value)
        {
          borderColor = value;
          OnBorderColorChanged();
        }
      }
    }

    public virtual BorderShape BorderShape
    {
      get { return borderShape; }
      set
      {
        if (borderShape != value)
        {
          borderShape = value;
          OnBorderShapeChanged();
        }
      }
    }

    public virtual BorderCorner BorderCorners
    {
      get { return borderCorners; }
      set
      {
        if (borderCorners != value)
        {
          borderCorners = value;
          OnBorderCornersChanged();
        }
      }
    }

    public virtual Pen Pen
    {
      get
      {
        // Built on the first read after a color or width change. For example, color Red and width
        // 2 give a red pen 2 units wide, which is reused until one of the two changes.
        if (pen == null)
          pen = new Pen(BorderColor, BorderWidth);
        return pen;
      }
    }

    /// <summary>
    /// These initializers use the same values that the Reset methods set, so a new instance already
    /// matches the reset border state.
    /// </summary>
    private Border3DSide borderSide = StylesConsts.DefaultBorderSide;
    private int borderWidth = StylesConsts.DefaultBorderWidth;
    private Color borderColor = StylesConsts.DefaultBorderColor;
    private BorderShape borderShape = StylesConsts.DefaultBorderShape;
    private BorderCorner borderCorners = BorderCorner.All;
  }
}
