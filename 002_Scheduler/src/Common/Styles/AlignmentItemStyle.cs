/*
 * Defines a style that holds a single ContentAlignment on top of the shared Style base. The
 * Alignment setter calls OnChanged only when the value really differs. Assign and Reset wrap their
 * work in BeginUpdate and EndUpdate, with EndUpdate in finally so it runs even if a step throws.
 * Clone creates a default instance and Assigns this style into it, so the copy goes through the
 * same path as Assign.
 */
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

namespace VelneNo.Scheduler.Common.Styles
{
  /// <summary>
  /// Implements the alignment item style.
  /// </summary>
  public class AlignmentItemStyle : Style, IAlignmentItemStyle
  {
    /// <summary>
    /// Starts at the shared default, the same value ResetAlignment restores.
    /// </summary>
    private ContentAlignment alignment = StylesConsts.DefaultAlignment;

    public override void Assign(IStyle source)
    {
      BeginUpdate();
      try
      {
        base.Assign(source);
        IAlignmentItemStyle src = source as IAlignmentItemStyle;
        // A source of another style kind still goes through base.Assign, but the current alignment
        // is kept.
        if (src != null)
          Alignment = src.Alignment;
      }
      finally
      {
        EndUpdate();
      }
    }

    public override IStyle Clone()
    {
      IAlignmentItemStyle res = new AlignmentItemStyle();
      res.Assign(this);
      return res;
    }

    public virtual void ResetAlignment()
    {
      Alignment = StylesConsts.DefaultAlignment;
    }

    public override void Reset()
    {
      BeginUpdate();
      try
      {
        base.Reset();
        ResetAlignment();
      }
      finally
      {
        EndUpdate();
      }
    }

    public virtual ContentAlignment Alignment
    {
      get { return alignment; }
      set
      {
        if (alignment != value)
        {
          alignment = value;
          OnChanged();
        }
      }
    }
  }
}
