/*
 * Declares two dialogs that return a DialogResult. One takes an item and a view for recurrence;
 * the other is a disposable warning for a recurring item that takes an edit flag.
 */
using System;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Dialogs
{
	public interface IRecurrenceDialog
	{
    DialogResult Execute(IEventItem item, IEventView view);
	}

	public interface IRecurrenceWarningDialog :
    IDisposable
	{
    DialogResult Execute(IEventItem item, bool edit);
	}
}
