using System;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.OutlookBar.Styles
{
	public class OutlookBarGroupStyle : ControlViewStyle, IOutlookBarGroupStyle
	{
		#region Constructors & Destructors

		#region OutlookBarGroupStyle()
		/// <summary>
		/// Calls the virtual factory from the constructor, so an override runs before a derived
		/// constructor body and must not rely on derived fields.
		/// </summary>
		public OutlookBarGroupStyle()
		{
			this.sectionsStyle = this.CreateSectionsStyle();
			this.sectionsStyle.AddNotifier(this);
		}
		#endregion OutlookBarGroupStyle()

		#endregion Constructors & Destructors
		
		#region Fields & Properties

		#region SectionsStyle

		private IOutlookBarSectionsStyle sectionsStyle;

		protected override IItemStyle CreateViewStyle()
		{
			return new OutbarGroupViewStyle();
		}

		protected virtual IOutlookBarSectionsStyle CreateSectionsStyle()
		{
			return new OutlookBarSectionsStyle();
		}
		
		public virtual IOutlookBarSectionsStyle SectionsStyle
		{
			get
			{
				return this.sectionsStyle;
			}
			set
			{
				// Compared by reference. The new value must not be null, since AddNotifier is
				// called on it; the old style is detached but not disposed.
				if( this.sectionsStyle != value )
				{
					this.sectionsStyle.RemoveNotifier(this);
					this.sectionsStyle = value;
					this.sectionsStyle.AddNotifier(this);
					OnSectionsStyleChanged();
				}
			}
		}

		#endregion SectionsStyle

		#endregion Fields & Properties

		#region Public

		#region Assign()
		public override void Assign(IControlViewStyle source)
		{
			this.BeginUpdate();
			try
			{
				base.Assign(source);
				// Sections are copied into the existing style, not shared, so the notifier link
				// stays in place; other source types copy only base values.
				IOutlookBarGroupStyle groupStyle = source as IOutlookBarGroupStyle;
				if( groupStyle != null )
				{
					this.sectionsStyle.Assign(groupStyle.SectionsStyle);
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
			IControlViewStyle style = new OutlookBarGroupStyle();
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
				this.ResetSectionsStyle();
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public virtual void ResetSectionsStyle()
		{
			this.sectionsStyle.Reset();
		}
		#endregion Reset()

		#region Notification()

		public override void Notification(object sender, System.EventArgs e)
		{
			// Runs the sections hook before forwarding to the base handler.
			if( sender == this.sectionsStyle )
				this.OnSectionsStyleChanged();
			base.Notification(sender, e);
		}
		#endregion Notification()

		#endregion Public

		#region Protected

		#region Events handling

		protected virtual void OnSectionsStyleChanged()
		{
		}
		#endregion Events handling
		
		#region Dispose()
		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				if( this.sectionsStyle != null )
				{
					this.sectionsStyle.RemoveNotifier(this);
					this.sectionsStyle.Dispose();
					this.sectionsStyle = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose()
		
		#endregion Protected
	}
}
