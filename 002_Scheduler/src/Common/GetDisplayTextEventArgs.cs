/*
 * Event data carrying hit-test information and a proposed display text. Text is settable, so a
 * handler can replace the text it was given.
 */
using System;

namespace VelneNo.Scheduler.Common
{
	public class GetDisplayTextEventArgs : EventArgs
	{
		private IHitTestInfo hitTestInfo;
		private string text;

		public GetDisplayTextEventArgs(IHitTestInfo info, string text) : base()
		{
			this.hitTestInfo = info;
			this.text = text;
		}

		public IHitTestInfo HitTestInfo
		{
			get
			{
				return this.hitTestInfo;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				this.text = value;
			}
		}
	}
}
