using System;
using System.Drawing;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IAlignmentItemStyle :
    IStyle, INotify, IUpdate, IDisposable
  {
    void ResetAlignment();

    ContentAlignment Alignment
    {
      get;
      set;
    }
  }
}
