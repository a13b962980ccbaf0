using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
	/// <summary>
	/// Extends the shared hit-test result with the group and section that were hit.
	/// </summary>
	public class OutlookBarHitTestInfo : HitTestInfo, IOutlookBarHitTestInfo
	{
		private IOutlookBarGroup group;
		private IOutlookBarSection section;

		public OutlookBarHitTestInfo()
		{
		}

		public override void Init()
		{
			base.Init();
			// Clearing these lets one instance be reused without stale references.
			group = null;
			section = null;
		}

		public virtual IOutlookBarGroup Group
		{
			get { return this.group; }
			set { this.group = value; }
		}

		public virtual IOutlookBarSection Section
		{
			get { return this.section; }
			set { this.section = value; }
		}

		/// <summary>
		/// This shares storage with the base HitTest, cast between the two enums.
		/// </summary>
		public new OutlookBarHitTest HitTest
		{
			get { return (OutlookBarHitTest) base.HitTest; }
			set { base.HitTest = (VelneNo.Scheduler.Common.HitTest) value; }
		}
	}
}
