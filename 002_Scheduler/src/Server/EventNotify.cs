/*
 * Adds item-aware updates to Notify: an EventNotifyEventArgs with the item and reason is sent only
 * while UpdateCount is zero.
 */
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server {
	public class EventNotify : Notify, IEventNotify{
		public virtual void Update(IEventItem item) {
			Update(item, NotifyReason.Unknown);
		}
		public virtual void Update(IEventItem item, NotifyReason reason) {
			if(UpdateCount == 0)
				NotifyEvent(this, new EventNotifyEventArgs(item, reason));
		}
	}
}
