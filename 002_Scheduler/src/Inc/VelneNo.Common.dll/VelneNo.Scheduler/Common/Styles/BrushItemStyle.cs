using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VelneNo.Scheduler.Common.Styles
{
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
