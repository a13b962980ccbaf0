/*
 * Counts open updates and sends a change notice to every registered notifier when Update is called
 * while the count is zero; EndUpdate calls Update as the count reaches zero, while EnableUpdate
 * lowers it without notifying.
 */
using System;

namespace VelneNo.Scheduler.Common
{
    /// <summary>
    /// Implements the update counter and the notifier list.
    /// </summary>
    public class Notify : INotify, IUpdate
    {
        #region IUpdate Members

        private int updateCount = 0;

        public virtual int BeginUpdate()
        {
            updateCount++;
            return updateCount;
        }

        public virtual int EndUpdate()
        {
            updateCount--;
            if (updateCount == 0)
                Update();
            return updateCount;
        }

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

        /// <summary>
        /// A positive count drops the notice rather than queueing it; only the Update that
        /// EndUpdate makes at zero sends it.
        /// </summary>
        public virtual void Update()
        {
            if (updateCount == 0)
                NotifyEvent(this, EventArgs.Empty);
        }

        public virtual int UpdateCount
        {
            get { return updateCount; }
        }

        #endregion IUpdate

        #region INotify Members

        private NotifierItems notifiers = new NotifierItems();

        protected INotifierItems Notifiers
        {
            get { return notifiers; }
        }

        public virtual void AddNotifier(INotifier sender)
        {
            notifiers.Add(sender);
        }

        public virtual void RemoveNotifier(INotifier sender)
        {
            notifiers.Remove(sender);
        }

        public virtual void NotifyEvent(object sender, EventArgs e)
        {
            // Notifiers are called over a copy, so one may add or remove notifiers during the loop
            // without breaking it.
            foreach (INotifier notifier in notifiers.ToArray())
                notifier.Notification(sender, e);
        }

        #endregion
    }
}
