using System.Drawing;

namespace VelneNo.Scheduler.Common.Styles
{
    /// <summary>
    /// Implements the pen item style class.
    /// </summary>
    public class PenItemStyle : Style, IPenItemStyle
    {
        #region Protected methods

        /// <summary>
        /// Called when the <see cref="Pen"/> property is changed.
        /// </summary>
        protected virtual void OnPenChanged()
        {
            OnChanged();
        }

        #endregion
        #region Private fields

        private Pen pen = new Pen(StylesConsts.DefaultPenColor);
        /// <summary>
        /// True means this style created the pen and disposes it when it is replaced. The Pen
        /// setter clears the flag.
        /// </summary>
        private bool penCreated = true;

        #endregion
        #region IStyle methods

        /// <summary>
        /// Assigns the style from other style item.
        /// </summary>
        /// <param name="source">An source style item.</param>
        public override void Assign(IStyle source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                IPenItemStyle item = source as IPenItemStyle;
                if (item != null)
                {
                    // The source pen is cloned, so the two styles never share a pen.
                    Pen = item.Pen != null ? (Pen)item.Pen.Clone() : null;
                    // This must follow the setter, which clears the flag, so the clone counts as
                    // owned.
                    penCreated = true;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Clones the style item and returns a copy in a new object.
        /// </summary>
        /// <returns>An object that is a clone of the current style item.</returns>
        public override IStyle Clone()
        {
            IPenItemStyle item = new PenItemStyle();
            item.Assign(this);
            return item;
        }

        /// <summary>
        /// Resets the <see cref="Pen"/> property.
        /// </summary>
        public virtual void ResetPen()
        {
            Pen = new Pen(StylesConsts.DefaultPenColor);
            // This is set after the setter so the new default pen counts as owned.
            penCreated = true;
        }

        /// <summary>
        /// Resets all of the style item properties.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                ResetPen();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Pen"/> property 
        /// should be serialized.
        /// </summary>
        /// <returns><c>true</c> if the <see cref="Pen"/> property 
        /// should be serialized; otherwise, <c>false</c>.</returns>
        public virtual bool ShouldSerializePen()
        {
            // Always true, so the pen is serialized even when it has the default value.
            return true;
        }

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        /// <value>The pen.</value>
        public virtual Pen Pen
        {
            get { return pen; }
            set
            {
                // Assigning the same pen does nothing.
                if (pen != value)
                {
                    // Only a pen this style created is disposed on replacement; a caller's pen is
                    // left alone.
                    if (penCreated && pen != null)
                        pen.Dispose();
                    pen = value;
                    penCreated = false;
                    OnPenChanged();
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the class and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; 
        /// c</c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
