/*
 * Event store that keeps three views of the same items: the sorted flat list it inherits, per-day
 * EventItemList buckets keyed by date, and a separate set of recurring items. AddItem and
 * RemoveItem update all three together, so items must go through them rather than through the List
 * methods. GetItems answers range queries from the day buckets, or by a full scan when the range
 * is open-ended, and then adds occurrences of recurring items. FindPrevItem and FindNextItem
 * combine a binary search over the flat list with a pass over the recurring set.
 */
using System;
using System.Collections.Generic;
using VelneNo.Scheduler.Server.Serialization;
using System.ComponentModel;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server {
  public class EventItems: EventItemList, IEventItems {
    /// <summary>
    /// Buckets keyed by date; an item sits in every bucket its AddItem range covers.
    /// </summary>
    private SortedList<DateTime, EventItemList> days;
    private IEventRecurrentItems recurrentItems;
    private IEventServer server;
    private IComparer<DateTime> dateComparer;
    public EventItems(IEventServer server) : base() {
      this.server = server;
      days = new SortedList<DateTime, EventItemList>();
      recurrentItems = new EventRecurrentItems();
      dateComparer = new DateComparer();
    }

    #region IEventItemList Members
    /// <summary>
    /// Adds the item to one bucket per day from start through finish inclusive, creating missing
    /// buckets. It then adds the item to the recurring set if it has any recurrence type, and
    /// finally to the sorted list, whose index is returned.
    /// </summary>
    protected virtual int AddItem(DateTime start, DateTime finish, IEventItem item) {
      DateTime date = start;
      while (date <= finish) {
        if (!days.ContainsKey(date)) days.Add(date, new EventItemList());
        days[date].AddItem(item);
        date = date.AddDays(1);
      }
      if (item.Recurrence.RecurrenceType != RecurrenceType.None) recurrentItems.AddItem(item);
      return base.AddItem(item);
    }
    /// <summary>
    /// Missing buckets are skipped, and the recurring set is asked to remove the item even when it
    /// was never added there.
    /// </summary>
    protected virtual void RemoveItem(DateTime start, DateTime finish, IEventItem item) {
      DateTime date = start;
      while (date <= finish) {
        if (days.ContainsKey(date)) days[date].RemoveItem(item);
        date = date.AddDays(1);
      }
      recurrentItems.RemoveItem(item);
      base.RemoveItem(item);
    }
    protected virtual IEventItem GetPrevNextItem(DateTime dateTime, bool forward) {
      // fisrt : calc normal (not recurrent) items
      IEventItem res = null;
      int index = 0;
      // index is the last item starting exactly at dateTime, or else the first item starting after
      // it; going backward it is pulled back into range when it lies past the end.
      FindLast(dateTime, ref index, dateComparer);
      if (forward) index = Math.Max(index, 0);
      else index = Math.Min(index, Count - 1);
      IEventItem current;
      // Walks from that index in the search direction until a plain or canceled-occurrence item
      // starts strictly after, or before, dateTime; recurring masters are skipped in this pass.
      while ((index >= 0) && (index < Count)) {
        current = this[index];
        switch (current.Recurrence.RecurrenceType) {
          case RecurrenceType.None:
          case RecurrenceType.CanceledRecurrence:
            if (
                (forward && (current.Start > dateTime)) ||
                (!forward && (current.Start < dateTime))
               )
              res = current;
            break;
        }
        if (res != null) break;
        if (forward) index = index + 1;
        else index = index - 1;
      }
      
      // second : calc next from recurrent items
      foreach (IEventItem item in recurrentItems) {
        if (item.Recurrence.RecurrenceType == RecurrenceType.Recurrence) {
          // Each recurring item offers its own next or previous occurrence, and the one nearest to
          // dateTime replaces res.
          current = forward ? recurrentItems.NextItem(item, dateTime) : recurrentItems.PrevItem(item, dateTime);
          if (current != null) {
            if (
                  (forward && (current.Start > dateTime)) ||
                  (!forward && (current.Start < dateTime))
                ) {
              if (res != null) {
                if ((forward && (current.Start < res.Start)) ||
                     (!forward && (current.Start > res.Start)))
                  res = current;
              }
              else res = current;
            }
          }
        }
      }

      // Null when neither pass finds an item.
      return res;
    }
    public override int AddItem(IEventItem item) {
      // The range ends at Finish's date, or the day after when Finish has a time part: an item
      // from day D 10:00 to day D+1 12:00 is indexed under D, D+1 and D+2.
      return AddItem(item.Start.Date, (item.Finish.TimeOfDay > TimeSpan.Zero) ? item.Finish.Date.AddDays(1) : item.Finish.Date, item);
    }
    public override void RemoveItem(IEventItem item) {
      RemoveItem(item.Start.Date, (item.Finish.TimeOfDay > TimeSpan.Zero) ? item.Finish.Date.AddDays(1) : item.Finish.Date, item);
    }
    public virtual void Clear() {
      days.Clear();
      recurrentItems.Clear();
      base.Clear();
    }

    public virtual bool GetItems(DateTime start, DateTime finish, IEventItemList items, bool includeRecurrent) {
      // A null items list turns the call into an existence test that returns true on the first
      // match.
      if (items != null) items.Clear();
      // An open-ended range scans every item by its start instead of using the buckets.
      if ((start == DateTime.MinValue) || (finish == DateTime.MaxValue)) {
        foreach (IEventItem item in this) {
          if (
               (item.Start.Date >= start) &&
               (DateTimeUtils.Ceil(item.Start) <= finish)
              ) {
            // Plain items are always returned, canceled occurrences only when includeRecurrent is
            // set, and recurring masters never in this pass.
            switch (item.Recurrence.RecurrenceType) {
              case RecurrenceType.None:
                if (items != null) items.Add(item);
                else
                  return true;
                break;
              case RecurrenceType.CanceledRecurrence:
                if (includeRecurrent) {
                  if (items != null) items.Add(item);
                  else
                    return true;
                }
                break;
            }
          }
        }
      } else {
        DateTime date = start;
        EventItemList currentItems;
        IEventItem currentItem;
        int i;
        while (date <= finish.Date) {
          // Buckets are read only for days inside [start, finish), and an item spanning several
          // days is added once because of the IndexOf check.
          if ((date >= start) && (date < finish) && days.ContainsKey(date.Date)) {
            currentItems = days[date.Date];
            for (i = 0; i < currentItems.Count; i++) {
              currentItem = currentItems[i];
              // Keeps items that started on or before this day and whose DateTimeUtils.Ceil finish
              // is after it.
              if (
                   (currentItem.Start.Date <= date) &&
                   (DateTimeUtils.Ceil(currentItem.Finish) > date)
                 ) {
                switch (currentItem.Recurrence.RecurrenceType) {
                  case RecurrenceType.None:
                    if (items != null) {
                      if (items.IndexOf(currentItem) < 0) items.Add(currentItem);
                    } else
                      return true;
                    break;
                  case RecurrenceType.CanceledRecurrence:
                    if (includeRecurrent) {
                      if (items != null) {
                        if (items.IndexOf(currentItem) < 0) items.Add(currentItem);
                      } else
                        return true;
                    }
                    break;
                }
              }
            }
          }
          date = date.AddDays(1);
        }
      }
      // Recurring items starting after finish are skipped; for the rest, the recurring set adds
      // their occurrences within the range.
      if (includeRecurrent) {
        foreach (IEventItem item in recurrentItems) {
          if (item.Recurrence.RecurrenceType == RecurrenceType.Recurrence) {
            if (item.Start.Date <= finish)
              if (recurrentItems.GetItems(item, start, finish, items) && items == null) return true;
          }
        }
      }
      if (items != null) items.Sort();
      // True only when a result list was given and ended up non-empty; the existence path returns
      // true earlier.
      return items != null && items.Count > 0;
    }
    public virtual bool GetItems(DateTime dateTime, IEventItemList items) {
      // A one-day window from midnight to the next midnight, with recurring items included.
      return GetItems(dateTime.Date, dateTime.Date.AddDays(1), items, true);
    }
    public virtual bool ItemExists(DateTime dateTime) { return GetItems(dateTime, null); }
    public virtual IEventItem FindPrevItem(DateTime dateTime) {
      return GetPrevNextItem(dateTime, false);
    }
    public virtual IEventItem FindNextItem(DateTime dateTime) {
      return GetPrevNextItem(dateTime, true);
    }
    public virtual IEventRecurrentItems RecurrentItems {
      get { return recurrentItems; } 
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual ISerializationInfo SerializationInfo {
      // Each read builds a new XmlEventItemsInfo, and setting a value only calls its
      // FixupReferences with the server.
      get { return new XmlEventItemsInfo(server); }
      set { value.FixupReferences(server); }
    }
    #endregion
  }
}
