/*
 * Implements a navigation-bar control in which groups appear as header rows stacked above a bottom
 * bar, groups that do not fit shrink to icons inside that bar, and the selected group's content
 * fills the space above a draggable splitter. UpdateLayout is the hub: it measures the tallest
 * group content, decides which headers stay visible, gives every group the content area and places
 * the splitter, and size changes, handle creation and several property changes route through it.
 * The same GetHitRect geometry drives painting in PaintView and mouse handling in GetHitTest, so
 * moving one rectangle moves both drawing and clicks. Splitter drags snap to whole header rows and
 * set the groups' Expanded flags, which UpdateLayout reads when deciding visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.OutlookBar
{
	[ToolboxBitmap(typeof(Scheduler), "Images.OutlookBar.bmp")]
	[ToolboxItem(true)]
	[Designer("VelneNo.Scheduler.Design.OutlookBarDesigner, VelneNo.Scheduler.Design")]
	public class OutlookBar : OutlookBarView, IOutlookBar
	{
		/// <summary>
		/// Image lists in use; this control is registered as their notifier, and the registration
		/// moves with the Images setter and is dropped in Dispose.
		/// </summary>
		private IOutlookBarImages images = null;
		private IOutlookBarGroups groups = null;
		/// <summary>
		/// Explicit selection; it may stay null, and SelectedGroup then falls back to the first
		/// group.
		/// </summary>
		private IOutlookBarGroup selectedGroup = null;
		/// <summary>
		/// Backing delegate for GroupClick, raised from OnMouseUp.
		/// </summary>
		private EventHandler<GroupClickEventArgs> fGroupClick = null;
		private bool showGroupHeader = OutlookBarConsts.DefaultShowGroupHeader;
		/// <summary>
		/// Created lazily through the Splitter property; SplitterHeight and Dispose read the field
		/// directly so they never force its creation.
		/// </summary>
		private IOutlookBarSplitter splitter = null;
		/// <summary>
		/// Tallest group content plus the selected header height, computed in UpdateLayout and used
		/// by IsValidSplitterMove as the highest point the splitter may reach.
		/// </summary>
		private int totalHeight;

		public OutlookBar()
			: base()
		{
			this.Size = new Size(Common.Consts.DefaultViewWidth, Common.Consts.DefaultViewHeight);
		}

		#region Non-public virtual methods
		protected virtual IOutlookBarGroups CreateGroups()
		{
			return new OutlookBarGroups(this);
		}

		/// <summary>
		/// Pushes the new look to every group, to the splitter (creating it if needed) and to all
		/// five group styles, and turns the header on only for Office2007. It then resets the style
		/// so look-dependent defaults are applied again.
		/// </summary>
		protected override void OnLookChanged()
		{
			base.OnLookChanged();
			foreach (IOutlookBarGroup group in groups)
				group.Look = this.Look;
			Splitter.Look = Look;
			ShowGroupHeader = Look == ControlViewLook.Office2007;
			Style.GroupsStyle.ActiveHotStyle.Look = Look;
			Style.GroupsStyle.ActiveStyle.Look = Look;
			Style.GroupsStyle.HotStyle.Look = Look;
			Style.GroupsStyle.NormalStyle.Look = Look;
			Style.GroupsStyle.SelectedStyle.Look = Look;
			Style.Reset();
 		}

		/// <summary>
		/// Registers this control as notifier on the new image set, the same step the Images setter
		/// takes when the set is replaced.
		/// </summary>
		protected virtual IOutlookBarImages CreateImages()
		{
			IOutlookBarImages images = new OutlookBarImages();
			images.AddNotifier(this);
			return images;
		}

		protected virtual void OnGroupStyleChanged()
		{
			Invalidate();
		}

		protected virtual void OnSelectedGroupChanged()
		{
			UpdateLayout();
		}

		protected virtual void OnImagesChanged()
		{
			UpdateLayout();
		}

		protected virtual void OnShowGroupHeaderChanged()
		{
			UpdateLayout();
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Groups and images are created here; SelectedGroup, GroupHeight and other members read
		/// these fields without null checks, so they rely on this having run.
		/// </summary>
		protected internal override void InitializeComponent()
		{
			base.InitializeComponent();
			BorderStyle = ViewBorderStyle.FixedSingle;
			SetStyle(ControlStyles.ContainerControl, true);
			groups = CreateGroups();
			images = CreateImages();
		}

		protected override Common.Styles.IControlViewStyle CreateStyle() 
		{
			return new Styles.OutlookBarStyle();
		}
		#endregion

		#region Non-public properties
		/// <summary>
		/// Null when nothing is selected or the selection is the last group; with three groups and
		/// index 2 selected, 2 &gt;= 3 - 1 gives null.
		/// </summary>
		protected IOutlookBarGroup NextGroup
		{
			get 
			{
				if ((SelectedGroup == null) || (SelectedGroup.Index >= Groups.Count - 1))
					return null;
				else
					return Groups[SelectedGroup.Index + 1];
			}
		}

		/// <summary>
		/// Mirror of NextGroup: null when nothing is selected or the selection is at index 0.
		/// </summary>
		protected IOutlookBarGroup PrevGroup
		{
			get 
			{
				if ((SelectedGroup == null) || (SelectedGroup.Index <= 0))
					return null;
				else
					return Groups[SelectedGroup.Index - 1];
			}
		}
		#endregion

		#region Methods
		public virtual IOutlookBarGroup CreateGroup()
		{
			return new OutlookBarGroup();
		}

		/// <summary>
		/// The collection is updated before Parent is set, then the layout is redone so headers and
		/// the splitter reflect the new count.
		/// </summary>
		public virtual void AddGroup(IOutlookBarGroup group)
		{
			groups.Add(group);
			group.Parent = this;
			UpdateLayout();
		}

		/// <summary>
		/// The replacement is found before removal because PrevGroup and NextGroup use the selected
		/// group's current index, which shifts once the group leaves the collection. Removing the
		/// selected group prefers the one above it, then the one below, and leaves no selection if
		/// it was the only group.
		/// </summary>
		public virtual void RemoveGroup(IOutlookBarGroup group)
		{
			IOutlookBarGroup lNewSelectedGroup = SelectedGroup;
			if (group == SelectedGroup)
			{
				lNewSelectedGroup = PrevGroup;
				if (lNewSelectedGroup == null)
					lNewSelectedGroup = NextGroup;
			}
			groups.Remove(group);
			SelectedGroup = lNewSelectedGroup;
			UpdateLayout();
		}

		/// <summary>
		/// Does nothing at the last group; a real change relayouts through OnSelectedGroupChanged.
		/// </summary>
		public virtual void MoveNext()
		{
			IOutlookBarGroup nextGroup = NextGroup;
			if (nextGroup != null)
				SelectedGroup = nextGroup;
		}

		public virtual void MovePrev()
		{
			IOutlookBarGroup prevGroup = PrevGroup;
			if (prevGroup != null)
				SelectedGroup = prevGroup;
		}
		#endregion

		#region Public properties
		[Category("Appearance")]
		[Editor("VelneNo.Scheduler.Design.OutlookBarGroupsEditor, VelneNo.Scheduler.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter("VelneNo.Scheduler.Design.OutlookBarGroupsConverter, VelneNo.Scheduler.Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		virtual public IOutlookBarGroups Groups
		{
			get { return groups; }
		}

		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		virtual public IOutlookBarImages Images
		{
			get { return images; }
			// Moves the notifier registration from the old image set to the new one; null leaves
			// the control unregistered. Layout is redone because GroupHeight and
			// CollapsedGroupWidth depend on image sizes.
			set 
			{
				if (images != value)
				{
					if (images != null)
						images.RemoveNotifier(this);
					images = value;
					if (images != null)
						images.AddNotifier(this);
					OnImagesChanged();
				}
			}
		}

		[Category("Appearance")]
		public bool ShowGroupHeader
		{
			get { return showGroupHeader; }
			set 
			{ 
				if (showGroupHeader != value)
				{
					showGroupHeader = value;
					OnShowGroupHeaderChanged();
             }
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Styles.IOutlookBarStyle Style
		{
			get { return base.Style as Styles.IOutlookBarStyle; }
			set { base.Style = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IOutlookBarGroup SelectedGroup
		{
			// With no explicit choice the first group counts as selected for painting, hit testing
			// and layout. The setter compares against the stored field, so assigning the first
			// group while the field is null still fires OnSelectedGroupChanged.
			get { return selectedGroup != null ? selectedGroup : (groups.Count > 0 ? groups[0] : null); }
			set 
			{ 
				if (selectedGroup != value)
				{
					selectedGroup = value;
					OnSelectedGroupChanged();
				}
			}
		}
		#endregion

		#region Events
		public event EventHandler<GroupClickEventArgs> GroupClick
		{
			add { fGroupClick += value; }
			remove { fGroupClick -= value; }
		}
		#endregion

		#region Non-public and internal members
		/// <summary>
		/// The splitter handler and notifier registration are removed before the references are
		/// dropped, so the splitter no longer calls HandleSplitterMove and the image set no longer
		/// lists this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (images != null) 
				{
					images.RemoveNotifier(this);
					images = null;
				}
				if (splitter != null) 
				{
					splitter.Moved -= HandleSplitterMove;
               splitter = null;
				}
				groups.Clear();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A visible group draws as a full-width row with the large image at a fixed left offset
		/// and its text after it. A collapsed group draws only its icon, centred in its bottom-bar
		/// slot, using the small image list when one exists.
		/// </summary>
		protected virtual void PaintGroup(Common.IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo)
		{
			Rectangle lRect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref lRect, true);
			IOutlookBarGroup group = hitTestInfo.Group;
			Rectangle lTextRect = group.IsVisible ? new Rectangle(
				lRect.Left + OutlookBarConsts.DefaultTextOffset, lRect.Top,
				lRect.Right - OutlookBarConsts.DefaultImageOffset, lRect.Height) : Rectangle.Empty;
			ImageList lImages = group.IsVisible || (Images.SmallImages == null) ? Images.Images : Images.SmallImages;
			if (lImages != null)
			{
				Size lImageSize = lImages.ImageSize;
				Rectangle lImgRect = new Rectangle(
					lRect.Left + (group.IsVisible ? OutlookBarConsts.DefaultImageOffset :
                        Math.Max((lRect.Width - lImageSize.Width) / 2, 0)),
					lRect.Top + Math.Max((lRect.Height - lImageSize.Height) / 2, 0),
					lImageSize.Width, lImageSize.Height);
				// Text moves to the right of the image only when PaintImage returns true for a
				// visible group; otherwise it keeps the default left offset.
				if (PaintImage(painter, hitTestInfo, lImages, group.ImageIndex, ref lImgRect) && group.IsVisible)
					lTextRect = new Rectangle(lImgRect.Right + OutlookBarConsts.DefaultTextOffset, lRect.Top,
						lRect.Right - OutlookBarConsts.DefaultImageOffset * 2, lRect.Height);
			}
			if (group.IsVisible)
				painter.DrawText(group.Text, lTextRect, TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
		}

		protected virtual void PaintBottomBar(Common.IViewPainter painter, Common.IHitTestInfo hitTestInfo)
		{
			Rectangle lRect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref lRect, true);
		}

		/// <summary>
		/// Draws the header strip above the group content, then lines along its top and left edges
		/// over the edge already drawn.
		/// </summary>
		protected virtual void PaintSelectedGroup(Common.IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo)
		{
			Rectangle lRect = hitTestInfo.Rectangle;
			painter.DrawEdge(ref lRect, true);
			Rectangle lTextRect = new Rectangle(
				lRect.Left + OutlookBarConsts.DefaultTextOffset, lRect.Top,
				lRect.Right - OutlookBarConsts.DefaultImageOffset, lRect.Height);
			painter.DrawText(hitTestInfo.Group.Text, lTextRect, TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
			painter.DrawLine(lRect.Left, lRect.Top, lRect.Right, lRect.Top);
			painter.DrawLine(lRect.Left, lRect.Top, lRect.Left, lRect.Bottom - 1);
		}

		/// <summary>
		/// Tests in a fixed order and stops at the first match: the selected header, each group,
		/// the bottom bar, then the splitter. Groups come before the bottom bar because collapsed
		/// group icons lie inside the bar's rectangle and must win there.
		/// </summary>
		public override bool GetHitTest(int xPos, int yPos, IOutlookBarHitTestInfo hitTestInfo)
		{
			if (TestArea(OutlookBarHitTest.View, hitTestInfo, xPos, yPos))
			{
				// Points inside the view area but outside the client width count as no hit.
				if ((xPos < 0) || (xPos >= ClientRectangle.Width))
				{
					hitTestInfo.HitTest = OutlookBarHitTest.NoWhere;
					return false;
				}
				if (SelectedGroup != null)
				{
					hitTestInfo.Group = SelectedGroup;
					if (TestArea(OutlookBarHitTest.SelectedGroup, hitTestInfo, xPos, yPos))
						return true;
				}
				foreach (IOutlookBarGroup lGroup in groups)
				{
					hitTestInfo.Group = lGroup;
					if (TestArea(OutlookBarHitTest.Group, hitTestInfo, xPos, yPos))
						return true;
				}
				if (TestArea(OutlookBarHitTest.BottomBar, hitTestInfo, xPos, yPos))
					return true;
				if (TestArea(OutlookBarHitTest.Splitter, hitTestInfo, xPos, yPos))
					return true;
			}
			hitTestInfo.HitTest = OutlookBarHitTest.NoWhere;
			return false;
		}

		public override bool GetHitRect(IOutlookBarHitTestInfo hitTestInfo)
		{
			// The base view gets the first chance; these cases are computed only when it returns
			// false.
			bool result = base.GetHitRect(hitTestInfo);
			if (!result)
			{
				Rectangle lRect = ClientRectangle;
				switch (hitTestInfo.HitTest)
				{
					case OutlookBarHitTest.View:
						hitTestInfo.Rectangle = lRect;
						result = true;
						break;
					case OutlookBarHitTest.SelectedGroup:
						if (SelectedGroup != null)
						{
							// SelectedGroupHeight is zero when ShowGroupHeader is off, which
							// yields an empty rectangle.
							lRect.Height = SelectedGroupHeight;
							hitTestInfo.Rectangle = lRect;
							result = true;
						}
						break;
					case OutlookBarHitTest.BottomBar:
						lRect.Y = ClientRectangle.Height - GroupHeight;
						lRect.Height = GroupHeight;
						hitTestInfo.Rectangle = lRect;
						result = true;
						break;
					case OutlookBarHitTest.Splitter:
						hitTestInfo.Rectangle = new Rectangle(lRect.Left, SplitterPosition, lRect.Width, Splitter.Height);
						result = true;
						break;
					// Visible headers stack upward from the bottom bar, the last visible group
					// lowest, each later visible group pushing this one up a row. With client
					// height 300 and GroupHeight 30, GroupAreaPosition is 270, so group 0 followed
					// by two visible groups gets Y = 270 - 30 - 60 = 180.
					case OutlookBarHitTest.Group:
					{
						int lGroupHeight = GroupHeight;
						if (hitTestInfo.Group.IsVisible)
						{
							int lPos = GroupAreaPosition - GroupHeight;
							int lCount = hitTestInfo.Group.Index + 1;
							for (var i = lCount; i < groups.Count; i++)
								if (groups[i].IsVisible)
									lPos -= lGroupHeight;
							lRect.Y = lPos;
							lRect.Height = lGroupHeight;
							hitTestInfo.Rectangle = lRect;
						}
						else
						{
							// Collapsed groups become icon slots in the bottom bar, filled
							// leftward from the right edge with the last group rightmost; each
							// later collapsed group moves this one a slot left, and the slot is
							// inset one pixel top and bottom.
							int lPos = ClientRectangle.Height - GroupHeight;
							int lWidth = CollapsedGroupWidth;
							int lLeft = ClientRectangle.Right - (lWidth + OutlookBarConsts.DefaultImageOffset);
							int lCount = hitTestInfo.Group.Index + 1;
							for (var i = lCount; i < groups.Count; i++)
								if (!groups[i].IsVisible)
									lLeft -= lWidth;
							hitTestInfo.Rectangle = new Rectangle(lLeft, lPos + 1, lWidth, GroupHeight - 2);
						}
						result = true;
					}
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Picks the style per area. A group uses a hot style while the mouse pointer is inside its
		/// rectangle, and the active variants when it is the selected group.
		/// </summary>
		protected override void InitPainter(Common.IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo)
		{
			base.InitPainter(painter, hitTestInfo);
			switch (hitTestInfo.HitTest)
			{
				case OutlookBarHitTest.View:
					painter.Style = Style.ViewStyle;
					break;
				case OutlookBarHitTest.SelectedGroup:
					painter.Style = Style.GroupsStyle.SelectedStyle;
					break;
				case OutlookBarHitTest.Group:
					Point p = PointToClient(Control.MousePosition);
					if (PointInRect(hitTestInfo.Rectangle, p))
                    {
                        painter.Style = hitTestInfo.Group == SelectedGroup ?
                            Style.GroupsStyle.ActiveHotStyle : Style.GroupsStyle.HotStyle;
                    }
					else 
                    {
                        painter.Style = hitTestInfo.Group == SelectedGroup ?
                            Style.GroupsStyle.ActiveStyle : Style.GroupsStyle.NormalStyle;
					}
					// Collapsed icons draw without a border, and without a background unless they
					// belong to the selected group.
					if (!hitTestInfo.Group.IsVisible)
					{
						if (!(hitTestInfo.Group == SelectedGroup))
							painter.Style.BrushStyle.Active = false;
						painter.Style.BorderStyle.Active = false;
					}
					break;
				case OutlookBarHitTest.BottomBar:
					painter.Style = Style.GroupsStyle.NormalStyle;
					break;
			}
			painter.Style.Init(hitTestInfo.Rectangle);
		}

		/// <summary>
		/// Row height is the taller of the font and the large images, plus DefaultTextOffset above
		/// and below.
		/// </summary>
		protected virtual int GroupHeight
		{
			get 
			{
				return (Images.Images != null ? Math.Max(Font.Height, Images.Images.ImageSize.Height) : Font.Height) +
					OutlookBarConsts.DefaultTextOffset * 2;
			}
		}

		/// <summary>
		/// Width of one bottom-bar icon slot: small images first, then large ones, each with
		/// DefaultImageOffset on both sides, or a fixed default when neither list is set.
		/// </summary>
		protected virtual int CollapsedGroupWidth
		{
			get
			{
				if (Images.SmallImages != null)
					return Images.SmallImages.ImageSize.Width + OutlookBarConsts.DefaultImageOffset * 2;
				else if (Images.Images != null)
					return Images.Images.ImageSize.Width + OutlookBarConsts.DefaultImageOffset * 2;
				else
					return OutlookBarConsts.DefaultCollapsedGroupWidth;
			}
		}

		protected virtual int SelectedGroupHeight
		{
			get 
			{
				return SelectedGroup != null && ShowGroupHeader ?
					Style.GroupsStyle.SelectedStyle.FontStyle.Font.Height + OutlookBarConsts.DefaultTextOffset * 2 :
					0;
			}
		}

		/// <summary>
		/// Space for group content: from the top of the bottom bar, subtract the header rows
		/// counted by GroupAreaHeight, the selected header and the splitter. With 270, three rows
		/// of 30, a 25-pixel header and a 5-pixel splitter, 270 - 90 - 25 - 5 = 150.
		/// </summary>
		protected virtual int ClientAreaHeight
		{
			get 
			{
				return GroupAreaPosition - GroupAreaHeight - SelectedGroupHeight - SplitterHeight;
			}
		}

		protected virtual int GroupAreaHeight
		{
			get { return (groups.Count - groups.CollapsedCount) * GroupHeight; }
		}

		/// <summary>
		/// Top edge of the bottom bar, which is one GroupHeight tall at the foot of the client
		/// area.
		/// </summary>
		protected virtual int GroupAreaPosition
		{
			get { return ClientRectangle.Height - GroupHeight; }
		}

		protected virtual int SplitterHeight
		{
			get { return splitter != null ? splitter.Height : 0; }
		}

		/// <summary>
		/// If a Before handler takes over the whole view, nothing else is painted. Otherwise
		/// background, selected header and bottom bar are drawn before the groups so collapsed
		/// icons land on top of the bar; one hit-test object is reused and reset before the final
		/// After call for the view.
		/// </summary>
		public override void PaintView(Common.IViewPainter painter, Rectangle rect)
		{
			base.PaintView(painter, rect);
			IOutlookBarHitTestInfo lOutlookBarhitTestInfo = new OutlookBarHitTestInfo();
			lOutlookBarhitTestInfo.HitTest = OutlookBarHitTest.View;
			lOutlookBarhitTestInfo.Rectangle = ClientRectangle;
			if (!OnCustomDraw(painter, DrawStage.Before, lOutlookBarhitTestInfo))
			{
				PaintViewBackground(painter, lOutlookBarhitTestInfo);
				if (SelectedGroup != null)
				{
					lOutlookBarhitTestInfo.HitTest = OutlookBarHitTest.SelectedGroup;
					lOutlookBarhitTestInfo.Group = SelectedGroup;
					if (GetHitRect(lOutlookBarhitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before, lOutlookBarhitTestInfo))
						{
							PaintSelectedGroup(painter, lOutlookBarhitTestInfo);
							OnCustomDraw(painter, DrawStage.After, lOutlookBarhitTestInfo);
						}
					}
				}
				lOutlookBarhitTestInfo.HitTest = OutlookBarHitTest.BottomBar;
				if (GetHitRect(lOutlookBarhitTestInfo))
				{
					if (!OnCustomDraw(painter, DrawStage.Before, lOutlookBarhitTestInfo))
					{
						PaintBottomBar(painter, lOutlookBarhitTestInfo);
						OnCustomDraw(painter, DrawStage.After, lOutlookBarhitTestInfo);
					}
				}
				foreach (IOutlookBarGroup group in Groups)
				{
					lOutlookBarhitTestInfo.HitTest = OutlookBarHitTest.Group;
					lOutlookBarhitTestInfo.Group = group;
					if (GetHitRect(lOutlookBarhitTestInfo))
					{
						if (!OnCustomDraw(painter, DrawStage.Before, lOutlookBarhitTestInfo))
						{
							PaintGroup(painter, lOutlookBarhitTestInfo);
							OnCustomDraw(painter, DrawStage.After, lOutlookBarhitTestInfo);
						}
					}
				}
				lOutlookBarhitTestInfo.Init();
				lOutlookBarhitTestInfo.HitTest = OutlookBarHitTest.View;
				lOutlookBarhitTestInfo.Rectangle = ClientRectangle;
				OnCustomDraw(painter, DrawStage.After, lOutlookBarhitTestInfo);
			}
		}

		/// <summary>
		/// The mouse coordinates are relative to the splitter, so they go through screen
		/// coordinates into this control's space before snapping.
		/// </summary>
		private void HandleSplitterMove(object sender, MouseEventArgs e)
		{
			Point lPoint = splitter.PointToScreen(new Point(e.X, e.Y));
			lPoint = PointToClient(lPoint);
			int lPos = lPoint.Y;
			// A position that fails to snap leaves the splitter where it is.
			if (IsValidSplitterMove(ref lPos))
			{
				splitter.Top = lPos;
				UpdateSplitterPosition(lPos);
			}
		}

		protected virtual IOutlookBarSplitter CreateSplitter()
		{
			IOutlookBarSplitter lSplitter = new OutlookBarSplitter(this);
			lSplitter.Parent = this;
			lSplitter.BringToFront();
			lSplitter.Moved += new MouseEventHandler(HandleSplitterMove);
			return lSplitter;
		}

		/// <summary>
		/// Candidate positions start at the bottom of the header area and step up one GroupHeight,
		/// never above lTop, the lower of room for every group plus one and the tallest content. A
		/// drag within DefaultSplitterOffset of a candidate snaps to it; one above lTop snaps to
		/// the highest candidate. Example: GroupAreaPosition 270, GroupHeight 30, splitter 5, three
		/// groups, totalHeight 100 give lTop 150 and candidates 265, 235, 205, 175; a drag to 140
		/// snaps to 175.
		/// </summary>
		protected virtual bool IsValidSplitterMove(ref int position)
		{
			int lGroupHeight = GroupHeight;
			int lTop = Math.Max(GroupAreaPosition - (groups.Count + 1) * lGroupHeight,
				totalHeight);
			int lBot = GroupAreaPosition - Splitter.Height;
			while (lBot >= lTop)
			{
				if (Math.Abs(position - lBot) < OutlookBarConsts.DefaultSplitterOffset)
				{
					position = lBot;
					return true;
				}
				if ((position < lTop) && (lBot - lGroupHeight < lTop))
				{
					position = lBot;
					return true;
				}
				lBot = lBot - lGroupHeight;
			}
			return false;
		}

		/// <summary>
		/// Walks group slots downward from just below the splitter; a group whose slot starts above
		/// the bottom bar is marked Expanded, the rest are not. With the splitter at 235, height 5
		/// and maxPos 270, the first slot at 240 expands and the next at 270 does not. EndUpdate
		/// runs in finally even if a setter throws.
		/// </summary>
		protected virtual void UpdateSplitterPosition(int position)
		{
			BeginUpdate();
			try 
			{
				splitter.Top = position;
				position = position + splitter.Height;
				int maxPos = ClientRectangle.Height - GroupHeight;
				int groupHeight = GroupHeight;
				foreach (IOutlookBarGroup group in groups)
				{
					group.Expanded = position < maxPos;
					position = position + groupHeight;
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// UpdateLayout returns early without a handle, so the first layout happens here once the
		/// handle exists.
		/// </summary>
		protected override void CreateHandle()
		{
			base.CreateHandle();
			UpdateLayout();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateLayout();
		}

		/// <summary>
		/// A group is selected and GroupClick raised only when the group under the release is the
		/// same object as HitObject; handlers receive the new selection.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			IOutlookBarHitTestInfo lHitTestInfo = new OutlookBarHitTestInfo();
			lHitTestInfo.Init();
			if (GetHitTest(e.X, e.Y, lHitTestInfo)) 
			{
				switch (lHitTestInfo.HitTest)
				{
					case OutlookBarHitTest.Group:
                        if (lHitTestInfo.Group == HitObject)
                        {
                            SelectedGroup = lHitTestInfo.Group;
                            if (fGroupClick != null)
                                fGroupClick(this, new GroupClickEventArgs(SelectedGroup));
                        }
						break;
				}
			}
		}

		/// <summary>
		/// Headers stay visible only while the tallest content plus the selected header still fits
		/// above them: each expanded group that fits reserves a row and lowers the limit, and once
		/// one fails the limit stops moving, so every later group fails too. Example: limit 235,
		/// rows of 30, content 180: the first two expanded groups fit at 235 and 205, the third
		/// fails at 175.
		/// </summary>
		public override void UpdateLayout()
		{
			if (!IsHandleCreated)
				return;
			IOutlookBarHitTestInfo lHitTestInfo = new OutlookBarHitTestInfo();
			lHitTestInfo.Init();
			int lGroupHeight = GroupHeight;
			int lBottomPos = GroupAreaPosition;
			// The starting limit leaves one row and the splitter above the bottom bar.
			int lMaxGroupPos = lBottomPos - lGroupHeight - Splitter.Height;
			totalHeight = 0;
			foreach (IOutlookBarGroup group in groups)
			{
				group.Width = Width;
				group.UpdateLayout();
			}
			foreach (IOutlookBarGroup group in groups)
				totalHeight = Math.Max(totalHeight, group.ContentHeight);
			totalHeight += SelectedGroupHeight;
			foreach (IOutlookBarGroup group in groups)
			{
				group.IsVisible = group.Expanded && !(totalHeight > lMaxGroupPos);
				if (group.IsVisible)
					lMaxGroupPos = lMaxGroupPos - lGroupHeight;
			}
			lGroupHeight = ClientAreaHeight;
			// Every group gets the same content rectangle below the selected header; only the
			// selected group is shown and brought to the front.
			foreach (IOutlookBarGroup group in groups)
			{
				group.Bounds = new Rectangle(0, SelectedGroupHeight, Width, lGroupHeight);
				group.Visible = group == SelectedGroup;
				if (group.Visible)
					group.BringToFront();
			}
			lHitTestInfo.HitTest = OutlookBarHitTest.Splitter;
			if (GetHitRect(lHitTestInfo))
				Splitter.Bounds = lHitTestInfo.Rectangle;
			Invalidate();
		}

		protected override Size DefaultSize
		{
			get 
			{
				return new Size(OutlookBarConsts.DefaultOutlookBarWidth, OutlookBarConsts.DefaultOutlookBarHeight);
			}
		}

		protected virtual int SplitterPosition
		{
			get { return GroupAreaPosition - GroupAreaHeight - SplitterHeight; }
		}

		/// <summary>
		/// Created on first access, which parents it to this control and subscribes to its Moved
		/// event.
		/// </summary>
		protected virtual IOutlookBarSplitter Splitter
		{
			get
			{
				if (splitter == null)
					splitter = CreateSplitter();
				return splitter;
			}
		}
		#endregion
	}
}
