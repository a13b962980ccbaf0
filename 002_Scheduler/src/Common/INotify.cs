/*
 * Keeps a list of INotifier listeners that can be added and removed, and sends events to them
 * through NotifyEvent.
 */
using System;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Notify interface.
	/// </summary>
	public interface INotify
	{
		void AddNotifier(INotifier sender);
		void RemoveNotifier(INotifier sender);
		void NotifyEvent(object sender, EventArgs e);
	}
}
