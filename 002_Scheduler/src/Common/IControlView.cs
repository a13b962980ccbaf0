/*
 * Combines the control members with update batching, notification, view painting and a look and
 * style, forming the common base for every view contract here.
 */
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Common
{
	public interface IControlView : IControl, IUpdate, INotifier, IViewPaint
	{
		void ResetBorderStyle();
		/// <summary>
		/// This overload takes a hit test area instead of a rectangle.
		/// </summary>
		void Invalidate(HitTest hitTest);
		ViewBorderStyle BorderStyle
		{
			get;
			set;
		}
		IControlViewStyle Style
		{
			get;
			set;
		}
		ControlViewLook Look
		{
			get;
			set;
		}
		ControlViewState State
		{
			get;
			set;
		}
	}
}
