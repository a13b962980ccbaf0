/*
 * Holds one event item as a view places it, with a shown start and finish, a level, a width and
 * selected and temporary flags. Each member is a virtual property over its own field that stores
 * what it is given, with no checks and no change notice, so a view that sets one must repaint by
 * itself.
 */
using System;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler
{
    /// <summary>
    /// Represents an event item as a view lays it out: its shown range, level and width.
    /// </summary>
    public class Appointment : IAppointment
    {
        #region Private fields

        private DateTime start;
        private DateTime finish;
        private IEventItem item;
        private int level;
        private int width;
        private bool selected;
        private bool temporary;

        #endregion
        #region IAppointment properties

        public virtual DateTime Start { get { return start; } set { start = value; } }
        public virtual DateTime Finish { get { return finish; } set { finish = value; } }
        public virtual IEventItem Item { get { return item; } set { item = value; } }
        public virtual int Level { get { return level; } set { level = value; } }
        public virtual int Width { get { return width; } set { width = value; } }
        public virtual bool Selected { get { return selected; } set { selected = value; } }
        public virtual bool Temporary { get { return temporary; } set { temporary = value; } }

        #endregion
    }
}
