/*
 * Declares the server's item store: an IEventItemList with its own add, remove and clear. It can
 * find items by item or by date, fill range queries that may include recurrent items, and look up
 * the item before or after a date. GetItems fills a list supplied by the caller and returns a
 * bool, and FindItem reports a position through its ref index.
 */
using System;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
  public interface IEventItems :
    IEventItemList
  {
    int AddItem(IEventItem item);
    void RemoveItem(IEventItem item);
    void Clear();
    bool GetItems(DateTime dateTime, IEventItemList items);
    bool GetItems(DateTime start, DateTime finish, IEventItemList items, bool includeRecurrent);
    bool ItemExists(IEventItem item);
    bool ItemExists(DateTime dateTime);
    bool FindItem(IEventItem item, ref int index);
    IEventItem FindPrevItem(DateTime dateTime);
    IEventItem FindNextItem(DateTime dateTime);
    IEventRecurrentItems RecurrentItems
    {
      get;
    }

    ISerializationInfo SerializationInfo
    {
      get;
      set;
    }
  }

}
