using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
    /// <summary>
    /// Implements the outlook bar images list class.
    /// </summary>
    public class OutlookBarImages : Notify, IOutlookBarImages
    {
        #region Protected methods

        /// <summary>
        /// Called when the <see cref="Images"/> property is changed.
        /// </summary>
        protected virtual void OnImagesChanged()
        {
            // Every change hook in this class ends in Update, so each property change takes the
            // same path.
            Update();
        }

        /// <summary>
        /// Called when the <see cref="SmallImages"/> property is changed.
        /// </summary>
        protected virtual void OnSmallImagesChanged()
        {
            Update();
        }

        /// <summary>
        /// Called when the <see cref="DotImageIndex"/> property is changed.
        /// </summary>
        protected virtual void OnDotImageIndexChanged()
        {
            Update();
        }

        /// <summary>
        /// Called when the <see cref="ExpandedImageIndex"/> property is changed.
        /// </summary>
        protected virtual void OnExpandedImageIndexChanged()
        {
            Update();
        }

        /// <summary>
        /// Called when the <see cref="CollapsedImageIndex"/> property is changed.
        /// </summary>
        protected virtual void OnCollapsedImageIndexChanged()
        {
            Update();
        }

        #endregion
        #region Private fields

        /// <summary>
        /// These defaults must match the ShouldSerialize and Reset methods below, which compare
        /// against and restore the same OutlookBarConsts values.
        /// </summary>
        private Int32 dotImageIndex = OutlookBarConsts.DefaultDotImageIndex;
        private Int32 expandedImageIndex = OutlookBarConsts.DefaultExpandedImageIndex;
        private Int32 collapsedImageIndex = OutlookBarConsts.DefaultCollapsedImageIndex;

        #endregion
        #region IOutlookBarImages methods

        /// <summary>
        /// Determines whether the <see cref="DotImageIndex"/> property should be serialized.
        /// </summary>
        /// <returns><c>true</c> if the <see cref="DotImageIndex"/> property 
        /// should be serialized;	otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This function is useful when using a
        /// PropertyBag control.
        /// </remarks>
        public virtual bool ShouldSerializeDotImageIndex()
        {
            // True only when the index differs from its default, so untouched values are left out
            // of serialization.
            return !(dotImageIndex == OutlookBarConsts.DefaultDotImageIndex);
        }

        /// <summary>
        /// Determines whether the <see cref="ExpandedImageIndex"/> property should be serialized.
        /// </summary>
        /// <returns><c>true</c> if the <see cref="ExpandedImageIndex"/> property 
        /// should be serialized;	otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This function is useful when using a
        /// PropertyBag control.
        /// </remarks>
        public virtual bool ShouldSerializeExpandedImageIndex()
        {
            return !(expandedImageIndex == OutlookBarConsts.DefaultExpandedImageIndex);
        }

        /// <summary>
        /// Determines whether the <see cref="CollapsedImageIndex"/> property should be serialized.
        /// </summary>
        /// <returns><c>true</c> if the <see cref="CollapsedImageIndex"/> property 
        /// should be serialized;	otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This function is useful when using a
        /// PropertyBag control.
        /// </remarks>
        public virtual bool ShouldSerializeCollapsedImageIndex()
        {
            return !(collapsedImageIndex == OutlookBarConsts.DefaultCollapsedImageIndex);
        }

        /// <summary>
        /// Resets the <see cref="DotImageIndex"/> property.
        /// </summary>
        public virtual void ResetDotImageIndex()
        {
            DotImageIndex = OutlookBarConsts.DefaultDotImageIndex;
        }

        /// <summary>
        /// Resets the <see cref="ExpandedImageIndex"/> property.
        /// </summary>
        public virtual void ResetExpandedImageIndex()
        {
            ExpandedImageIndex = OutlookBarConsts.DefaultExpandedImageIndex;
        }

        /// <summary>
        /// Resets the <see cref="CollapsedImageIndex"/> property.
        /// </summary>
        public virtual void ResetCollapsedImageIndex()
        {
            CollapsedImageIndex = OutlookBarConsts.DefaultCollapsedImageIndex;
        }

        /// <summary>
        /// Gets or sets the image index of the dot images list.
        /// </summary>
        /// <value>The image index.</value>
        public virtual Int32 DotImageIndex
        {
            get { return dotImageIndex; }
            set
            {
                // Setting the current value again does not call the change hook.
                if (dotImageIndex != value)
                {
                    dotImageIndex = value;
                    OnDotImageIndexChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image index of the expended images list.
        /// </summary>
        /// <value>The image index.</value>
        public virtual Int32 ExpandedImageIndex
        {
            get { return expandedImageIndex; }
            set
            {
                if (expandedImageIndex != value)
                {
                    expandedImageIndex = value;
                    OnExpandedImageIndexChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image index of the collapsed images list.
        /// </summary>
        /// <value>The image index.</value>
        public virtual Int32 CollapsedImageIndex
        {
            get { return collapsedImageIndex; }
            set
            {
                if (collapsedImageIndex != value)
                {
                    collapsedImageIndex = value;
                    OnCollapsedImageIndexChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the large images list.
        /// </summary>
        /// <value>The large images list.</value>
        public virtual ImageList Images
        {
            get { return images; }
            set
            {
                // ImageList is compared by reference, so reassigning the same instance after
                // editing its contents does not call OnImagesChanged.
                if (images != value)
                {
                    images = value;
                    OnImagesChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the small images list.
        /// </summary>
        /// <value>The small images list.</value>
        public virtual ImageList SmallImages
        {
            get { return smallImages; }
            set
            {
                if (smallImages != value)
                {
                    smallImages = value;
                    OnSmallImagesChanged();
                }
            }
        }

        private ImageList images;
        private ImageList smallImages;

        /// <summary>
        /// viewImages belongs to each instance, while internalImages is static and shared by every
        /// instance that never set its own list.
        /// </summary>
        private ImageList viewImages;
        private static ImageList internalImages;

        /// <summary>
        /// Gets or sets the main images list defined the view.
        /// </summary>
        /// <value>The outlook images list.</value>
        public virtual ImageList ViewImages
        {
            get
            {
                // Lazy fallback: while no list has been assigned, the getter stores the shared
                // list here. Setting ViewImages to null makes the next get return the shared list
                // again.
                if (viewImages == null)
                {
                    if (internalImages == null)
                    {
                        // The shared list is assigned before its images load. A load that fails
                        // with one of the caught exceptions therefore leaves it created but empty,
                        // and it is never retried.
                        internalImages = new ImageList();
                        internalImages.ImageSize = new Size(10, 10);
                        try
                        {
                            // ResourceManager(Type) looks for resources named after the full type
                            // name of OutlookBarImages.
                            ResourceManager resources = new ResourceManager(typeof(OutlookBarImages));
                            // A missing resource or a null stream is swallowed, so the getter
                            // still returns a usable, empty list. Any other exception, such as a
                            // failed cast, propagates to the caller.
                            internalImages.ImageStream = (ImageListStreamer)resources.GetObject("OutlookBarImages.ImageStream");
                        }
                        catch (MissingManifestResourceException) { }
                        catch (ArgumentNullException) { }
                        // Applied after the load attempt, so it is set even when no images were
                        // loaded.
                        internalImages.TransparentColor = OutlookBarConsts.DefaultTransparentColor;
                    }
                    viewImages = internalImages;
                }
                return viewImages;
            }
            // Unlike the other properties, this setter triggers no Update.
            set { viewImages = value; }
        }

        #endregion
    }
}
