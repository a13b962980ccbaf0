/*
 * Keeps appointments in a list sorted by start date and searches it by binary search. Within one
 * start date, the first Find ranks entries in a fixed order: items lasting a day or more come
 * first, then item start ascending, item finish descending, and finally hash code. The list must
 * already follow this order for the searches to work. The range Find uses it to reach the last
 * entry starting on or before a date and then walks backward. SortLevels gives each appointment a
 * level so that entries on one level never share a date.
 */
using System;
using System.Collections.Generic;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
    /// <summary>
    /// Represents a list of the appointments.
    /// </summary>
    public class Appointments : List<IAppointment>, IAppointments
    {
        #region IAppointments methods

        /// <summary>
        /// Tries to find appointment by specified arguments.
        /// </summary>
        /// <param name="dateTime">A date time argument.</param>
        /// <param name="item">An event item argument.</param>
        /// <param name="index">The index argument.</param>
        /// <returns><c>true</c> if the appointment is found; otherwise, <c>false</c>.</returns>
        public virtual bool Find(DateTime dateTime, IEventItem item, ref int index)
        {
            // These are the binary search bounds. When nothing matches, L ends as the insertion
            // point and is passed back through index.
            int L = 0;
            int H = Count - 1;
            while (L <= H)
            {
                index = (L + H) / 2;
                int compareResult;
                IEventItem currentItem = this[index].Item;
                DateTime currentDate = this[index].Start.Date;
                compareResult = (currentDate == dateTime ? 0 : (currentDate < dateTime ? -1 : 1));
                if (compareResult == 0)
                {
                    // A null item ranks below every entry of that date, so the search moves right
                    // past all of them. Index then ends at the first entry with a later start
                    // date; for example, dates [Mon, Mon, Tue] searched for Mon give 2.
                    if (item == null)
                        compareResult = -1;
                    else
                    {
                        // This gives 1 when only the current item is shorter than a day, so items
                        // of a day or more sort first. It gives -1 in the opposite case.
                        compareResult = ((currentItem.Duration.Days < 1) ? 1 : 0) - ((item.Duration.Days < 1) ? 1 : 0);
                        if (compareResult == 0)
                        {
                            compareResult = currentItem.Start == item.Start ? 0 : (currentItem.Start < item.Start ? -1 : 1);
                            if (compareResult == 0)
                            {
                                // The sign is reversed here: a later finish sorts earlier, so
                                // longer items come first among equal starts.
                                compareResult = currentItem.Finish == item.Finish ? 0 : (currentItem.Finish < item.Finish ? 1 : -1);
                                if (compareResult == 0)
                                {
                                    // Only the same reference ends the search; distinct items are
                                    // ordered by hash code.
                                    compareResult = item == currentItem ? 0 : (currentItem.GetHashCode() < item.GetHashCode() ? -1 : 1);
                                    if (compareResult == 0)
                                        return true;
                                }
                            }
                        }
                    }
                }

                if (compareResult > 0)
                    H = index - 1;
                else
                    L = index + 1;
            }
            index = L;
            return false;
        }

        /// <summary>
        /// Finds an appointment by specified arguments.
        /// </summary>
        /// <param name="fromDate">The source date argument.</param>
        /// <param name="toDate">The target date argument.</param>
        /// <param name="level">The level argument.</param>
        /// <returns><c>index</c> if the appointment is found; otherwise, <c>-1</c>.</returns>
        public virtual int Find(DateTime fromDate, DateTime toDate, int level)
        {
            int index = 0;
            // With a null item, index becomes the first entry whose start date is after toDate.
            // Stepping back one gives the last entry starting on or before toDate, or -1 when
            // there is none.
            Find(toDate, null, ref index);
            index--;
            if (index >= 0)
            {
                switch (level)
                {
                    // Scans backward until starts fall before fromDate and keeps the covering
                    // appointment with the highest level. Level then takes that value, which the
                    // final check uses.
                    case -1:
                        for (int i = index; i >= 0; i--)
                        {
                            IAppointment item = this[i];
                            if (item.Start < fromDate) break;
                            if ((item.Start <= toDate) && (toDate <= item.Finish) && (item.Level > level))
                            {
                                level = item.Level;
                                index = i;
                            }
                        }
                        break;

                    // Keeps the lowest-index appointment covering toDate. Each entry is tested
                    // before the fromDate break, unlike the -1 case.
                    case -2:
                        for (int i = index; i >= 0; i--)
                        {
                            IAppointment item = this[i];
                            if ((item.Start <= toDate) && (toDate <= item.Finish)) index = i;
                            if (level == 0 || item.Start < fromDate) break;
                        }
                        break;

                    // Takes the first scanned entry that has this level and spans toDate's date.
                    // Meeting a level 0 entry that finished before toDate also stops the scan, and
                    // the final check then rejects it.
                    default:
                        for (int i = index; i >= 0; i--)
                        {
                            IAppointment item = this[i];
                            if ((item.Level == level) && (item.Start.Date <= toDate) && (toDate <= item.Finish.Date) ||
                                (item.Level == 0) && (toDate > item.Finish.Date))
                            {
                                index = i;
                                break;
                            }
                        }
                        break;
                }
            }

            // The chosen entry, or the starting one if no branch matched, must span toDate by
            // date. It must also match the level unless level is negative.
            if (index >= 0)
            {
                IAppointment item = this[index];
                if (!((item.Start.Date <= toDate) && (toDate <= item.Finish.Date) && ((level < 0) || (item.Level == level))))
                    index = -1;
            }
            return index;
        }

        /// <summary>
        /// Find an appointment by event item.
        /// </summary>
        /// <param name="item">An event item.</param>
        /// <returns>Returns the index or -1 if appointment is not found.</returns>
        public virtual int IndexOfItem(IEventItem item)
        {
            // Compares by reference and returns the first match.
            for (int index = 0; index < Count; index++)
            {
                IAppointment appointment = this[index];
                if (appointment.Item == item) return index;
            }
            return -1;
        }

        /// <summary>
        /// Arranges the level items.
        /// </summary>
        public virtual void SortLevels()
        {
            if (Count > 0)
            {
                // Holds the last appointment placed on each level; the list index is the level
                // number.
                IList<IAppointment> finishDatePerLevel = new List<IAppointment>();
                foreach (IAppointment item in this)
                {
                    // Entries at int.MaxValue keep their level and take no slot.
                    if (item.Level != int.MaxValue)
                    {
                        int levels = finishDatePerLevel.Count;
                        int level = levels;
                        // Reuses the lowest level whose last item finished on a date before this
                        // start. For example, Mon–Tue goes to level 0, Tue–Wed to level 1, and Wed
                        // back to level 0.
                        for (int n = 0; n < levels; n++)
                        {
                            if (finishDatePerLevel[n].Finish.Date < item.Start.Date)
                            {
                                level = n;
                                break;
                            }
                        }
                        if (level == levels) finishDatePerLevel.Add(null);
                        item.Level = level;
                        finishDatePerLevel[level] = item;
                    }
                }
            }
        }

        #endregion
    }
}
