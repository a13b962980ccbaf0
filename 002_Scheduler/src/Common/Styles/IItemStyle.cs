/*
 * Declares the composite item style. It bundles border, brush, font, color, shadow, pen and
 * alignment sub-styles with a ControlViewLook. Reset, Assign and Clone act on the whole bundle.
 * Init takes a rectangle, matching IBrushItemStyle.Init, whose BrushItemStyle implementation fits
 * a gradient brush to it.
 */
using System;
using System.Drawing;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IItemStyle :
    INotify, INotifier, IUpdate, IDisposable
  {
    void Assign(IItemStyle source);
		IItemStyle Clone();

    void ResetBorderStyle();
    void ResetBrushStyle();
    void ResetFontStyle();
    void ResetColorStyle();
    void ResetShadowStyle();
    void ResetAlignment();

    void Reset();
		void Init(Rectangle rect);

    IBorderItemStyle BorderStyle
    {
			get; 
			set;
    }
    IBrushItemStyle BrushStyle
    {
      get; 
			set;
    }
    IFontItemStyle FontStyle
    {
      get; 
			set;
    }
    IColorItemStyle ColorStyle
    {
      get; 
			set;
    }
    IShadowItemStyle ShadowStyle
    {
      get; 
			set;
    }
    IPenItemStyle PenStyle
    {
      get; 
			set;
    }
    IAlignmentItemStyle AlignmentStyle
    {
      get; 
			set;
    }
    ControlViewLook Look
    {
      get;
      set;
    }
  }
}
