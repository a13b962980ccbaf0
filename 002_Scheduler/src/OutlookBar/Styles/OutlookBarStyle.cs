/*
 * A control view style that owns a nested groups style and listens to it as a notifier. Assign,
 * Reset and Dispose each carry their work down to the groups style. Any notification from the
 * groups style triggers OnGroupsStyleChanged before the base class handles the notification.
 */
using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
	public class OutlookBarStyle : ControlViewStyle, IOutlookBarStyle
	{
		#region Constructors & Destructors

		#region OutlookBarStyle()
		public OutlookBarStyle()
		{
			// CreateGroupsStyle is virtual and called from the constructor, so an override in a
			// derived class runs before that class's constructor body.
			this.groupsStyle = this.CreateGroupsStyle();
			this.groupsStyle.AddNotifier(this);
		}
		#endregion OutlookBarStyle()

		#endregion Constructors & Destructors
		
		#region Fields & Properties

		#region GroupsStyle

		private IOutlookBarGroupsStyle groupsStyle;

		protected virtual IOutlookBarGroupsStyle CreateGroupsStyle()
		{
			return new OutlookBarGroupsStyle();
		}
		
		public virtual IOutlookBarGroupsStyle GroupsStyle
		{
			get
			{
				return this.groupsStyle;
			}
			set
			{
				if( this.groupsStyle != value )
				{
					// The old groups style is unsubscribed before the swap so it stops notifying
					// this style. value must not be null, since AddNotifier is called on it.
					this.groupsStyle.RemoveNotifier(this);
					this.groupsStyle = value;
					this.groupsStyle.AddNotifier(this);
					OnGroupsStyleChanged();
				}
			}
		}

		#endregion GroupsStyle

		#endregion Fields & Properties

		#region Public

		#region Assign()
		public override void Assign(IControlViewStyle source)
		{
			this.BeginUpdate();
			try
			{
				base.Assign(source);
				IOutlookBarStyle outlookBarStyle = source as IOutlookBarStyle;
				if( outlookBarStyle != null )
				{
					// Copies into the existing groups style instead of replacing it, so the
					// subscription set up in the constructor stays in place. A source that is not
					// an IOutlookBarStyle gets only the base copy.
					this.groupsStyle.Assign(outlookBarStyle.GroupsStyle);
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}
		#endregion Assign()

		#region Clone()
		public override IControlViewStyle Clone()
		{
			// Always creates an OutlookBarStyle, so a derived type that does not override Clone
			// gets a copy of this base type.
			IControlViewStyle style = new OutlookBarStyle();
			style.Assign(this);
			return style;
		}
		#endregion Clone()

		#region Reset()
		public override void Reset()
		{
			this.BeginUpdate();
			try
			{
				base.Reset();
				this.ResetGroupsStyle();
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public virtual void ResetGroupsStyle()
		{
			this.groupsStyle.Reset();
		}
		#endregion Reset()

		#region Notification()

		public override void Notification(object sender, System.EventArgs e)
		{
			if( sender == this.groupsStyle )
				this.OnGroupsStyleChanged();
			base.Notification(sender, e);
		}
		#endregion Notification()

		#endregion Public

		#region Protected

		#region Events handling

		protected virtual void OnGroupsStyleChanged()
		{
		}
		#endregion Events handling
		
		#region Dispose()
		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				if( this.groupsStyle != null )
				{
					// Unsubscribes before disposing, and setting the field to null makes a second
					// Dispose skip this block.
					this.groupsStyle.RemoveNotifier(this);
					this.groupsStyle.Dispose();
					this.groupsStyle = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose()
		
		#endregion Protected
	}
}
