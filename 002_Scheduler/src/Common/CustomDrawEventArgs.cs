/*
 * Event data for custom drawing: it hands a handler the painter, the drawing stage, the target
 * rectangle and hit-test information, all fixed at construction. Handled is the only writable
 * member, so it is how a handler reports back, and it starts false.
 */
using System;
using System.Drawing;

namespace VelneNo.Scheduler.Common
{
	public class CustomDrawEventArgs : EventArgs
	{
		private IViewPainter painter;
		private DrawStage drawStage;
		private Rectangle rect;
		private IHitTestInfo hitTestInfo;
		private bool handled;

		public CustomDrawEventArgs(IViewPainter painter, DrawStage stage, Rectangle rect, IHitTestInfo info) : base()
		{
			this.painter = painter;
			this.drawStage = stage;
			this.rect = rect;
			this.hitTestInfo = info;
		}

		public IViewPainter Painter
		{
			get
			{
				return this.painter;
			}
		}

		public DrawStage DrawStage
		{
			get
			{
				return this.drawStage;
			}
		}

		public Rectangle Rect
		{
			get
			{
				return this.rect;
			}
		}

		public IHitTestInfo HitTestInfo
		{
			get
			{
				return this.hitTestInfo;
			}
		}

		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}
	}
}
