/*
 * Groups five item styles for Outlook bar groups, one each for the normal, active, hot, active-hot
 * and selected states, and listens to all of them. The constructor builds each style through an
 * overridable Create method and registers this object on it with AddNotifier. When one of them
 * reports a change, Notification runs the matching On...Changed hook and passes the sender and
 * event on to NotifyEvent. Property setters move that registration from the old style to the new
 * one before calling the hook and Update. Assign, Reset and Clone work on all five at once, and
 * Dispose detaches and disposes whichever styles are held at that moment.
 */
using System;

using System.Drawing.Drawing2D;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    public class OutlookBarGroupsStyle : Notify, IOutlookBarGroupsStyle
    {
        private IItemStyle normalStyle;
        private IItemStyle activeStyle;
        private IItemStyle hotStyle;
        private IItemStyle activeHotStyle;
        private IItemStyle selectedStyle;

        /// <summary>
        /// The Create methods are virtual and are called here, so an override in a subclass runs
        /// before that subclass's constructor body has run.
        /// </summary>
        public OutlookBarGroupsStyle()
        {
            normalStyle = CreateNormalStyle();
            activeStyle = CreateActiveStyle();
            hotStyle = CreateHotStyle();
            activeHotStyle = CreateActiveHotStyle();
            selectedStyle = CreateSelectedStyle();

            // Registers this object on each style so that the style's changes reach Notification.
            normalStyle.AddNotifier(this);
            activeStyle.AddNotifier(this);
            hotStyle.AddNotifier(this);
            activeHotStyle.AddNotifier(this);
            selectedStyle.AddNotifier(this);
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(false) does nothing here, so finalization never
        /// touches the child styles.
        /// </summary>
        ~OutlookBarGroupsStyle()
        {
           Dispose(false);
        }

        #region Protected Methods
        protected virtual IItemStyle CreateNormalStyle()
        {
            return new OutlookBarGroupNormalStyle();
        }

        protected virtual IItemStyle CreateActiveStyle()
        {
            return new OutlookBarGroupActiveStyle();
        }

        protected virtual IItemStyle CreateHotStyle()
        {
            return new OutlookBarGroupHotStyle();
        }

        protected virtual IItemStyle CreateActiveHotStyle()
        {
            return new OutlookBarGroupActiveHotStyle();
        }

        protected virtual IItemStyle CreateSelectedStyle()
        {
            return new OutlookBarGroupSelectedStyle();
        }

        /// <summary>
        /// These hooks are empty and exist for subclasses; both Notification and the property
        /// setters call them.
        /// </summary>
        protected virtual void OnNormalStyleChanged()
        {
        }

        protected virtual void OnActiveStyleChanged()
        {
        }

        protected virtual void OnHotStyleChanged()
        {
        }

        protected virtual void OnActiveHotStyleChanged()
        {
        }


        protected virtual void OnSelectedStyleChanged()
        {
        }
        #endregion Protected Methods

        #region Public Methods
        /// <summary>
        /// Copies state by state into the styles already held rather than replacing them, so
        /// notifier registrations stay as they are. The source must not be null. All five Assign
        /// calls run inside one BeginUpdate/EndUpdate batch.
        /// </summary>
        public virtual void Assign(IOutlookBarGroupsStyle source)
        {
            BeginUpdate();
            try
            {
                normalStyle.Assign(source.NormalStyle);
                activeStyle.Assign(source.ActiveStyle);
                hotStyle.Assign(source.HotStyle);
                activeHotStyle.Assign(source.ActiveHotStyle);
                selectedStyle.Assign(source.SelectedStyle);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Always produces a plain OutlookBarGroupsStyle whose five newly created styles receive
        /// copies through Assign, so no child style object is shared with the original.
        /// </summary>
        public virtual IOutlookBarGroupsStyle Clone()
        {
            IOutlookBarGroupsStyle style = new OutlookBarGroupsStyle();
            style.Assign(this);
            return style;
        }

        /// <summary>
        /// Resets all five child styles within one update batch.
        /// </summary>
        public virtual void Reset()
        {
            BeginUpdate();
            try
            {
                ResetNormalStyle();
                ResetActiveStyle();
                ResetHotStyle();
                ResetActiveHotStyle();
                ResetSelectedStyle();
            }
            finally
            {
                EndUpdate();
            }
        }
        
        public virtual void ResetNormalStyle()
        {
            normalStyle.Reset();
        }

        public virtual void ResetActiveStyle()
        {
            activeStyle.Reset();
        }

        public virtual void ResetHotStyle()
        {
            hotStyle.Reset();
        }

        public virtual void ResetActiveHotStyle()
        {
            activeHotStyle.Reset();
        }

        public virtual void ResetSelectedStyle()
        {
            selectedStyle.Reset();
        }
        #endregion Public Methods

        #region Properties
        public virtual IItemStyle NormalStyle
        {
            get { return normalStyle; }
            set 
            {
                // Reference comparison: assigning the style already held does nothing. The new
                // value must not be null, because AddNotifier is called on it directly. The
                // replaced style is detached but not disposed.
                if (normalStyle != value)
                {
                    normalStyle.RemoveNotifier(this);
                    normalStyle = value;
                    normalStyle.AddNotifier(this);
                    OnNormalStyleChanged();
                    Update();
                }
            }
        }

        public virtual IItemStyle ActiveStyle
        {
            get { return activeStyle; }
            set 
            {
                if (activeStyle != value)
                {
                    activeStyle.RemoveNotifier(this);
                    activeStyle = value;
                    activeStyle.AddNotifier(this);
                    OnActiveStyleChanged();
                    Update();
                }
            }
        }

        public virtual IItemStyle HotStyle
        {
            get { return hotStyle; }
            set 
            {
                if (hotStyle != value)
                {
                    hotStyle.RemoveNotifier(this);
                    hotStyle = value;
                    hotStyle.AddNotifier(this);
                    OnHotStyleChanged();
                    Update();
                }
            }
        }

        public virtual IItemStyle ActiveHotStyle
        {
            get { return activeHotStyle; }
            set
            {
                if (activeHotStyle != value)
                {
                    activeHotStyle.RemoveNotifier(this);
                    activeHotStyle = value;
                    activeHotStyle.AddNotifier(this);
                    OnActiveHotStyleChanged();
                    Update();
                }
            }
        }

        public virtual IItemStyle SelectedStyle
        {
            get { return selectedStyle; }
            set
            {
                if (selectedStyle != value)
                {
                    selectedStyle.RemoveNotifier(this);
                    selectedStyle = value;
                    selectedStyle.AddNotifier(this);
                    OnSelectedStyleChanged();
                    Update();
                }
            }
        }
        #endregion Properties

        #region INotifier Members
        /// <summary>
        /// The sender is compared by reference against the current five styles. A sender that
        /// matches none of them still has its event passed to NotifyEvent, so only the hook call
        /// depends on the match.
        /// </summary>
        public virtual void Notification(Object sender, EventArgs e)
        {
            if (sender == normalStyle)
                OnNormalStyleChanged();
            else if (sender == activeStyle)
                OnActiveStyleChanged();
            else if (sender == hotStyle)
                OnHotStyleChanged();
            else if (sender == activeHotStyle)
                OnActiveHotStyleChanged();
            else if (sender == selectedStyle)
                OnSelectedStyleChanged();

            NotifyEvent(sender, e);
        }
        #endregion INotifier Members

        #region IDisposable
        /// <summary>
        /// With disposing true, each style is detached before it is disposed, and each field is
        /// then set to null, so a second call finds nothing to do.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (normalStyle != null)
                {
                    normalStyle.RemoveNotifier(this);
                    normalStyle.Dispose();
                    normalStyle = null;
                }
                if (activeStyle != null)
                {
                    activeStyle.RemoveNotifier(this);
                    activeStyle.Dispose();
                    activeStyle = null;
                }
                if (hotStyle != null)
                {
                    hotStyle.RemoveNotifier(this);
                    hotStyle.Dispose();
                    hotStyle = null;
                }
                if (activeHotStyle != null)
                {
                    activeHotStyle.RemoveNotifier(this);
                    activeHotStyle.Dispose();
                    activeHotStyle = null;
                }
                if (selectedStyle != null)
                {
                    selectedStyle.RemoveNotifier(this);
                    selectedStyle.Dispose();
                    selectedStyle = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the child styles, so the finalizer is no longer
            // needed.
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable
    }
}
