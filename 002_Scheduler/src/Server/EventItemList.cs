/*
 * A list of event items kept in ItemComparer order, so that lookups can use a binary search. The
 * order is by start ascending, and among items with the same start, longer ones come first.
 * AddItem inserts at the position FindLast finds. RemoveItem uses the same search and falls back
 * to a linear removal. Sort restores the order after items were added through the plain List
 * methods.
 */
using System;
using System.Collections.Generic;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Server {
  public class EventItemList: List<IEventItem>, IEventItemList {
    private IComparer<IEventItem> itemComparer;
    public EventItemList(): base() {
      itemComparer = new ItemComparer();
    }
    /// <summary>
    /// Binary search that keeps moving right on a match, so index ends on the last equal item; with
    /// no match it ends on the insertion point. For starts [1,3,3,5] and a key equal to the start-3
    /// items, index is 2 and the result is true; for a key starting at 4, index is 3 and the result
    /// is false.
    /// </summary>
    protected bool FindLast(IEventItem item, ref int index, IComparer<IEventItem> comparer) {
      int l, h, i;
      int r = 0;
      bool f = false;
      l = 0;
      h = Count - 1;
      i = l;
      int compareResult;
      while (l <= h) {
        i = (l + h) >> 1;
        compareResult = comparer.Compare(this[i], item);
        if (compareResult > 0) h = i - 1;
        else {
          l = i + 1;
          if (compareResult == 0) { r = i; f = true; }
        }
      }
      index = f ? r : l;
      return f;
    }
    /// <summary>
    /// The same search keyed only on Start, which holds because the list is ordered by Start first.
    /// </summary>
    protected bool FindLast(DateTime date, ref int index, IComparer<DateTime> comparer) {
      int l, h, i;
      int r = 0;
      bool f = false;
      l = 0;
      h = Count - 1;
      i = l;
      int compareResult;
      while (l <= h) {
        i = (l + h) >> 1;
        compareResult = comparer.Compare(this[i].Start, date);
        if (compareResult > 0) h = i - 1;
        else {
          l = i + 1;
          if (compareResult == 0) { r = i; f = true; }
        }
      }
      index = f ? r : l;
      return f;
    }
    #region IEventItemList Members
    public virtual int AddItem(IEventItem item) {
      int index = 0;
      FindLast(item, ref index, itemComparer);
      // On a match the new item goes just before the last equal item; otherwise it goes at the
      // insertion point, so the order holds either way.
      this.Insert(index, item);
      return index;
    }
    public virtual void RemoveItem(IEventItem item) {
      int index = 0;
      if (FindLast(item, ref index, itemComparer)) {
        // The search can land on a different item that compares equal, one with the same start and
        // finish. The reference check guards RemoveAt, and Remove scans the list otherwise.
        if (this[index] == item) RemoveAt(index);
        else Remove(item);
      }
      else Remove(item);
    }
    public virtual bool ItemExists(IEventItem item) { return IndexOf(item) >= 0; }
    public virtual bool FindItem(IEventItem item, ref int index) { return FindLast(item, ref index, itemComparer); }
    #endregion
    public virtual void Sort() { base.Sort(itemComparer); }
    #region ItemComparer
    internal class ItemComparer : IComparer<IEventItem> {
      #region IComparer<IEventItem> Members
      /// <summary>
      /// Reference-equal items compare 0 first. At equal start the later finish sorts first, and
      /// equal start and finish also give 0.
      /// </summary>
      public virtual int Compare(IEventItem x, IEventItem y) {
        if (x == y) return 0;
        else
          if (x.Start > y.Start) return 1;
          else
            if (x.Start < y.Start) return -1;
            else
              if (x.Finish > y.Finish) return -1;
              else
                if (x.Finish < y.Finish) return 1;
                else return 0;
      }
      #endregion
    }
    #endregion
    #region DateComparer
    internal class DateComparer : IComparer<DateTime> {
      #region IComparer<DateTime> Members
      public int Compare(DateTime x, DateTime y) {
        if (x > y) return 1;
        else
          if (x < y) return -1;
          else return 0;
      }
      #endregion
    }
    #endregion
  }
}
