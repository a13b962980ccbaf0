/*
 * An ordered list of outlook bar groups tied to the bar passed to its constructor. Move reorders a
 * group inside the bar's BeginUpdate/EndUpdate block when a bar is present, and CollapsedCount
 * counts the groups whose IsVisible is false.
 */
using System.Collections.Generic;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
	public class OutlookBarGroups : List<IOutlookBarGroup>, IOutlookBarGroups
	{
		#region Fields & Properties

		#region OutlookBar
		private IOutlookBar outlookBar;
		
		public virtual IOutlookBar OutlookBar
		{
			get 
			{
				return this.outlookBar;
			}
		}
		#endregion OutlookBar

		#endregion Fields & Properties

		#region Constructors & Destructors

		#region OutlookBarGroups()

		public OutlookBarGroups(IOutlookBar outlookBar) : base()
		{
			this.outlookBar = outlookBar;
		}

		#endregion OutlookBarGroups()

		#endregion Constructors & Destructors

		#region Public

		#region Move()
		/// <summary>
		/// newIndex refers to the list after the group is removed: with A, B, C, Move(0, 2) gives
		/// B, C, A. An out-of-range index throws from List, and EndUpdate still runs.
		/// </summary>
		public virtual void Move(int curIndex, int newIndex)
		{
			if( this.OutlookBar != null )
				this.OutlookBar.BeginUpdate();
			try
			{
				IOutlookBarGroup group = this[curIndex];
				this.RemoveAt(curIndex);
				this.Insert(newIndex, group);
			}
			finally
			{
				if( this.OutlookBar != null )
					this.OutlookBar.EndUpdate();
			}
		}
		#endregion Move()

		#region CollapsedCount
		public virtual int CollapsedCount
		{
			get
			{
				int count = 0;
				foreach( IOutlookBarGroup group in this )
					if( !group.IsVisible )
						count++;
				return count;
			}
		}
		#endregion CollapsedCount
		
		#endregion Public
	}
}
