/*
 * Carries a date to event handlers, which can mark it as a holiday through the writable IsHoliday
 * flag; the flag starts false.
 */
using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler {
	public class HolidayEventArgs : EventArgs {
		DateTime dateTime;
		bool isHoliday;
		public HolidayEventArgs(DateTime dateTime) {
			this.dateTime = dateTime;
		}
		public DateTime DateTime { get { return dateTime; } }
		public bool IsHoliday {
			get { return isHoliday; }
			set { isHoliday = value; }
		}
	}
}
