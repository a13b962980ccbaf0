using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
    using VelneNo.Scheduler.Common.Styles;

    /// <summary>
    /// The OutlookBarSectionsStyle class defines the style for outlook bar sections.
    /// </summary>
    public class OutlookBarSectionsStyle : ControlViewStyle, IOutlookBarSectionsStyle
    {
        #region Fields

        private IItemStyle normalStyle;
        private IItemStyle hotStyle;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new instance of OutlookBarSectionsStyle class.
        /// </summary>
        public OutlookBarSectionsStyle()
        {
            // Virtual factories run before a derived constructor body, so overrides must not use
            // derived fields; listeners are attached once both styles exist.
            normalStyle = CreateNormalStyle();
            hotStyle = CreateHotStyle();

            normalStyle.AddNotifier(this);
            hotStyle.AddNotifier(this);
        }

        #endregion

        #region Overridable methods

        /// <summary>
        /// Creates new instance of item normal style.
        /// </summary>
        /// <returns></returns>
        virtual protected IItemStyle CreateNormalStyle()
        {
            return new OutlookBarSectionNormalStyle();
        }

        /// <summary>
        /// Creates new instance of item hot style.
        /// </summary>
        /// <returns></returns>
        virtual protected IItemStyle CreateHotStyle()
        {
            return new OutlookBarSectionHotStyle();
        }

        /// <summary>
        /// Raises when normal style changed.
        /// </summary>
        virtual protected void OnNormalStyleChanged()
        {
        }

        /// <summary>
        /// Raises when hot style changed.
        /// </summary>
        virtual protected void OnHotStyleChanged()
        {
        }

        /// <summary>
        /// Assigns properties of source instance of IControlViewStyle class to this.
        /// </summary>
        /// <param name="source">Source instance of IControlViewStyle.</param>
        public override void Assign(IControlViewStyle source)
        {
            // The update pair spans base and child copies and is released in finally even if a
            // copy throws.
            BeginUpdate();
            try
            {
                base.Assign(source);

                // Child values are copied into the existing styles so notifier links survive; a
                // source of another type copies only base values.
                IOutlookBarSectionsStyle style = source as IOutlookBarSectionsStyle;
                if (style != null)
                {
                    normalStyle.Assign(style.NormalStyle);
                    hotStyle.Assign(style.HotStyle);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Creates new exact copy of this instance of IControlViewStyle class.
        /// </summary>
        /// <returns>New instance of IControlViewStyle class.</returns>
        public override IControlViewStyle Clone()
        {
            // Always builds an OutlookBarSectionsStyle with default children, which Assign then
            // overwrites.
            IControlViewStyle style = new OutlookBarSectionsStyle();
            style.Assign(this);
            return style;
        }

        /// <summary>
        /// Resets style to initial state.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                // Base first, then children, all inside one update pair.
                base.Reset();
                ResetNormalStyle();
                ResetHotStyle();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Resets normal style to its initial state.
        /// </summary>
        public virtual void ResetNormalStyle()
        {
            normalStyle.Reset();
        }

        /// <summary>
        /// Resets hot style to its initial state.
        /// </summary>
        public virtual void ResetHotStyle()
        {
            hotStyle.Reset();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets instance of IItemStyle that defines the normal
        /// style of sections.
        /// </summary>
        public virtual IItemStyle NormalStyle
        {
            get
            {
                return normalStyle;
            }
            set
            {
                // Compared by reference. value must not be null, since AddNotifier is called on
                // it. The replaced style is detached but not disposed and stays with the caller;
                // the new one is disposed with this object.
                if (normalStyle != value)
                {
                    normalStyle.RemoveNotifier(this);
                    normalStyle = value;
                    normalStyle.AddNotifier(this);
                    OnNormalStyleChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets instance of IItemStyle that defines the hot
        /// style of sections.
        /// </summary>
        public virtual IItemStyle HotStyle
        {
            get
            {
                return hotStyle;
            }
            set
            {
                // Same rules as NormalStyle.
                if (hotStyle != value)
                {
                    hotStyle.RemoveNotifier(this);
                    hotStyle = value;
                    hotStyle.AddNotifier(this);
                    OnHotStyleChanged();
                }
            }
        }

        #endregion

        #region Notifications

        // Override
        // Processes notification from notifiers this instance of IStyle is
        // added as notification listener.
        public override void Notification(object sender, EventArgs e)
        {
            // Sender is matched by reference; the child hook runs before the base handler forwards
            // the notification.
            if (sender == normalStyle)
                OnNormalStyleChanged();
            else
                if (sender == hotStyle)
                    OnHotStyleChanged();

            base.Notification(sender, e);
        }

        #endregion

        #region Disposing

        // Override
        // Disposes object
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detach before disposing so the child cannot notify back during teardown; nulling
                // makes repeat calls no-ops. base.Dispose runs last.
                if (normalStyle != null)
                {
                    normalStyle.RemoveNotifier(this);
                    normalStyle.Dispose();
                    normalStyle = null;
                }

                if (hotStyle != null)
                {
                    hotStyle.RemoveNotifier(this);
                    hotStyle.Dispose();
                    hotStyle = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
