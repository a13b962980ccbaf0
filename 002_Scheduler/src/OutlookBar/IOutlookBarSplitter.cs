/*
 * Declares the bar's splitter view, which raises Moved with mouse event data.
 */
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
	public interface IOutlookBarSplitter :
		IControlView, INotifier, IViewPaint
  {
		event MouseEventHandler Moved;
	}
}
