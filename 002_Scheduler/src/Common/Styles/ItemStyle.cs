/*
 * Combines seven sub-styles into one item style and passes their change notices on to its own
 * notifiers through Notify's update counter. The constructor subscribes to every sub-style and
 * then calls the virtual Reset, which subclasses override to apply look-specific defaults; a
 * change of Look calls Reset again. Assign copies only the active sub-styles of a source, and
 * Clone builds a new instance of the same runtime type and assigns this style to it.
 */
using System;
using System.Drawing;

namespace VelneNo.Scheduler.Common.Styles
{
    /// <summary>
    /// Implements the item style class: the seven sub-styles that paint an item.
    /// </summary>
    public class ItemStyle : Notify, IItemStyle
    {
        #region Constructors and destructor

        public ItemStyle()
        {
            borderStyle = new BorderItemStyle();
            brushStyle = new BrushItemStyle();
            fontStyle = new FontItemStyle();
            colorStyle = new ColorItemStyle();
            shadowStyle = new ShadowItemStyle();
            penStyle = new PenItemStyle();
            alignmentStyle = new AlignmentItemStyle();
            // Subscribing before Reset lets the seven sub-style resets reach this style, where
            // BeginUpdate in Reset folds them into one notice.
            foreach (IStyle style in SubStyles)
                style.AddNotifier(this);
            // Reset is virtual, so a subclass override runs here before the subclass constructor's
            // body, with Look still at its default.
            Reset();
        }

        ~ItemStyle()
        {
            // Dispose(false) releases nothing, as only the disposing branch touches the
            // sub-styles.
            Dispose(false);
        }

        #endregion
        #region Private fields

        private IBorderItemStyle borderStyle;
        private IBrushItemStyle brushStyle;
        private IFontItemStyle fontStyle;
        private IColorItemStyle colorStyle;
        private IShadowItemStyle shadowStyle;
        private IPenItemStyle penStyle;
        private IAlignmentItemStyle alignmentStyle;
        private ControlViewLook look = Consts.DefaultControlViewLook;

        private IStyle[] SubStyles
        {
            // A new array is built on each read from the current fields, so it includes sub-styles
            // replaced through the setters.
            get { return new IStyle[] { borderStyle, brushStyle, fontStyle, colorStyle, shadowStyle, penStyle, alignmentStyle }; }
        }

        #endregion
        #region Protected methods

        /// <summary>
        /// Called when the <see cref="Look"/> property is changed.
        /// </summary>
        protected virtual void OnLookChanged()
        {
            Reset();
        }

        #endregion
        #region IItemStyle methods

        /// <summary>
        /// Assigns the active sub-styles of the source over this style.
        /// </summary>
        public virtual void Assign(IItemStyle source)
        {
            BeginUpdate();
            try
            {
                // A sub-style that is inactive in the source is left as it is here, not reset.
                if (source.BorderStyle.Active) BorderStyle.Assign(source.BorderStyle);
                if (source.BrushStyle.Active) BrushStyle.Assign(source.BrushStyle);
                if (source.FontStyle.Active) FontStyle.Assign(source.FontStyle);
                if (source.ColorStyle.Active) ColorStyle.Assign(source.ColorStyle);
                if (source.ShadowStyle.Active) ShadowStyle.Assign(source.ShadowStyle);
                if (source.PenStyle.Active) PenStyle.Assign(source.PenStyle);
                if (source.AlignmentStyle.Active) AlignmentStyle.Assign(source.AlignmentStyle);
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual IItemStyle Clone()
        {
            // The runtime type must have a public parameterless constructor. The new style is
            // built with the default Look, and Assign does not copy Look, so a clone of a style in
            // another look keeps the default look while holding the copied sub-styles.
            IItemStyle style = (IItemStyle)Activator.CreateInstance(GetType());
            style.Assign(this);
            return style;
        }

        public virtual void ResetBorderStyle() { BorderStyle.Reset(); }
        public virtual void ResetBrushStyle() { BrushStyle.Reset(); }
        public virtual void ResetFontStyle() { FontStyle.Reset(); }
        public virtual void ResetColorStyle() { ColorStyle.Reset(); }
        public virtual void ResetShadowStyle() { ShadowStyle.Reset(); }
        public virtual void ResetPenStyle() { PenStyle.Reset(); }
        public virtual void ResetAlignment() { AlignmentStyle.Reset(); }

        /// <summary>
        /// Resets all of the sub-styles.
        /// </summary>
        public virtual void Reset()
        {
            // The seven resets each notify this style; the update pair makes them end in a single
            // Update when the count returns to zero.
            BeginUpdate();
            try
            {
                ResetBorderStyle();
                ResetBrushStyle();
                ResetFontStyle();
                ResetColorStyle();
                ResetShadowStyle();
                ResetPenStyle();
                ResetAlignment();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Fits the brush to the painted rectangle.
        /// </summary>
        public virtual void Init(Rectangle rect)
        {
            BrushStyle.Init(rect);
        }

        /// <summary>
        /// A sub-style has changed.
        /// </summary>
        public virtual void Notification(object sender, EventArgs e)
        {
            // The notice of a sub-style becomes Update, so it is passed on unless an update is
            // open.
            Update();
        }

        #endregion
        #region Public properties

        /// <summary>
        /// Each setter moves the subscription from the old sub-style to the new one and always
        /// calls Update, even when the value is the same; the replaced sub-style is not disposed.
        /// </summary>
        public virtual IBorderItemStyle BorderStyle { get { return borderStyle; } set { borderStyle.RemoveNotifier(this); borderStyle = value; borderStyle.AddNotifier(this); Update(); } }
        public virtual IBrushItemStyle BrushStyle { get { return brushStyle; } set { brushStyle.RemoveNotifier(this); brushStyle = value; brushStyle.AddNotifier(this); Update(); } }
        public virtual IFontItemStyle FontStyle { get { return fontStyle; } set { fontStyle.RemoveNotifier(this); fontStyle = value; fontStyle.AddNotifier(this); Update(); } }
        public virtual IColorItemStyle ColorStyle { get { return colorStyle; } set { colorStyle.RemoveNotifier(this); colorStyle = value; colorStyle.AddNotifier(this); Update(); } }
        public virtual IShadowItemStyle ShadowStyle { get { return shadowStyle; } set { shadowStyle.RemoveNotifier(this); shadowStyle = value; shadowStyle.AddNotifier(this); Update(); } }
        public virtual IPenItemStyle PenStyle { get { return penStyle; } set { penStyle.RemoveNotifier(this); penStyle = value; penStyle.AddNotifier(this); Update(); } }
        public virtual IAlignmentItemStyle AlignmentStyle { get { return alignmentStyle; } set { alignmentStyle.RemoveNotifier(this); alignmentStyle = value; alignmentStyle.AddNotifier(this); Update(); } }

        /// <summary>
        /// Gets or sets the color scheme; a change resets the style to it.
        /// </summary>
        public virtual ControlViewLook Look
        {
            get { return look; }
            set
            {
                // A change of look runs Reset, so any sub-style settings made by hand are replaced
                // by the defaults.
                if (look != value)
                {
                    look = value;
                    OnLookChanged();
                }
            }
        }

        #endregion
        #region IDisposable

        protected virtual void Dispose(bool disposing)
        {
            // A null borderStyle marks a finished dispose, so a second call skips the sub-styles;
            // the other six fields keep their references.
            if (disposing && borderStyle != null)
            {
                foreach (IStyle style in SubStyles)
                {
                    style.RemoveNotifier(this);
                    style.Dispose();
                }
                borderStyle = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
