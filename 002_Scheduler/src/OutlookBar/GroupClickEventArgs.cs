using System;

namespace VelneNo.Scheduler.OutlookBar
{
	/// <summary>
	/// Event data for GroupClick; carries the group that became selected by the click.
	/// </summary>
	public class GroupClickEventArgs : EventArgs
	{
		private IOutlookBarGroup group;

		public GroupClickEventArgs(IOutlookBarGroup group) : base()
		{
			this.group = group;
		}

		public IOutlookBarGroup Group
		{
			get
			{
				return this.group;
			}
		}
	}
}
