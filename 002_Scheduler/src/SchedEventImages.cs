/*
 * Swaps the fallback image list of EventImages for a separate shared 20x20 list, loaded lazily
 * from this type's own resource. The load swallows the same two exceptions as the base. Only the
 * Images getter is overridden, so setting Images still runs the base setter, whose equality check
 * reads this getter.
 */
using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Calendar;

namespace VelneNo.Scheduler {
	public class SchedEventImages : EventImages {
		static ImageList schedImages;
		protected static ImageList SchedImages {
			get {
				if (schedImages == null) {
					schedImages = new ImageList();
					schedImages.ImageSize = new System.Drawing.Size(20, 20);
					try {
						System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(SchedEventImages));
						schedImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("SchedEventImages.ImageStream")));
					} catch (System.Resources.MissingManifestResourceException) {
						;
					} catch (ArgumentNullException) { ; }
					schedImages.TransparentColor = EventViewConsts.DefaultTransparentColor;
				}
				return schedImages;
			}
		}
		public override bool ShouldSerializeImages() {
			// Reads the raw field, so a field holding the shared scheduler list counts as the
			// default and is not serialized.
			return (ImageList != null) && (ImageList != schedImages);
		}
		public override ImageList Images {
			get { return ImageList == null ? SchedImages : ImageList; }
		}
	}
}
