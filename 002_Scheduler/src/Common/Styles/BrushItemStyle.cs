/*
 * Defines a fill style: a brush that is either supplied or built lazily as a solid brush of
 * BackColor, plus a gradient mode and optional painted effects. Setting BackColor clears the brush
 * field, so the next read of Brush rebuilds a solid brush in the new color. Init refits a gradient
 * brush to the rectangle about to be filled. Draw paints the Highligth and Gloss effects over that
 * rectangle in the After stage. Assign and Reset batch their setter calls between BeginUpdate and
 * EndUpdate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VelneNo.Scheduler.Common.Styles
{
  /// <summary>
  /// Flags, so both effects can be on at once; Draw then paints Highligth first and Gloss over it.
  /// </summary>
  [Flags]
  public enum BrushEffect
  {
    None = 0x0,
		Gloss = 0x01,
		Highligth = 0x02
	}

  public interface IBrushItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
    void ResetBrush();
    void ResetBackColor();
    void ResetGradientMode();
    void ResetEffect();
    
    void Init(Rectangle rect);

    Brush Brush
    {
      get;
      set;
    }
    Color BackColor
    {
      get;
      set;
    }
    BrushEffect Effect
    {
			get;
			set;
    }
    LinearGradientMode GradientMode
    {
			get;
			set;
    }
  }
}

namespace VelneNo.Scheduler.Common.Styles
{
  /// <summary>
  /// Implements the brush item style: a solid back color or a gradient brush, with effects.
  /// </summary>
  public class BrushItemStyle : Style, IBrushItemStyle
  {
    /// <summary>
    /// Null until it is set or first read; the Brush getter fills it on demand.
    /// </summary>
    private Brush brush;
    private Color backColor = StylesConsts.DefaultBackColor;
    private BrushEffect effect = BrushEffect.None;
    private LinearGradientMode gradientMode = LinearGradientMode.Vertical;

    protected virtual void OnBrushChanged()
    {
      OnChanged();
    }

    public override void Assign(IStyle source)
    {
      BeginUpdate();
      try
      {
        base.Assign(source);
        IBrushItemStyle src = source as IBrushItemStyle;
        if (src != null)
        {
          // BackColor is copied before Brush because the BackColor setter clears the brush field.
          // In this order the source's brush survives. Because Brush is a reference type, both
          // styles then hold the same Brush object.
          BackColor = src.BackColor;
          Brush = src.Brush;
          Effect = src.Effect;
          GradientMode = src.GradientMode;
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    public override IStyle Clone()
    {
      IBrushItemStyle res = new BrushItemStyle();
      res.Assign(this);
      return res;
    }

    /// <summary>
    /// Fits a gradient brush to the rectangle that is painted.
    /// </summary>
    public virtual void Init(Rectangle rect)
    {
      // Works only when the current brush is a LinearGradientBrush and the rectangle has a
      // positive width and height. Any other brush is left unchanged.
      LinearGradientBrush gradient = brush as LinearGradientBrush;
      if (gradient != null && rect.Width > 0 && rect.Height > 0)
      {
        // colors[0] and colors[1] are the start and end colors of the old gradient. They are
        // reused for a new gradient spanning rect in the current gradientMode.
        Color[] colors = gradient.LinearColors;
        DisableUpdate();
        try
        {
          // Writes the field rather than the Brush property, so OnBrushChanged is not raised for
          // this refit.
          brush = new LinearGradientBrush(rect, colors[0], colors[1], gradientMode);
        }
        finally
        {
          EnableUpdate();
        }
      }
    }

    /// <summary>
    /// Paints the effects over the filled area.
    /// </summary>
    public override bool Draw(Graphics graphics, object data, DrawStage stage)
    {
      // Returns false without painting in any stage other than After, when no effect is set, or
      // when data is not a Rectangle.
      if (stage != DrawStage.After || effect == BrushEffect.None || !(data is Rectangle))
        return false;
      Rectangle rect = (Rectangle)data;
      // Zero or negative sizes are skipped before any gradient brush is built from the rectangle.
      if (rect.Width <= 0 || rect.Height <= 0)
        return false;
      if ((effect & BrushEffect.Highligth) != 0)
        using (Brush highlight = new LinearGradientBrush(rect, StylesConsts.DefaultHighlightStartColor, StylesConsts.DefaultHighlightEndColor, LinearGradientMode.Vertical))
          graphics.FillRectangle(highlight, rect);
      if ((effect & BrushEffect.Gloss) != 0)
      {
        // The gloss band keeps the full width, and its height is the smaller of the rectangle
        // height and Consts.DefaultGlossSize. A rectangle shorter than that constant is glossed
        // over its whole height.
        Rectangle gloss = new Rectangle(rect.Left, rect.Top, rect.Width, Math.Min(rect.Height, Consts.DefaultGlossSize));
        // Uses the highlight colors in reverse order, so the band's gradient runs opposite to the
        // Highligth fill.
        using (Brush highlight = new LinearGradientBrush(gloss, StylesConsts.DefaultHighlightEndColor, StylesConsts.DefaultHighlightStartColor, LinearGradientMode.Vertical))
          graphics.FillRectangle(highlight, gloss);
      }
      return false;
    }

    public virtual void ResetBrush()
    {
      Brush = null;
    }

    public virtual void ResetBackColor()
    {
      BackColor = StylesConsts.DefaultBackColor;
    }

    public virtual void ResetGradientMode()
    {
      GradientMode = LinearGradientMode.Vertical;
    }

    public virtual void ResetEffect()
    {
      Effect = BrushEffect.None;
    }

    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        ResetBackColor();
        // Runs after ResetBackColor, which has already cleared the field. ResetBrush then sets
        // Brush to null, so the next read builds a solid brush of the default color.
        ResetBrush();
        ResetGradientMode();
        ResetEffect();
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Gets or sets the brush; without one a solid brush of <see cref="BackColor"/> is used.
    /// </summary>
    public virtual Brush Brush
    {
      // Never returns null: with no brush set, it creates and caches a SolidBrush of backColor.
      get
      {
        if (brush == null)
          brush = new SolidBrush(backColor);
        return brush;
      }
      set
      {
        // Compares references, so assigning the same Brush object again raises no change.
        if (brush != value)
        {
          brush = value;
          OnBrushChanged();
        }
      }
    }

    public virtual Color BackColor
    {
      get { return backColor; }
      set
      {
        if (backColor != value)
        {
          backColor = value;
          // Also drops any custom or gradient brush. After a BackColor change, the next read of
          // Brush returns a solid brush in the new color.
          brush = null;
          OnBrushChanged();
        }
      }
    }

    public virtual BrushEffect Effect
    {
      get { return effect; }
      set
      {
        if (effect != value)
        {
          effect = value;
          OnChanged();
        }
      }
    }

    public virtual LinearGradientMode GradientMode
    {
      get { return gradientMode; }
      set
      {
        if (gradientMode != value)
        {
          gradientMode = value;
          OnChanged();
        }
      }
    }
  }
}
