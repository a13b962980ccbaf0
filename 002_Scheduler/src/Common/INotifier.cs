using System;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Notifier interface
	/// </summary>
	public interface INotifier
	{
		/// <summary>
		/// The receiving side of INotify, whose AddNotifier and RemoveNotifier take an INotifier.
		/// </summary>
		void Notification(object sender, EventArgs e);
	}
}
