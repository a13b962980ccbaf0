/*
 * Painting contract for a view: PaintView draws into a rectangle through a painter, and a
 * CustomDraw event lets outside code join drawing.
 */
using System;
using System.Drawing;

namespace VelneNo.Scheduler.Common
{
	public interface IViewPaint
	{
		void PaintView(IViewPainter painter, Rectangle rect);
		/// <summary>
		/// Called with a draw stage of Before or After and the hit test info of the item being
		/// drawn; its bool result goes back to the caller.
		/// </summary>
		bool OnCustomDraw(IViewPainter painter, DrawStage stage, IHitTestInfo hitTestInfo);
		event EventHandler<CustomDrawEventArgs> CustomDraw;
	}
}
