/*
 * A container control that belongs to an outlook bar group and reports its own state changes to
 * listeners. When it gets a parent, that parent becomes its group if it implements
 * IOutlookBarGroup, and the group is registered as a notifier. Changes to Expanded, AlwaysVisible,
 * ImageIndex and Text repaint the section and pass a notification to every registered notifier.
 * The IControl members forward to the base Control, and disposal clears the group so it is no
 * longer notified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
	[Designer("VelneNo.Scheduler.Design.OutlookBarSectionDesigner, VelneNo.Scheduler.Design"),
	ToolboxItem(false)]
	public class OutlookBarSection : ContainerControl, IOutlookBarSection, IControl, INotify
	{
		private IOutlookBarGroup group = null;
		private bool alwaysVisible = false;
		private int imageIndex = -1;
		private bool expanded = true;
		private INotifierItems notifiers = new NotifierItems();
		
		public OutlookBarSection(IContainer container)
		{
			// Registers the section with the container, which then disposes it along with its
			// other components.
			container.Add(this);
			InitializeComponent();
		}

		public OutlookBarSection()
		{
			InitializeComponent();
		}

    /// <summary>
    /// When called from a constructor the group is not yet set, so OutlookBar is null and the 2010
    /// section color applies; a look other than 2007 or 2010 leaves BackColor unchanged.
    /// </summary>
    protected internal virtual void InitializeComponent()
    {
			Width = OutlookBarConsts.DefaultSectionWidth;
			Height = OutlookBarConsts.DefaultSectionHeight;
			
			IOutlookBar ob = OutlookBar;
			if (ob != null)
			{
				switch (ob.Look)
				{
					case ControlViewLook.Office2007:
						BackColor = VelneNo.Scheduler.OutlookBar.Styles.OutlookBarStyles2007Consts.DefaultOutbarSectionColor;
						break;
					case ControlViewLook.Office2010:
						BackColor = VelneNo.Scheduler.OutlookBar.Styles.OutlookBarStyles2010Consts.DefaultOutbarSectionColor;
						break;
				}
			}
			else
				BackColor = VelneNo.Scheduler.OutlookBar.Styles.OutlookBarStyles2010Consts.DefaultOutbarSectionColor;
			
			SetStyle(ControlStyles.ContainerControl | ControlStyles.FixedWidth, true);
    }
		
		/// <summary>
		/// Repaints the section, then notifies listeners: update true sends EventArgs.Empty (expand
		/// and visibility changes), false sends an Invalidate reason (image and text changes).
		/// </summary>
		protected virtual void UpdateView(bool update)
		{
			Invalidate();
			NotifyEvent(this, update ? EventArgs.Empty : new NotifyEventArgs(NotifyReason.Invalidate));
		}

		protected virtual void OnImageIndexChanged()
		{
			UpdateView(false);
		}

		protected virtual void OnExpandedChanged()
		{
			UpdateView(true);
		}
		
		protected virtual void OnAlwaysVisibleChanged()
		{
			UpdateView(true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			UpdateView(false);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);
			// A parent that is not a group, or no parent, sets Group to null, which unregisters
			// the previous group.
			Group = Parent as IOutlookBarGroup;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IOutlookBar OutlookBar
		{
			get 
			{ 
				return group != null ? group.OutlookBar : null; 
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Index
		{
			get 
			{ 
				// Gives -1 when the section is in no group or is not found in the group's
				// Sections.
				return group != null ? group.Sections.IndexOf(this) : -1; 
			}
			set
			{
				// Moves the section from its current position to value; with no group the
				// assignment is ignored.
				if (group != null)
					group.Sections.Move(Index, value);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IOutlookBarGroup Group
		{
			get 
			{ 
				return group; 
			}
			set
			{
				// The equality check keeps the same group from being registered twice; the old
				// group is removed before the new one is added.
				if (group != value)
				{
					if (group != null)
						RemoveNotifier(group);
					group = value;
					if (group != null)
						AddNotifier(group);
				}
			}
		}
		
		[Category("Behavior"),
		DefaultValue(true)]
		public virtual bool Expanded
		{
			get
			{
				return expanded;
			}
			set
			{
				// Only a real change raises OnExpandedChanged, so setting the same value causes no
				// repaint or notification.
				if (expanded != value)
				{
					expanded = value;
					OnExpandedChanged();
				}
			}
		}
		
		[Category("Appearance"),
		DefaultValue(-1)]
		public virtual int ImageIndex
		{
			get 
			{
				return imageIndex; 
			}
			set
			{
				if (imageIndex != value)
				{
					imageIndex = value;
					OnImageIndexChanged();
				}
			}
		}

		[Category("Behavior"),
		DefaultValue(false)]
		public virtual bool AlwaysVisible
		{
			get 
			{ 
				return alwaysVisible; 
			}
			set
			{
				if (alwaysVisible != value)
				{
					alwaysVisible = value;
					OnAlwaysVisibleChanged();
				}
			}
		}
		
		protected INotifierItems Notifiers
		{
			get { return notifiers; }
		}

		public virtual void AddNotifier(INotifier sender)
		{
			notifiers.Add(sender);
		}

		public virtual void RemoveNotifier(INotifier sender)
		{
			notifiers.Remove(sender);
		}

    public virtual void NotifyEvent(object sender, EventArgs e)
    {
			// Each registered notifier, normally the owning group, receives the section as sender
			// together with the event args.
			foreach (INotifier n in notifiers)
				n.Notification(sender, e);
    }

#region IControl implementation
    
		//---------- IControl -----------------
		Graphics IControl.CreateGraphics()
		{
			// The IControl members forward to the Control members of the same name, so callers
			// using the interface get standard control behavior.
			return base.CreateGraphics();
		}

		void IControl.Invalidate()
		{
			base.Invalidate();
		}

		void IControl.Invalidate(Rectangle rect)
		{
			base.Invalidate(rect);
		}

		void IControl.Invalidate(Region region)
		{
			base.Invalidate(region);
		}

		void IControl.Invalidate(Region region, bool invalidateChildren)
		{
			base.Invalidate(region, invalidateChildren);
		}

		Point IControl.PointToClient(Point point)
		{
			return base.PointToClient(point);
		}

		Point IControl.PointToScreen(Point point)
		{
			return base.PointToScreen(point);
		}

		bool IControl.Focus()
		{
			return base.Focus();
		}

		Form IControl.FindForm()
		{
			return base.FindForm();
		}

		void IControl.BringToFront()
		{
			base.BringToFront();
		}

#endregion
		
#region IControl.Properties
		
		bool IControl.CanFocus
		{
			get { return base.CanFocus; }
		}

		bool IControl.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		Point IControl.Location
		{
			get { return base.Location; }
			set { base.Location = value; }
		}

		Size IControl.Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		int IControl.Left
		{
			get { return base.Left; }
			set { base.Left = value; }
		}

		int IControl.Top
		{
			get { return base.Top; }
			set { base.Top = value; }
		}

		int IControl.Width
		{
			get { return base.Width; }
			set { base.Width = value; }
		}

		int IControl.Height
		{
			get { return base.Height; }
			set { base.Height = value; }
		}

		Rectangle IControl.Bounds
		{
			get { return base.Bounds; }
			set { base.Bounds = value; }
		}

		Region IControl.Region
		{
			get { return base.Region; }
			set { base.Region = value; }
		}

		Rectangle IControl.ClientRectangle
		{
			get { return base.ClientRectangle; }
		}

		Control IControl.Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}

    bool IControl.Enabled
    {
      get { return base.Enabled; }
      set { base.Enabled = value; }
    }

    bool IControl.IsHandleCreated
    {
      get { return base.IsHandleCreated; }
    }

    bool IControl.Created
    {
      get { return base.Created; }
    }
       
    event EventHandler IControl.Click
    {
			add    { base.Click += value; }
			remove { base.Click -= value; }
		}
		
#endregion
		
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Clearing Group removes the group from this section's notifiers before the
				// control is released.
				Group = null;
			}
			base.Dispose (disposing);
		}

  }

}
