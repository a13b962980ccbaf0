/*
 * Declares the border style: the Border3DSide sides to draw, a width, a color, a BorderShape
 * (rectangle, rounded rectangle or ellipse) and, as BorderCorner flags, the corners it applies to.
 * It also has a read-only Pen, and each setting has its own Reset method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Common.Styles
{
  [Flags]
  public enum BorderCorner
	{
    None = 0x00,
    TopLeft = 0x01,
    TopRight = 0x02,
    BottomLeft = 0x04,
    BottomRight = 0x08,
		/// <summary>
		/// All is the union of the four corner bits: 0x01 | 0x02 | 0x04 | 0x08 = 0x0F.
		/// </summary>
		All = 0x0F
	}

	public enum BorderShape
	{
		Rectangle,
		RoundRect,
		Ellipse
	}

  public interface IBorderItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
    void ResetBorderSide();
  	void ResetBorderWidth();
  	void ResetBorderColor();
  	void ResetBorderShape();
  	void ResetBorderCorners();

    Border3DSide BorderSide
    {
      get;
      set;
    }
    int BorderWidth
		{
			get;
			set;
		}
    Color BorderColor
    {
      get;
			set;
    }
    BorderShape BorderShape
    {
      get;
			set;
    }
    BorderCorner BorderCorners
    {
      get;
			set;
    }
    Pen Pen
    {
      get;
    }
  }
}
