using System.Drawing;

namespace VelneNo.Scheduler.Common.Styles
{
    /// <summary>
    /// Implements the color item style class.
    /// </summary>
    public class ColorItemStyle : Style, IColorItemStyle
    {
        #region Protected methods

        /// <summary>
        /// Called when the <see cref="Color"/> property is changed.
        /// </summary>
        protected virtual void OnColorChanged()
        {
            OnChanged();
        }

        #endregion
        #region Private fields

        /// <summary>
        /// Starts at StylesConsts.DefaultForeColor, the same value ResetColor restores and
        /// ShouldSerializeColor compares against; keep all three in step.
        /// </summary>
        private Color color = StylesConsts.DefaultForeColor;

        #endregion
        #region IStyle methods

        /// <summary>
        /// Assigns the style from other style item.
        /// </summary>
        /// <param name="source">An source style item.</param>
        public override void Assign(IStyle source)
        {
            // The try/finally keeps EndUpdate paired with BeginUpdate even when base.Assign or the
            // Color setter throws.
            BeginUpdate();
            try
            {
                base.Assign(source);
                // A source that is not an IColorItemStyle copies only the base part and leaves
                // Color unchanged.
                IColorItemStyle item = source as IColorItemStyle;
                if (item != null)
                    Color = item.Color;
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
            // The copy is built through Assign, so a new field shows up in clones only once Assign
            // copies it.
            IColorItemStyle item = new ColorItemStyle();
            item.Assign(this);
            return item;
        }

        /// <summary>
        /// Resets the <see cref="Color"/> property.
        /// </summary>
        public virtual void ResetColor()
        {
            Color = StylesConsts.DefaultForeColor;
        }

        /// <summary>
        /// Resets all of the style item properties.
        /// </summary>
        public override void Reset()
        {
            BeginUpdate();
            try
            {
                // base.Reset runs first so the color default is applied last and is not
                // overwritten.
                base.Reset();
                ResetColor();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Color"/> property 
        /// should be serialized.</summary>
        /// <returns><c>true</c> if the <see cref="Color"/> property 
        /// should be serialized; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This function is useful when using a
        /// PropertyBag control.
        /// </remarks>
        public virtual bool ShouldSerializeColor()
        {
            // Color equality also compares the known-color name, so a color built with FromArgb is
            // serialized even if its ARGB matches the default.
            return color != StylesConsts.DefaultForeColor;
        }

        /// <summary>
        /// Gets or sets the color for this <see cref="ColorItemStyle"/>.
        /// </summary>
        /// <value>The color.</value>
        public virtual Color Color
        {
            get { return color; }
            set
            {
                // Assigning an equal value raises no change notification.
                if (color != value)
                {
                    color = value;
                    OnColorChanged();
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
            base.Dispose(disposing);
        }

        #endregion
    }
}
