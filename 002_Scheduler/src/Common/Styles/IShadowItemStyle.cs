/*
 * Declares a shadow style with a Color and an integer Transparency, each of which can be reset to
 * its default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IShadowItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
    void ResetTransparency();
    void ResetColor();

    Color Color
    {
      get;
      set;
    }
    int Transparency
    {
      get;
      set;
    }
  }
}
