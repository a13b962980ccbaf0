/*
 * Event data that carries a list of event items given at construction and exposes it read-only.
 */
using System;

namespace VelneNo.Scheduler.Server
{
	public class AlarmEventArgs : EventArgs
	{
		IEventItemList items;

		public AlarmEventArgs(IEventItemList items)
		{
			this.items = items;
		}

		public IEventItemList Items
		{
			get { return items; }
		}
	}
}
