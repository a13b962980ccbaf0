/*
 * Image settings for event views: an ImageList plus integer settings for alarm, recurrence, date
 * and appointment navigation images, with hot and inactive variants.
 */
using System.Windows.Forms;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler
{
	public interface IEventImages : INotify, IUpdate
	{
		/// <summary>
		/// Assign takes another instance of the same interface, so its settings can be copied
		/// between views.
		/// </summary>
		void Assign(IEventImages source);
		/// <summary>
		/// Each Reset method matches one property by name, so a single setting can be restored on
		/// its own.
		/// </summary>
		void ResetImages();
		void ResetAlarmImage();
		void ResetRecurrenceImage();
		void ResetRecurrenceCancelImage();
		void ResetPrevDateImage();
		void ResetNextDateImage();
		void ResetNextDateHotImage();
		void ResetPrevDateHotImage();
		void ResetNextAppointmentImage();
		void ResetPrevAppointmentImage();
		void ResetNextAppointmentInactiveImage();
		void ResetPrevAppointmentInactiveImage();
		void Reset();
		ImageList Images
		{
			get;
			set;
		}
		/// <summary>
		/// These settings are plain ints next to the Images list, so callers set each one
		/// separately.
		/// </summary>
		int AlarmImage
		{
			get;
			set;
		}
		int RecurrenceImage
		{
			get;
			set;
		}
		int RecurrenceCancelImage
		{
			get;
			set;
		}
		int PrevDateImage
		{
			get;
			set;
		}
		int NextDateImage
		{
			get;
			set;
		}
		int PrevDateHotImage
		{
			get;
			set;
		}
		int NextDateHotImage
		{
			get;
			set;
		}
		int PrevAppointmentImage
		{
			get;
			set;
		}
		int NextAppointmentImage
		{
			get;
			set;
		}
		int PrevAppointmentInactiveImage
		{
			get;
			set;
		}
		int NextAppointmentInactiveImage
		{
			get;
			set;
		}
	}
}
