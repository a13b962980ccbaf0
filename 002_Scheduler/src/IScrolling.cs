/*
 * Scrolling contract with a smooth scroll switch, a start row and column, and the scroll bars
 * shown, the first and last with Reset methods.
 */
using System.Windows.Forms;

namespace VelneNo.Scheduler
{
	public interface IScrolling
	{
		void ResetSmoothScroll();
		void ResetScrollBars();
		bool SmoothScroll
		{
			get;
			set;
		}
		int StartRow
		{
			get;
			set;
		}
		int StartColumn
		{
			get;
			set;
		}
		ScrollBars ScrollBars
		{
			get;
			set;
		}
	}
}
