using System;
using System.Collections.Generic;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server {
  /// <summary>
  /// Holds the series (RecurrenceType.Recurrence) and their exceptions (changed and deleted occurrences)
  /// of the server and expands a series into its occurrences. An occurrence is a copy of the series item
  /// whose Recurrence.Instance is its number in the series; an exception keeps that number.
  /// </summary>
  public class EventRecurrentItems: EventItemList, IEventRecurrentItems {
    /// <summary>
    /// Per series item, maps an instance number to its occurrence object, so repeated expansion
    /// returns the same objects. Entries are not removed here.
    /// </summary>
    private Dictionary<IEventItem, Dictionary<int, IEventItem>> occurrences;
    public EventRecurrentItems() : base() {
      occurrences = new Dictionary<IEventItem, Dictionary<int, IEventItem>>();
    }

    #region Occurrences
    /// <summary>
    /// Picks the date within one month. For example, with Instance 2 and Tuesday in March 2022, the
    /// 1st is a Tuesday, so the result is 8 March.
    /// </summary>
    protected virtual DateTime GetDayOfMonth(int year, int month, IEventItem item) {
      IEventRecurrence recurrence = item.Recurrence;
      int days = DateTime.DaysInMonth(year, month);
      // The day is clamped to the month length. For example, DayOfMonth 31 in February 2023 gives
      // 28 February.
      if (recurrence.Instance == 0)
        return new DateTime(year, month, Math.Min(recurrence.DayOfMonth == 0 ? item.Start.Day : recurrence.DayOfMonth, days));
      WeekDay weekDays = recurrence.DaysOfWeek == WeekDay.None ? DateTimeUtils.GetWeekDay(item.Start.DayOfWeek) : recurrence.DaysOfWeek;
      // Every weekday occurs at least four times a month, so instances 1 to 4 always end the loop.
      // Above 4, the scan runs back from the last day.
      bool last = recurrence.Instance > 4;
      DateTime date = new DateTime(year, month, last ? days : 1);
      int instance = 0;
      while (true) {
        if (((weekDays & DateTimeUtils.GetWeekDay(date.DayOfWeek)) != 0) && (last || (++instance == recurrence.Instance)))
          return date;
        date = date.AddDays(last ? -1 : 1);
      }
    }
    /// <summary>
    /// Returns the start of every occurrence of the series item in order, up to Count or MaxDate.
    /// </summary>
    protected virtual IEnumerable<DateTime> GetDates(IEventItem item) {
      IEventRecurrence recurrence = item.Recurrence;
      // An interval of 0 or below counts as 1.
      int interval = Math.Max(recurrence.Interval, 1);
      int count = 0;
      DateTime first = item.Start.Date;
      DateTime period = first;
      WeekDay weekDays = recurrence.DaysOfWeek;
      switch (recurrence.Range) {
        case RecurrenceRange.Day:
          // With a weekday filter in Day range, every day is tested and Interval is ignored.
          if (weekDays != WeekDay.None) interval = 1;
          break;
        case RecurrenceRange.Week:
          // An empty weekday set is replaced by the start's weekday, so each week yields at least
          // one date.
          if (weekDays == WeekDay.None) weekDays = DateTimeUtils.GetWeekDay(first.DayOfWeek);
          // The period begins at the start of the week holding first. Days before first are
          // skipped below.
          period = DateTimeUtils.GetWeekStart(first, WeekDay.None);
          break;
        case RecurrenceRange.Month:
          period = first.AddDays(1 - first.Day);
          break;
        case RecurrenceRange.Year:
          // MonthOfYear 0 means the month of the item start.
          period = new DateTime(first.Year, recurrence.MonthOfYear == 0 ? first.Month : recurrence.MonthOfYear, 1);
          break;
      }
      List<DateTime> dates = new List<DateTime>();
      // Stops before the last year, so AddDays and AddMonths cannot pass DateTime.MaxValue. With
      // no Count or MaxDate limit, the sequence is long but finite.
      while (period.Year < DateTime.MaxValue.Year) {
        dates.Clear();
        switch (recurrence.Range) {
          case RecurrenceRange.Day:
            if ((weekDays == WeekDay.None) || ((weekDays & DateTimeUtils.GetWeekDay(period.DayOfWeek)) != 0)) dates.Add(period);
            period = period.AddDays(interval);
            break;
          case RecurrenceRange.Week:
            for (int i = 0; i < Consts.DaysInWeek; i++)
              if ((weekDays & DateTimeUtils.GetWeekDay(period.AddDays(i).DayOfWeek)) != 0) dates.Add(period.AddDays(i));
            period = period.AddDays(Consts.DaysInWeek * interval);
            break;
          default:
            dates.Add(GetDayOfMonth(period.Year, period.Month, item));
            period = period.AddMonths(recurrence.Range == RecurrenceRange.Year ? Consts.MonthsInYear * interval : interval);
            break;
        }
        foreach (DateTime date in dates) {
          // Dates before the start are neither yielded nor counted, so occurrence 1 is the first
          // one on or after Start.
          if (date < first) continue;
          // The count is checked before the increment, so Count 3 yields exactly three dates.
          if ((date > recurrence.MaxDate.Date) || (count >= recurrence.Count)) yield break;
          count++;
          yield return date.Add(item.Start.TimeOfDay);
        }
      }
    }
    /// <summary>
    /// Returns the numbers of the occurrences of the series item replaced by an exception.
    /// </summary>
    protected virtual List<int> GetExceptions(IEventItem item) {
      List<int> result = new List<int>();
      foreach (IEventItem current in this)
        if ((current.Recurrence.Id == item.Recurrence.Id) && (current.Recurrence.RecurrenceType != RecurrenceType.Recurrence))
          result.Add(current.Recurrence.Instance);
      return result;
    }
    /// <summary>
    /// Returns the occurrence number <i>instance</i> of the series item, the same object on every call.
    /// </summary>
    protected virtual IEventItem GetOccurrence(IEventItem item, int instance, DateTime start) {
      Dictionary<int, IEventItem> list;
      if (!occurrences.TryGetValue(item, out list)) {
        list = new Dictionary<int, IEventItem>();
        occurrences.Add(item, list);
      }
      IEventItem occurrence;
      // A cached object is reused only while it is still an ordinary occurrence. One that became
      // an exception is replaced in the cache, so it is not overwritten.
      if (!list.TryGetValue(instance, out occurrence) || (occurrence.Recurrence.RecurrenceType != RecurrenceType.Recurrence)) {
        occurrence = item.Clone();
        list[instance] = occurrence;
      } else {
        // Without a server, Assign and the Start and Finish setters neither move the object within
        // the server's list nor notify the server.
        occurrence.Server = null;
        occurrence.Assign(item);
      }
      occurrence.Recurrence.Instance = instance;
      occurrence.Start = start;
      occurrence.Finish = start.Add(item.Duration);
      occurrence.Server = item.Server;
      return occurrence;
    }
    #endregion

    #region IEventRecurrentItems Members
    public override int AddItem(IEventItem item) {
      // An item already listed keeps its index and Id.
      if (IndexOf(item) >= 0) return IndexOf(item);
      IEventItem recurrentItem = GetRecurrentItem(item);
      // A series whose Id is already held by another series gets a fresh Id, so the two series and
      // their exceptions stay apart.
      if ((item.Recurrence.RecurrenceType == RecurrenceType.Recurrence) && (recurrentItem != null))
        item.Recurrence.Id = RecurrentId;
      return base.AddItem(item);
    }
    public virtual IEventItem GetRecurrentItem(IEventItem item) {
      foreach (IEventItem current in this)
        if ((current.Recurrence.Id == item.Recurrence.Id) && (current.Recurrence.RecurrenceType == RecurrenceType.Recurrence))
          return current;
      return null;
    }
    /// <summary>
    /// Returns the first occurrence strictly after dateTime that is not an exception, or null if
    /// there is none.
    /// </summary>
    public virtual IEventItem NextItem(IEventItem item, DateTime dateTime) {
      List<int> exceptions = GetExceptions(item);
      int instance = 0;
      foreach (DateTime date in GetDates(item)) {
        instance++;
        if ((date > dateTime) && !exceptions.Contains(instance))
          return GetOccurrence(item, instance, date);
      }
      return null;
    }
    /// <summary>
    /// Returns the last occurrence strictly before dateTime that is not an exception, or null if
    /// there is none.
    /// </summary>
    public virtual IEventItem PrevItem(IEventItem item, DateTime dateTime) {
      List<int> exceptions = GetExceptions(item);
      int instance = 0, prevInstance = 0;
      DateTime prevDate = DateTime.MinValue;
      foreach (DateTime date in GetDates(item)) {
        instance++;
        if (date >= dateTime) break;
        if (!exceptions.Contains(instance)) {
          prevInstance = instance;
          prevDate = date;
        }
      }
      return prevInstance > 0 ? GetOccurrence(item, prevInstance, prevDate) : null;
    }
    /// <summary>
    /// Adds the occurrences that overlap the range and returns whether any does. With a null list
    /// it only reports whether one exists. An occurrence already present is not added twice.
    /// </summary>
    public virtual bool GetItems(IEventItem item, DateTime start, DateTime finish, IList<IEventItem> items) {
      List<int> exceptions = GetExceptions(item);
      bool result = false;
      int instance = 0;
      foreach (DateTime date in GetDates(item)) {
        instance++;
        // Occurrences come in ascending order, so the first date at or past finish ends the
        // search.
        if (date.Date >= finish) break;
        if ((DateTimeUtils.Ceil(date.Add(item.Duration)) > start) && !exceptions.Contains(instance)) {
          if (items == null) return true;
          IEventItem occurrence = GetOccurrence(item, instance, date);
          if (items.IndexOf(occurrence) < 0) items.Add(occurrence);
          result = true;
        }
      }
      return result;
    }
    /// <summary>
    /// Collects every item sharing the Id: the series item and all its exceptions.
    /// </summary>
    public virtual bool GetItems(IEventItem item, IList<IEventItem> items) {
      bool result = false;
      foreach (IEventItem current in this)
        if (current.Recurrence.Id == item.Recurrence.Id) {
          items.Add(current);
          result = true;
        }
      return result;
    }
    /// <summary>
    /// An occurrence or exception may move within the gap between its neighbour occurrences, a series item anywhere.
    /// </summary>
    public virtual bool CanChange(IEventItem item, DateTime start, DateTime finish) {
      IEventItem recurrentItem = GetRecurrentItem(item);
      if ((recurrentItem == null) || (recurrentItem == item)) return true;
      int instance = 0;
      foreach (DateTime date in GetDates(recurrentItem)) {
        instance++;
        // The previous occurrence must end no later than the new start. The next one must begin at
        // or after the new finish. The last occurrence has no next neighbour, so it is limited
        // only by the previous one.
        if ((instance == item.Recurrence.Instance - 1) && (date.Add(recurrentItem.Duration) > start)) return false;
        if (instance == item.Recurrence.Instance + 1) return date >= finish;
      }
      return true;
    }
    public virtual int RecurrentId {
      get {
        // Returns one more than the highest Id in use, so an empty list gives 1.
        int id = 0;
        foreach (IEventItem item in this)
          id = Math.Max(id, item.Recurrence.Id);
        return id + 1;
      }
    }
    #endregion
  }
}
