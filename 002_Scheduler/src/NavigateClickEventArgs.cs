/*
 * Passes hit-test information about a navigation click to handlers, which can set Handled,
 * initially false, for the raising code to read back.
 */
using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler {
	public class NavigateClickEventArgs : EventArgs {
		IEventHitTestInfo hitTestInfo;
		bool handled;
		public NavigateClickEventArgs(IEventHitTestInfo info) {
			hitTestInfo = info;
		}
		public IEventHitTestInfo HitTestInfo { get { return hitTestInfo; } }
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}
	}
}
