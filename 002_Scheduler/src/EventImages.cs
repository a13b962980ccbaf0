/*
 * Holds the image list that event views draw from and the indexes into it for alarm, recurrence
 * and navigation glyphs, with a shared built-in list as fallback. Each setter returns early on an
 * unchanged value and otherwise calls a virtual change hook, which calls Update. Assign and Reset
 * wrap their many setter calls in BeginUpdate/EndUpdate. The Reset and ShouldSerialize pairs
 * follow the Windows Forms designer naming pattern, so only values that differ from the defaults
 * are written out.
 */
using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler {
	public class EventImages : Notify, IEventImages {
		/// <summary>
		/// Shared by all instances; stays null until ViewImages first runs.
		/// </summary>
		static ImageList viewImages;
		/// <summary>
		/// Each index starts at its EventViewConsts default, which is also what the matching Reset
		/// method restores and what ShouldSerialize compares against.
		/// </summary>
		int alarmImage = EventViewConsts.DefaultAlarmImage;
		int recurrenceImage = EventViewConsts.DefaultRecurrenceImage;
		int recurrenceCancelImage = EventViewConsts.DefaultRecurrenceCancelImage;
		int prevDateImage = EventViewConsts.DefaultPrevDateImage;
		int nextDateImage = EventViewConsts.DefaultNextDateImage;
		int prevDateHotImage = EventViewConsts.DefaultPrevDateHotImage;
		int nextDateHotImage = EventViewConsts.DefaultNextDateHotImage;
		int prevAppointmentImage = EventViewConsts.DefaultPrevAppointmentImage;
		int nextAppointmentImage = EventViewConsts.DefaultNextAppointmentImage;
		int prevAppointmentInactiveImage = EventViewConsts.DefaultPrevAppointmentInactiveImage;
		int nextAppointmentInactiveImage = EventViewConsts.DefaultNextAppointmentInactiveImage;
		/// <summary>
		/// Null means no custom list was set; Images then falls back to the shared list.
		/// </summary>
		ImageList imageList;
		/// <summary>
		/// Gives the raw field without the fallback, so subclasses can tell whether a custom list
		/// was set.
		/// </summary>
		protected ImageList ImageList { get { return imageList; } }
		/// <summary>
		/// Each hook is virtual so a subclass can react to one property alone; by default every
		/// hook just calls Update.
		/// </summary>
		protected virtual void OnImagesChanged() { Update(); }
		protected virtual void OnAlarmImageChanged() { Update(); }
		protected virtual void OnRecurrenceImageChanged() { Update(); }
		protected virtual void OnRecurrenceCancelImageChanged() { Update(); }
		protected virtual void OnPrevDateImageChanged() { Update(); }
		protected virtual void OnNextDateImageChanged() { Update(); }
		protected virtual void OnPrevDateHotImageChanged() { Update(); }
		protected virtual void OnNextDateHotImageChanged() { Update(); }
		protected virtual void OnPrevAppointmentImageChanged() { Update(); }
		protected virtual void OnNextAppointmentImageChanged() { Update(); }
		protected virtual void OnPrevAppointmentInactiveImageChanged() { Update(); }
		protected virtual void OnNextAppointmentInactiveImageChanged() { Update(); }
		/// <summary>
		/// Copies the image list and every index from source, which must not be null. Because each
		/// setter skips equal values, only the properties that differ call their hooks, and the
		/// finally keeps BeginUpdate/EndUpdate paired if a setter throws.
		/// </summary>
		public virtual void Assign(IEventImages source) {
			BeginUpdate();
			try {
				// The source getter returns its fallback when it has no custom list. If this
				// instance has no custom list either, the setter sees the same shared list and
				// does nothing.
				Images = source.Images;
				AlarmImage = source.AlarmImage;
				RecurrenceImage = source.RecurrenceImage;
				RecurrenceCancelImage = source.RecurrenceCancelImage;
				PrevDateImage = source.PrevDateImage;
				NextDateImage = source.NextDateImage;
				PrevDateHotImage = source.PrevDateHotImage;
				NextDateHotImage = source.NextDateHotImage;
				PrevAppointmentImage = source.PrevAppointmentImage;
				NextAppointmentImage = source.NextAppointmentImage;
				PrevAppointmentInactiveImage = source.PrevAppointmentInactiveImage;
				NextAppointmentInactiveImage = source.NextAppointmentInactiveImage;
			} finally {
				EndUpdate();
			}
		}
		public virtual void ResetImages() {
			// With the field null, the getter returns the shared list again.
			Images = null;
		}
		public virtual void ResetAlarmImage() {
			AlarmImage = EventViewConsts.DefaultAlarmImage;
		}
		public virtual void ResetRecurrenceImage() {
			RecurrenceImage = EventViewConsts.DefaultRecurrenceImage;
		}
		public virtual void ResetRecurrenceCancelImage() {
			RecurrenceCancelImage = EventViewConsts.DefaultRecurrenceCancelImage;
		}
		public virtual void ResetPrevDateImage() {
			PrevDateImage = EventViewConsts.DefaultPrevDateImage;
		}
		public virtual void ResetNextDateImage() {
			NextDateImage = EventViewConsts.DefaultNextDateImage;
		}
		public virtual void ResetPrevDateHotImage() {
			PrevDateHotImage = EventViewConsts.DefaultPrevDateHotImage;
		}
		public virtual void ResetNextDateHotImage() {
			NextDateHotImage = EventViewConsts.DefaultNextDateHotImage;
		}
		public virtual void ResetPrevAppointmentImage() {
			PrevAppointmentImage = EventViewConsts.DefaultPrevAppointmentImage;
		}
		public virtual void ResetNextAppointmentImage() {
			NextAppointmentImage = EventViewConsts.DefaultNextAppointmentImage;
		}
		public virtual void ResetPrevAppointmentInactiveImage() {
			PrevAppointmentInactiveImage = EventViewConsts.DefaultPrevAppointmentInactiveImage;
		}
		public virtual void ResetNextAppointmentInactiveImage() {
			NextAppointmentInactiveImage = EventViewConsts.DefaultNextAppointmentInactiveImage;
		}
		/// <summary>
		/// Runs every Reset method inside a single update bracket.
		/// </summary>
		public virtual void Reset() {
			BeginUpdate();
			try {
				ResetImages();
				ResetAlarmImage();
				ResetRecurrenceImage();
				ResetRecurrenceCancelImage();
				ResetPrevDateImage();
				ResetNextDateImage();
				ResetPrevDateHotImage();
				ResetNextDateHotImage();
				ResetPrevAppointmentImage();
				ResetNextAppointmentImage();
				ResetPrevAppointmentInactiveImage();
				ResetNextAppointmentInactiveImage();
			} finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// A null field, or one holding the shared list itself, counts as the default. For example,
		/// after Assign copies the fallback list from another instance, imageList equals viewImages
		/// and this returns false.
		/// </summary>
		public virtual bool ShouldSerializeImages() {
			return (imageList != null) && (imageList != viewImages);
		}
		public virtual bool ShouldSerializeAlarmImage() {
			return alarmImage != EventViewConsts.DefaultAlarmImage;
		}
		public virtual bool ShouldSerializeRecurrenceImage() {
			return recurrenceImage != EventViewConsts.DefaultRecurrenceImage;
		}
		public virtual bool ShouldSerializeRecurrenceCancelImage() {
			return recurrenceCancelImage != EventViewConsts.DefaultRecurrenceCancelImage;
		}
		public virtual bool ShouldSerializePrevDateImage() {
			return prevDateImage != EventViewConsts.DefaultPrevDateImage;
		}
		public virtual bool ShouldSerializeNextDateImage() {
			return nextDateImage != EventViewConsts.DefaultNextDateImage;
		}
		public virtual bool ShouldSerializePrevDateHotImage() {
			return prevDateHotImage != EventViewConsts.DefaultPrevDateHotImage;
		}
		public virtual bool ShouldSerializeNextDateHotImage() {
			return nextDateHotImage != EventViewConsts.DefaultNextDateHotImage;
		}
		public virtual bool ShouldSerializePrevAppointmentImage() {
			return prevAppointmentImage != EventViewConsts.DefaultPrevAppointmentImage;
		}
		public virtual bool ShouldSerializeNextAppointmentImage() {
			return nextAppointmentImage != EventViewConsts.DefaultNextAppointmentImage;
		}
		public virtual bool ShouldSerializePrevAppointmentInactiveImage() {
			return prevAppointmentInactiveImage != EventViewConsts.DefaultPrevAppointmentInactiveImage;
		}
		public virtual bool ShouldSerializeNextAppointmentInactiveImage() {
			return nextAppointmentInactiveImage != EventViewConsts.DefaultNextAppointmentInactiveImage;
		}
		/// <summary>
		/// Builds the shared 16x15 list on first use from the embedded resource for this type. A
		/// missing resource or a null argument leaves an empty list instead of throwing. The
		/// transparent color is set either way.
		/// </summary>
		protected static ImageList ViewImages {
			get {
				if (viewImages == null) {
					viewImages = new ImageList();
					viewImages.ImageSize = new System.Drawing.Size(16, 15);
					// viewImages is assigned before this load, so a load that fails is not tried
					// again on later calls.
					try {
						System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(EventImages));
						viewImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("EventImages.ImageStream")));
					}
					catch(ArgumentNullException) { ; }
					catch(System.Resources.MissingManifestResourceException) { ; }
					viewImages.TransparentColor = EventViewConsts.DefaultTransparentColor;
				}
				return viewImages;
			}
		}
		public virtual ImageList Images {
			// Never returns null; without a custom list it returns the shared list.
			get { return imageList == null ? ViewImages : imageList; }
			set {
				// The check compares against the getter, not the field. Assigning the shared list
				// while no custom list is set is therefore a no-op, while assigning null over a
				// custom list clears it.
				if(Images == value) return;
				imageList = value;
				OnImagesChanged();
			}
		}
		public virtual int AlarmImage {
			get { return alarmImage; }
			set {
				// No range check is made, so any int, negatives included, is stored as given. The
				// remaining index properties follow the same early-return pattern.
				if(alarmImage == value) return;
				alarmImage = value;
				OnAlarmImageChanged();
			}
		}
		public virtual int RecurrenceImage {
			get { return recurrenceImage; }
			set {
				if(recurrenceImage == value) return;
				recurrenceImage = value;
				OnRecurrenceImageChanged();
			}
		}
		public virtual int RecurrenceCancelImage {
			get { return recurrenceCancelImage; }
			set {
				if(recurrenceCancelImage == value) return;
				recurrenceCancelImage = value;
				OnRecurrenceCancelImageChanged();
			}
		}
		public virtual int PrevDateImage {
			get { return prevDateImage; }
			set {
				if(prevDateImage == value) return;
				prevDateImage = value;
				OnPrevDateImageChanged();
			}
		}
		public virtual int NextDateImage {
			get { return nextDateImage; }
			set {
				if(nextDateImage == value) return;
				nextDateImage = value;
				OnNextDateImageChanged();
			}
		}
		public virtual int PrevDateHotImage {
			get { return prevDateHotImage; }
			set {
				if(prevDateHotImage == value) return;
				prevDateHotImage = value;
				OnPrevDateHotImageChanged();
			}
		}
		public virtual int NextDateHotImage {
			get { return nextDateHotImage; }
			set {
				if(nextDateHotImage == value) return;
				nextDateHotImage = value;
				OnNextDateHotImageChanged();
			}
		}
		public virtual int PrevAppointmentImage {
			get { return prevAppointmentImage; }
			set {
				if(prevAppointmentImage == value) return;
				prevAppointmentImage = value;
				OnPrevAppointmentImageChanged();
			}
		}
		public virtual int NextAppointmentImage {
			get { return nextAppointmentImage; }
			set {
				if(nextAppointmentImage == value) return;
				nextAppointmentImage = value;
				OnNextAppointmentImageChanged();
			}
		}
		public virtual int PrevAppointmentInactiveImage {
			get { return prevAppointmentInactiveImage; }
			set {
				if(prevAppointmentInactiveImage == value) return;
				prevAppointmentInactiveImage = value;
				OnPrevAppointmentInactiveImageChanged();
			}
		}
		public virtual int NextAppointmentInactiveImage {
			get { return nextAppointmentInactiveImage; }
			set {
				if(nextAppointmentInactiveImage == value) return;
				nextAppointmentInactiveImage = value;
				OnNextAppointmentInactiveImageChanged();
			}
		}
	}
}
