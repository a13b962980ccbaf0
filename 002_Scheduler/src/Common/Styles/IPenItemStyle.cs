/*
 * Declares a style that carries a single Pen, with ResetPen to restore its default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IPenItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
    void ResetPen();

    Pen Pen
    {
			get;
			set;
    }
  }
}
