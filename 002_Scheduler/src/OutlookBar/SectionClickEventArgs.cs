using System;

namespace VelneNo.Scheduler.OutlookBar
{
	public class SectionClickEventArgs : EventArgs
	{
		private IOutlookBarSection section;

		/// <summary>
		/// Wraps the section passed in; it is stored as given, without a null check.
		/// </summary>
		public SectionClickEventArgs(IOutlookBarSection section) : base()
		{
			this.section = section;
		}

		public IOutlookBarSection Section
		{
			get
			{
				return this.section;
			}
		}
	}
}
