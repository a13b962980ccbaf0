/*
 * Declares a disposable alarm dialog that is shown for a view with a list of event items and can
 * be hidden again.
 */
using System;
using System.Windows.Forms;

using VelneNo.Scheduler.Server;


namespace VelneNo.Scheduler.Dialogs
{
  public interface IAlarmDialog :
    IDisposable
  {
    void Show(IEventView view, IEventItemList items);
    void Hide();
	}
}
