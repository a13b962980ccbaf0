/*
 * Notification arguments that pair a notify reason with one event item. The derived
 * ActionEventArgs adds a flag that starts as true and that a handler can clear.
 */
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server
{
	public class EventNotifyEventArgs : NotifyEventArgs
	{
		IEventItem item;

		public EventNotifyEventArgs(IEventItem item, NotifyReason reason) : base(reason)
		{
			this.item = item;
		}

		public IEventItem Item
		{
			get { return item; }
			set { item = value; }
		}
	}

	public class ActionEventArgs : EventNotifyEventArgs
	{
		bool actionAllowed;

		public ActionEventArgs(IEventItem item, NotifyReason reason) : base(item, reason)
		{
			actionAllowed = true;
		}

		public bool ActionAllowed
		{
			get { return actionAllowed; }
			set { actionAllowed = value; }
		}
	}
}
