/*
 * Declares a disposable dialog that edits one event item for a view and returns a DialogResult.
 * Its switches are all-day, allowing recurrence and showing recurrence.
 */
using System;
using System.Windows.Forms;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Dialogs
{
  public interface IAppointmentDialog :
    IDisposable
  {
    DialogResult Execute(IEventView view, IEventItem item, bool allDay, bool allowRecurrence, bool showRecurrence);
	}
}
