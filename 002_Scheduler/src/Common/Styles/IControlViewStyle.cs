/*
 * Declares a control view's top-level style: one IItemStyle in ViewStyle, plus Reset, Assign and
 * Clone.
 */
using System;

namespace VelneNo.Scheduler.Common.Styles
{
	public interface IControlViewStyle :
		INotify, IUpdate, INotifier, IDisposable
	{
    void Reset();
		void Assign(IControlViewStyle source);
		IControlViewStyle Clone();

    void ResetViewStyle();
    IItemStyle ViewStyle
    {
      get;
			set;
    }
	}
}
