/*
 * Declares the base contract of every sub-style: Assign and Clone, Reset, an Active switch, and
 * Draw, which receives a Graphics, data and a DrawStage.
 */
using System;
using System.Drawing;

namespace VelneNo.Scheduler.Common.Styles
{
  public interface IStyle :
    INotify, IUpdate, IDisposable
	{
    void Assign(IStyle source);
    IStyle Clone();

    void ResetActive();
    void Reset();

    bool Draw(Graphics graphics, object data, DrawStage stage);

    bool Active
    {
			get;
			set;
    }
	}
}
