/*
 * Keeps a font and separate size and style values in step for a style object. Setting Font copies
 * its size and style into the fields, and a size or style changed on its own is folded into a
 * rebuilt Font when Update runs with UpdateCount at zero. All three change hooks lead to
 * OnChanged. The fontCreated flag records whether this object built the current Font, and Dispose
 * frees the font only in that case, so a Font passed in through the property or taken over by
 * Assign stays with its owner.
 */
using System.Drawing;
using System;

namespace VelneNo.Scheduler.Common.Styles
{
    public class FontItemStyle : Style, IFontItemStyle
    {
        #region Protected Methods
        protected virtual void OnFontChanged()
        {
            OnChanged();
        }

        protected virtual void OnFontStyleChanged()
        {
            OnChanged();
        }

        protected virtual void OnFontSizeChanged()
        {
            OnChanged();
        }
        #endregion Protected Methods

        #region Private
        private Font font = new Font(StylesConsts.DefaultFontName, StylesConsts.DefaultFontSize);
        private float fontSize = StylesConsts.DefaultFontSize;
        private FontStyle fontStyle = StylesConsts.DefaultFontStyle;
        /// <summary>
        /// True while the current font was built by this object, which makes this object
        /// responsible for disposing it.
        /// </summary>
        private bool fontCreated = true;

        /// <summary>
        /// Rebuilds the font only when UpdateCount is zero after base.Update and the font's size or
        /// style differs from the fields; the family is kept. Example: setting FontSize to 12 on a
        /// default font leaves the font as it is until this runs, and then a new Font of the same
        /// family at size 12 replaces it. A null font is never rebuilt.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (UpdateCount == 0)
            {
                if ((font != null) && ((font.Size != fontSize) || (font.Style != fontStyle)))
                {
                    font = new Font(font.FontFamily, fontSize, fontStyle);
                    fontCreated = true;
                }
            }
        }       
        #endregion Private

        #region IStyle
        /// <summary>
        /// Either shares the source Font reference, or copies only a nonzero size and a non-Regular
        /// style when the source has no font. Sharing goes through the setter, which clears
        /// fontCreated, so this object will not dispose that font. A source size of 0 or a Regular
        /// style leaves the value here unchanged.
        /// </summary>
        public override void Assign(IStyle source)
        {
            BeginUpdate();
            try
            {
                base.Assign(source);
                IFontItemStyle style = source as IFontItemStyle;
                if (style != null)                
                {
                    if (style.Font != null)
                        Font = style.Font;
                    else
                    {
                        if (style.FontSize != 0)
                            FontSize = style.FontSize;
                        if (style.FontStyle != FontStyle.Regular)
                            FontStyle = style.FontStyle;
                    }
                }    
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The copy is always a FontItemStyle, whatever the runtime type of this object.
        /// </summary>
        public override IStyle Clone()
        {
            IFontItemStyle style = new FontItemStyle();
            style.Assign(this);
            return style;
        }

        public virtual void ResetFont()
        {
            Font = new Font(StylesConsts.DefaultFontName,
                StylesConsts.DefaultFontSize, StylesConsts.DefaultFontStyle);
            // This is set after the setter has cleared the flag, so the new default font counts as
            // owned here.
            fontCreated = true;
        }

        public virtual void ResetFontSize()
        {
            FontSize = StylesConsts.DefaultFontSize;
        }

        public virtual void ResetFontStyle()
        {
            FontStyle = StylesConsts.DefaultFontStyle;
        }

        public override void Reset()
        {
            BeginUpdate();
            try
            {
                base.Reset();
                ResetFont();
                ResetFontStyle();
                ResetFontSize();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Returns false for a null font; otherwise returns true when the name, size or style
        /// differs from the defaults.
        /// </summary>
        public virtual bool ShouldSerializeFont()
        {
            return (font != null) && (
                        (font.Name != StylesConsts.DefaultFontName) ||
                        (font.Size != StylesConsts.DefaultFontSize) ||  
                        (font.Style != StylesConsts.DefaultFontStyle));
        }        

        public virtual bool ShouldSerializeFontSize()
        {
            return (fontSize != StylesConsts.DefaultFontSize);
        }

        public virtual bool ShouldSerializeFontStyle()
        {
            return (fontStyle != StylesConsts.DefaultFontStyle);
        }               
        #endregion IStyle

        #region IFontItemStyle
        public Font Font
        {
            get { return font; }
            set
            {
                if (font != value)
                {
                    font = value;
                    fontCreated = false;
                    if (value != null)
                    {
                        fontSize = value.Size;
                        fontStyle = value.Style;
                    }

                    OnFontChanged();
                }
            }
        }

        public float FontSize
        {
            get { return fontSize; }
            set
            {
                if (fontSize != value)
                {
                    fontSize = value;
                    OnFontSizeChanged();
                }
            }
        }

        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set
            {
                if (fontStyle != value)
                {
                    fontStyle = value;
                    OnFontStyleChanged();
                }
            }
        }
        #endregion IFontItemStyle

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (font != null)
                {
                    if (fontCreated)
                        font.Dispose();
                    font = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable
    }
}
