/*
 * Selection of appointments on an event view, adding checks by appointment or item, a count and
 * indexer, and a single selected appointment or item on top of date selection.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;
using VelneNo.Scheduler.Styles;

namespace VelneNo.Scheduler
{
	public interface IEventSelection : ISelection
	{
		bool IsSelected(IAppointment appointment);
		bool IsSelected(IEventItem item);
		void AddItems(IAppointments appointments);
		void ResetSelectionStyle();
		int Count
		{
			get;
		}
		/// <summary>
		/// The indexer has only a getter, so appointments are added through AddItems or the
		/// Selected setters.
		/// </summary>
		IAppointment this[int index]
		{
			get;
		}
		IAppointment Selected
		{
			get;
			set;
		}
		IEventItem SelectedItem
		{
			get;
			set;
		}
		ISelectionStyle SelectionStyle
		{
			get;
			set;
		}
		event EventHandler Changed;
	}
}
