/*
 * Declares a font style that exposes the Font and, separately, its FontStyle and FontSize, each
 * with its own Reset method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IFontItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
  	void ResetFont();
  	void ResetFontSize();
  	void ResetFontStyle();

    Font Font
    {
			get;
			set;
    }
    FontStyle FontStyle
    {
			get;
			set;
    }
    Single FontSize
    {
			get;
			set;
    }
  }
}
