/*
 * Event data carrying hit-test information and a proposed image index. ImageIndex is settable, so
 * a handler can supply a different index, while the hit-test information stays fixed.
 */
using System;

namespace VelneNo.Scheduler.Common
{
	public class GetImageIndexEventArgs : EventArgs
	{
		private IHitTestInfo hitTestInfo;
		private int imageIndex;

		public GetImageIndexEventArgs(IHitTestInfo info, int imageIndex) : base()
		{
			this.hitTestInfo = info;
			this.imageIndex = imageIndex;
		}

		public IHitTestInfo HitTestInfo
		{
			get
			{
				return this.hitTestInfo;
			}
		}

		public int ImageIndex
		{
			get
			{
				return this.imageIndex;
			}
			set
			{
				this.imageIndex = value;
			}
		}
	}
}
