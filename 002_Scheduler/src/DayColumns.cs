/*
 * Keeps a date-ordered list of day columns and finds a column by date with a binary search. It
 * also maps an event's span onto the first and last columns it covers, with GetDateRange
 * correcting FindIndexOfDate's nearest-miss index. A nesting update counter gates NotifyEvent to
 * the registered notifiers: Update notifies only while the counter is zero, and EndUpdate calls
 * Update when the outermost block closes.
 */
using System;
using System.Collections.Generic;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
	public class DayColumns : List<IDayColumn>, IDayColumns
	{	
		/// <summary>
		/// Binary search that needs the columns sorted by ascending date. On a hit, index is the
		/// matching column. On a miss, index is the last midpoint probed, which can sit on either
		/// side of the date: with columns on days 1, 3 and 5, day 4 ends at index 2 (day 5) and day
		/// 2 ends at index 0 (day 1). On an empty list, index is 0 and the result is false.
		/// </summary>
		public virtual bool FindIndexOfDate(DateTime dateTime, ref int index)
		{
			bool result = false;
			int L = 0;
			index = this.Count;
			int H = index - 1;
			DateTime date = dateTime.Date;
			while (L <= H)
			{
				// get candidate in the middle
				index = (L + H) >> 1;
				// The column's DateTime is compared as stored, so a column that holds a time of
				// day never matches.
				DateTime cmp = this[index].DateTime;
				if (cmp == date)
				{
					result = true;
					break;
				}
				else if (cmp > date)
					H = index - 1;
				else
					L = index + 1;
			}
			return result;
		}

        /// <summary>
        /// Sets start and finish to the first and last column dates covered by item and returns
        /// true. It returns false when the list is empty, item is null, Finish is MinValue, or the
        /// item lies wholly outside the columns. The last covered day is Ceil of Finish minus one
        /// day, and that value, not Finish itself, is checked against the first column.
        /// </summary>
        public bool GetDateRange(Server.IEventItem item, ref DateTime start, ref DateTime finish)
        {
            bool result = false;
            if( Count > 0 && item != null &&
                item.Finish != DateTime.MinValue &&
                DateTimeUtils.Ceil(item.Finish.AddDays(-1)) >= this[0].DateTime.Date &&
                item.Start.Date <= this[Count - 1].DateTime.Date )
            {
                // Start
                int startIndex = 0;
                // A miss may land on the column just before the start day, so stepping one column
                // forward gives the first column on or after it. Stepping past the last column
                // returns false with start already overwritten.
                FindIndexOfDate(item.Start, ref startIndex);
                start = this[startIndex].DateTime.Date;
                if( start < item.Start.Date )
                {
                    startIndex++;
                    if( startIndex >= Count )
                        return result;
                    start = this[startIndex].DateTime.Date;
                }
                // Finish
                int finishIndex = 0;
                // Likewise, a miss may land on the column just after the last covered day, so the
                // index steps back one column.
                FindIndexOfDate(DateTimeUtils.Ceil(item.Finish.AddDays(-1)), ref finishIndex);
                finish = this[finishIndex].DateTime.Date;
                if( finish > DateTimeUtils.Ceil(item.Finish.AddDays(-1)) )
                {
                    finishIndex--;
                    if( finishIndex < 0 )
                        return false;
                    finish = this[finishIndex].DateTime.Date;
                }
                return true;
            }
            return result;
        }

        #region IUpdate Members

        private int updateCount = 0;

        /// <summary>
        /// BeginUpdate and EndUpdate must be paired. Nested pairs notify only once, when the
        /// outermost EndUpdate brings the counter back to zero.
        /// </summary>
        public virtual int BeginUpdate()
        {
            updateCount++;
            return updateCount;
        }

        public virtual int EndUpdate()
        {
            updateCount--;
            if( updateCount == 0 )
                Update();
            return updateCount;
        }

        /// <summary>
        /// DisableUpdate raises the same counter, but its partner EnableUpdate lowers it without
        /// calling Update, so changes made in between send no notification.
        /// </summary>
        public virtual int DisableUpdate()
        {
            updateCount++;
            return updateCount;
        }

        public virtual int EnableUpdate()
        {
            updateCount--;
            return updateCount;
        }

        public virtual void Update()
        {
            if( updateCount == 0 )
                NotifyEvent(this, EventArgs.Empty);
        }

        public virtual int UpdateCount
        {
            get
            {
                return updateCount;
            }
        }

        #endregion IUpdate

        #region INotify Members

        private NotifierItems notifiers = new NotifierItems();

        public void AddNotifier(INotifier sender)
        {
            notifiers.Add(sender);
        }

        public virtual void RemoveNotifier(INotifier sender)
        {
            notifiers.Remove(sender);
        }

        /// <summary>
        /// Passes the original sender, unchanged, to each notifier in the list's enumeration order.
        /// </summary>
        public virtual void NotifyEvent(object sender, EventArgs e)
        {
            foreach( INotifier notifier in notifiers )
                notifier.Notification(sender, e);
        }

        #endregion

    }
}
