/*
 * Batching counter contract: Begin and End, and Disable and Enable, each return an int, and
 * UpdateCount exposes the current count.
 */
namespace VelneNo.Scheduler.Common
{
	public interface IUpdate
	{
		int BeginUpdate();
		int EndUpdate();
		int DisableUpdate();
		int EnableUpdate();
		void Update();
		int UpdateCount
		{
			get;
		}
	}
}
