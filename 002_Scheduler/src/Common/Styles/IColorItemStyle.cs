/*
 * Declares a style that carries a single Color, with ResetColor to restore its default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IColorItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
    void ResetColor();

    Color Color
    {
      get;
      set;
    }
  }
}
