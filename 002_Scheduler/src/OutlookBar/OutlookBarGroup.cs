/*
 * An Outlook-style bar group control that stacks collapsible sections vertically, paints a header
 * strip for each one and expands or collapses a section when its header is clicked. GetHitRect
 * computes each header's rectangle from the order, state and heights of the sections before it.
 * UpdateLayout uses those rectangles to place each section's bounds just below its header, and
 * PaintView and GetHitTest walk the same sections. Look (Office2007 or Office2010) chooses the
 * colors, the edge lines and which side the expand image sits on. Image, expanded and text changes
 * are sent to registered notifiers, and the parent outlook bar becomes one of them when the parent
 * changes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.OutlookBar.Styles;

namespace VelneNo.Scheduler.OutlookBar
{
	[ToolboxItem(false)]
	[Designer("VelneNo.Scheduler.Design.OutlookBarGroupDesigner, VelneNo.Scheduler.Design")]
	
	public class OutlookBarGroup : OutlookBarView, IOutlookBarGroup
	{
		/// <summary>
		/// -1 matches the DefaultValue attribute on ImageIndex.
		/// </summary>
		int imageIndex = -1;
		bool expanded = true;
		IOutlookBar outlookBar;
		IOutlookBarSections sections;
		/// <summary>
		/// Only stored and returned by IsVisible; it is kept apart from Control.Visible.
		/// </summary>
		bool isVisible = true;

		//Construction
		
		public OutlookBarGroup() : base()
		{

		}

		public OutlookBarGroup(IContainer container) : base(container)
		{
		}

		/// <summary>
		/// The sections collection is created here, so AddSection, Sections and ContentHeight
		/// depend on this having run. BackColor is set only for the two known looks; any other look
		/// keeps the base color.
		/// </summary>
		protected internal override void InitializeComponent()
		{
			base.InitializeComponent();
			this.sections = new OutlookBarSections(this);
			this.Height = OutlookBarConsts.DefaultGroupHeight;
			this.Width = OutlookBarConsts.DefaultGroupWidth;

			switch (Look)
			{
				case ControlViewLook.Office2007:
					this.BackColor = OutlookBarStyles2007Consts.DefaultOutbarGroupColor;
					break;
				case ControlViewLook.Office2010:
					this.BackColor = OutlookBarStyles2010Consts.DefaultOutbarGroupColor;
					break;
			}
			this.BorderStyle = ViewBorderStyle.None;

			this.SetStyle(ControlStyles.ContainerControl | ControlStyles.FixedWidth, true);
		}

		/// <summary>
		/// Acts only when the release point is on a section header and that section is the current
		/// HitObject. The new Expanded value is the inverse of Visible, which UpdateLayout keeps
		/// equal to Expanded for sections that are not AlwaysVisible. AlwaysVisible sections never
		/// toggle but still raise SectionClick.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			IOutlookBarHitTestInfo info = new OutlookBarHitTestInfo();
			info.Init();
			if (GetHitTest(e.X, e.Y, info))
				switch (info.HitTest)
				{
					case OutlookBarHitTest.Section:
						if (info.Section == HitObject)
						{
							if (!info.Section.AlwaysVisible)
								info.Section.Expanded = !info.Section.Visible;
							if (SectionClick != null)
								SectionClick(this, new SectionClickEventArgs(info.Section));
						}
						break;
				}
		}

		/// <summary>
		/// UpdateLayout returns early until a handle exists, so sections added before this point
		/// get their bounds here.
		/// </summary>
		protected override void CreateHandle()
		{
			base.CreateHandle();
			UpdateLayout();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// A parent that is not an IOutlookBar sets this to null, which also unregisters the
			// old bar as a notifier.
			OutlookBar = Parent as IOutlookBar;
		}

		protected override void OnLookChanged()
		{
			base.OnLookChanged();
			// Copies the new look into all three section sub-styles before Reset rebuilds the
			// style values from it.
			Style.SectionsStyle.HotStyle.Look = Look;
			Style.SectionsStyle.NormalStyle.Look = Look;
			Style.SectionsStyle.ViewStyle.Look = Look;
			Style.Reset();
		}

		protected virtual void PaintSection(IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo)
		{
			Rectangle bounds = hitTestInfo.Rectangle;
			
			painter.DrawEdge(ref bounds, true);
			
			IOutlookBarImages images = OutlookBar != null ? OutlookBar.Images : null;
			Size imageSize = images != null ? images.ViewImages.ImageSize : Size.Empty;
			// Office2010 draws the image on the left, so the text is pushed right by the image
			// width plus the image offset. Office2007 puts the image on the right and needs no
			// shift.
			int imageCorrect = (Look == ControlViewLook.Office2010 ? imageSize.Width + OutlookBarConsts.DefaultImageOffset : 0);
			Rectangle clientRect = new Rectangle(bounds.Left + OutlookBarConsts.DefaultTextOffset + imageCorrect, bounds.Top,
											bounds.Right - OutlookBarConsts.DefaultImageOffset - imageCorrect, bounds.Height);
			painter.DrawText(hitTestInfo.Section.Text, clientRect, TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
			// Office2007 outlines the header with top and left lines; every other look draws only
			// a bottom line.
			if (Look == ControlViewLook.Office2007)
			{
				painter.DrawLine(bounds.Left, bounds.Top, bounds.Right, bounds.Top);
				painter.DrawLine(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 1);
			}
			else
				painter.DrawLine(bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);

			if (images != null)
			{
				Rectangle imageRec = Rectangle.Empty;
				switch (Look)
				{
					case ControlViewLook.Office2007:
						// Right-aligned and centered vertically. The Math.Max keeps an image
						// taller than the header pinned to its top. For example, a 20-pixel header
						// and a 16-pixel image give bounds.Top + 2.
						imageRec = new Rectangle(bounds.Right - imageSize.Width - OutlookBarConsts.DefaultImageOffset, 
							bounds.Top + Math.Max((bounds.Height - imageSize.Height) / 2, 0),
							imageSize.Width, imageSize.Height);
						PaintImage(painter, hitTestInfo, 
							images.ViewImages, 
							hitTestInfo.Section.Expanded ? images.ExpandedImageIndex : images.CollapsedImageIndex, 
							ref imageRec);
						break;
					case ControlViewLook.Office2010:
						imageRec = new Rectangle(bounds.Left + OutlookBarConsts.DefaultImageOffset,
							bounds.Top + Math.Max((bounds.Height - imageSize.Height) / 2, 0),
							imageSize.Width, imageSize.Height);
						PaintImage(painter, hitTestInfo,
							images.ViewImages,
							hitTestInfo.Section.Expanded ? images.ExpandedImageIndex + 2 : images.CollapsedImageIndex + 2,
							ref imageRec);
						break;
				}
			}
		}

		/// <summary>
		/// When the Before hook claims the view, background and sections are skipped, but the After
		/// hook for the view still runs. Each section header is painted only if its rectangle
		/// resolves and its own Before hook does not claim it, and its After hook runs only in that
		/// case.
		/// </summary>
		public override void PaintView(IViewPainter painter, Rectangle rect)
		{
			base.PaintView(painter, rect);
			IOutlookBarHitTestInfo info = new OutlookBarHitTestInfo();
			info.HitTest = OutlookBarHitTest.View;
			info.Rectangle = ClientRectangle;
			if (!OnCustomDraw(painter, DrawStage.Before, info))
			{
				PaintViewBackground(painter, info);
				foreach (IOutlookBarSection section in Sections)
				{
					info.HitTest = OutlookBarHitTest.Section;
					info.Group = this;
					info.Section = section;
					if (GetHitRect(info))
						if (!OnCustomDraw(painter, DrawStage.Before, info))
						{
							PaintSection(painter, info);
							OnCustomDraw(painter, DrawStage.After, info);
						}
				}
			}
			// The section loop left Group, Section and the last section's rectangle in info, so it
			// is reset before the view-level After hook.
			info.Init();
			info.HitTest = OutlookBarHitTest.View;
			info.Rectangle = ClientRectangle;
			OnCustomDraw(painter, DrawStage.After, info);
		}

		/// <summary>
		/// Checks the view first and rejects x outside the client width. It then returns true on
		/// the first section whose header contains the point, leaving that section in hitTestInfo.
		/// On a miss, HitTest is set to NoWhere.
		/// </summary>
		public override bool GetHitTest(int xPos, int yPos, IOutlookBarHitTestInfo hitTestInfo)
		{
			if (TestArea(OutlookBarHitTest.View, hitTestInfo, xPos, yPos))
			{
				if ((xPos < 0) || (xPos >= ClientRectangle.Width))
				{
					hitTestInfo.HitTest = OutlookBarHitTest.NoWhere;
					return false;
				}
				foreach (IOutlookBarSection section in Sections)
				{
					hitTestInfo.Group = this;
					hitTestInfo.Section = section;
					if (TestArea(OutlookBarHitTest.Section, hitTestInfo, xPos, yPos))
						return true;
				}
			}
			hitTestInfo.HitTest = OutlookBarHitTest.NoWhere;
			return false;
		}

		public override bool GetHitRect(IOutlookBarHitTestInfo hitTestInfo)
		{
			// Only falls back to the local computation when the base class could not resolve the
			// rectangle.
			bool result = base.GetHitRect(hitTestInfo);
			if (!result)
			{
				Rectangle rect = ClientRectangle;
				switch (hitTestInfo.HitTest)
				{
					case OutlookBarHitTest.View:
						hitTestInfo.Rectangle = rect;
						return true;
					case OutlookBarHitTest.Section:
						// For each section before this one, Y grows by that section's height when
						// it is shown and by a header height unless it is AlwaysVisible. For
						// example, with a header height of 20 and an expanded first section of
						// height 50, the second header starts at 50 + 20 = 70. This needs
						// hitTestInfo.Group to be set, since the earlier sections are read from
						// it.
						rect.Y = 0;
						for (int i = 0; i < hitTestInfo.Section.Index; i++)
						{
							IOutlookBarSection section = hitTestInfo.Group.Sections[i];
							if (section.AlwaysVisible || section.Expanded)
								rect.Y += section.Height;
							if (!section.AlwaysVisible)
								rect.Y += SectionHeight;
						}
						// AlwaysVisible sections have a zero-height header.
						rect.Height = hitTestInfo.Section.AlwaysVisible ? 0 : SectionHeight;
						hitTestInfo.Rectangle = rect;
						return true;
				}
			}
			return result;
		}

		protected override void InitPainter(IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo)
		{
			base.InitPainter(painter, hitTestInfo);
			switch (hitTestInfo.HitTest)
			{
				case OutlookBarHitTest.View:
					painter.Style = Style.ViewStyle;
					break;
				case OutlookBarHitTest.Section:
					// The header is painted with the hot style while the mouse is currently inside
					// its rectangle.
					Point pos = PointToClient(MousePosition);
					painter.Style = PointInRect(hitTestInfo.Rectangle, pos) ? Style.SectionsStyle.HotStyle : Style.SectionsStyle.NormalStyle;
					break;
			}
			painter.Style.Init(hitTestInfo.Rectangle);
		}

		protected virtual void OnImageIndexChanged()
		{
			UpdateView(false);
		}

		protected virtual void OnExpandedChanged()
		{
			UpdateView(true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			UpdateView(true);
		}

		protected virtual void UpdateView(bool update)
		{
			// A true argument sends EventArgs.Empty; a false one sends NotifyEventArgs with reason
			// Invalidate.
			NotifyEvent(this, update ? EventArgs.Empty : new NotifyEventArgs(NotifyReason.Invalidate));
		}

		protected override IControlViewStyle CreateStyle()
		{
			return new OutlookBarGroupStyle();
		}

		protected virtual int SectionHeight
		{
			get
			{
				// Font height plus the text offset above and below; for example, a 13-pixel font
				// with an offset of 3 gives 19.
				return Font.Height + OutlookBarConsts.DefaultTextOffset * 2;
			}
		}

		public override void UpdateLayout()
		{
			// Without a handle, layout is deferred until CreateHandle.
			if (!IsHandleCreated) return;

			IOutlookBarHitTestInfo info = new OutlookBarHitTestInfo();
			info.Init();
			foreach (IOutlookBarSection section in Sections)
			{
				info.HitTest = OutlookBarHitTest.Section;
				info.Group = this;
				info.Section = section;
				if (GetHitRect(info))
					section.Bounds = new Rectangle(info.Rectangle.Left, info.Rectangle.Bottom, info.Rectangle.Width, section.Height);
				section.Visible = section.Expanded || section.AlwaysVisible;
			}
			base.Invalidate();
		}

		public virtual IOutlookBarSection CreateSection(IOutlookBarGroup group)
		{
			return new OutlookBarSection();
		}

		public virtual void AddSection(IOutlookBarSection section)
		{
			sections.Add(section);
			// The parent is assigned after the add, and the layout is then recomputed to include
			// the new section.
			section.Parent = this;
			UpdateLayout();
		}

		public virtual void RemoveSection(IOutlookBarSection section)
		{
			sections.Remove(section);
			UpdateLayout();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IOutlookBar OutlookBar
		{
			get { return outlookBar; }
			// Assigning the same bar does nothing. Otherwise the old bar is unregistered and the
			// new one registered, so at most one bar is held as a notifier through this property.
			set
			{
				if (outlookBar != value)
				{
					if (outlookBar != null)
						RemoveNotifier(outlookBar);
					outlookBar = value;
					if (outlookBar != null)
						AddNotifier(outlookBar);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new IOutlookBarGroupStyle Style
		{
			// The 'as' cast yields null if the base style is not an IOutlookBarGroupStyle;
			// CreateStyle supplies one.
			get { return base.Style as IOutlookBarGroupStyle; }
			set { base.Style = value; }
		}

		[Category("Appearance")]
		[TypeConverter("VelneNo.Scheduler.Design.OutlookBarSectionsConverter, VelneNo.Scheduler.Design")]
		[Editor("VelneNo.Scheduler.Design.OutlookBarSectionsEditor, VelneNo.Scheduler.Design", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual IOutlookBarSections Sections
		{
			get { return sections; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Index
		{
			get
			{
				// Position of this group in the bar's Groups list, or -1 without a bar. Setting it
				// without a bar does nothing.
				return OutlookBar != null ? OutlookBar.Groups.IndexOf(this) : -1;
			}
			set
			{
				if (OutlookBar != null)
					OutlookBar.Groups.Move(Index, value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ContentHeight
		{
			// Uses the last section's bottom, relying on the last section being the lowest after
			// layout; 0 when there are no sections.
			get { return sections.Count > 0 ? sections[sections.Count - 1].Bounds.Bottom : 0; }
		}


		[Category("Appearance")]
		[DefaultValue(-1)]
		public virtual int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				if (imageIndex != value)
				{
					imageIndex = value;
					OnImageIndexChanged();
				}
			}
		}


		[Category("Appearance")]
		[DefaultValue(true)]
		public virtual bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded != value)
				{
					expanded = value;
					OnExpandedChanged();
				}
			}
		}

		public event EventHandler<SectionClickEventArgs> SectionClick;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Setting OutlookBar to null unregisters the bar as a notifier before the sections
				// are cleared.
				OutlookBar = null;
				sections.Clear();
			}
			base.Dispose(disposing);
		}

		INotifierItems notifiers = new NotifierItems();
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
			// Every registered notifier receives the same sender and arguments.
			foreach (INotifier notifier in notifiers)
				notifier.Notification(sender, e);
		}

		#region IControl
		/// <summary>
		/// The IControl members below pass straight through to the matching Control members.
		/// </summary>
		bool IControl.CanFocus
		{
			get { return base.CanFocus; }
		}

		bool IControl.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		event EventHandler IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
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

		#endregion
	}
}
