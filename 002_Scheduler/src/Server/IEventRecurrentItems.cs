/*
 * Declares the list of recurrent items, with a read-only RecurrentId. It can find the recurrent
 * item for an item, return the next or previous item around a date, and fill a list for an item,
 * either within a start and finish or unbounded. CanChange checks a proposed start and finish.
 */
using System;
using System.Collections.Generic;

namespace VelneNo.Scheduler.Server
{
	public interface IEventRecurrentItems :
    IList<IEventItem>
  {
		int AddItem(IEventItem item);
		void RemoveItem(IEventItem item);
		IEventItem GetRecurrentItem(IEventItem item);

		IEventItem NextItem(IEventItem item, DateTime dateTime);
		IEventItem PrevItem(IEventItem item, DateTime dateTime);
		bool GetItems(IEventItem item, DateTime start, DateTime finish, IList<IEventItem> items);
		bool GetItems(IEventItem item, IList<IEventItem> items);
		bool CanChange(IEventItem item, DateTime start, DateTime finish);
		int RecurrentId
		{
			get;
		}
  }
}
