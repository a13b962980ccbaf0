/*
 * Gives the views a base control that draws only in OnPaint, handing a painter to the virtual
 * PaintView, and leaves hit testing, cursors and painting to overridable hooks that do nothing or
 * return false here. The style made by CreateStyle notifies the view, which repaints; the look and
 * border style setters pass their changes to the style or the window. BeginUpdate and EndUpdate,
 * or DisableUpdate and EnableUpdate, raise and lower a counter that holds back Update's repaint
 * until it is zero again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// The base of the views: a control painted through a <see cref="IViewPainter"/> with its style,
	/// look, border, state, hit testing and update counter.
	/// </summary>
	public class ControlView : Control, IControlView
	{
		#region Private fields
		private IContainer components;
		private IViewPainter painter;
		private IControlViewStyle style;
		private ControlViewLook look = Consts.DefaultControlViewLook;
		private ViewBorderStyle borderStyle = Consts.DefaultBorderStyle;
		private ControlViewState state = ControlViewState.None;
		/// <summary>
		/// Zero means updates run; each BeginUpdate or DisableUpdate must be paired with EndUpdate
		/// or EnableUpdate, as an extra closing call takes the count below zero and Update then
		/// does nothing until it is back at zero.
		/// </summary>
		private int updateCount;
		private EventHandler<CustomDrawEventArgs> customDraw;
		#endregion

		#region Constructors
		public ControlView(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public ControlView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// CreateStyle is virtual and called during construction, so an override runs before the
		/// derived constructor's body and must not rely on anything that body sets. The control
		/// styles make WinForms paint only in OnPaint, into a double buffer, and repaint the whole
		/// view on every resize.
		/// </summary>
		protected internal virtual void InitializeComponent()
		{
			components = new Container();
			painter = new ViewPainter();
			style = CreateStyle();
			style.AddNotifier(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		protected override void Dispose(bool disposing)
		{
			// A null style marks a finished dispose, so a second Dispose(true) skips releasing the
			// components, style and painter.
			if (disposing && style != null)
			{
				components.Dispose();
				style.RemoveNotifier(this);
				style.Dispose();
				style = null;
				painter.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Protected methods
		protected virtual IControlViewStyle CreateStyle()
		{
			return new ControlViewStyle();
		}

		protected virtual void OnStyleChanged()
		{
			Invalidate();
		}

		protected virtual void OnLookChanged()
		{
			Style.ViewStyle.Look = Look;
			Invalidate();
		}

		protected virtual void OnBorderStyleChanged()
		{
			// Window styles are read from CreateParams only when the handle is made, so
			// UpdateStyles rebuilds them; before a handle exists the new border is picked up at
			// creation.
			if (IsHandleCreated)
				UpdateStyles();
		}

		protected virtual void UpdateView()
		{
			Invalidate();
		}

		/// <summary>
		/// Sets the hit test and gets its rectangle (always written); true when the point is in it.
		/// </summary>
		protected virtual bool TestArea(HitTest hitTest, IHitTestInfo hitTestInfo, int xPos, int yPos)
		{
			// The point is tested only when GetHitRect found the area; Rectangle.Contains leaves
			// out the right and bottom edges, so for a rectangle at (10, 10) of size 100 by 20, y
			// = 29 is inside and y = 30 is not.
			hitTestInfo.HitTest = hitTest;
			return GetHitRect(hitTestInfo) && hitTestInfo.Rectangle.Contains(xPos, yPos);
		}

		/// <summary>
		/// Starts the painter's style afresh from the view style (styles are assigned over it, active parts only).
		/// </summary>
		protected virtual void InitPainter(IViewPainter painter, IHitTestInfo hitTestInfo)
		{
			painter.Style.Reset();
			painter.Style = Style.ViewStyle;
		}

		/// <summary>
		/// Sets the cursor for the point; true when it did (WM_SETCURSOR is then handled).
		/// </summary>
		protected virtual bool CheckCursor(Point point)
		{
			return false;
		}

		protected static bool PointInRect(Rectangle rect, Point point)
		{
			return rect.Contains(point);
		}

		protected IViewPainter Painter
		{
			get { return painter; }
		}

		protected IContainer Components
		{
			get { return components; }
		}

		protected override Size DefaultSize
		{
			get { return new Size(Consts.DefaultViewWidth, Consts.DefaultViewHeight); }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				switch (borderStyle)
				{
					case ViewBorderStyle.FixedSingle:
						cp.Style |= 0x800000; // WS_BORDER
						break;
					case ViewBorderStyle.Fixed3D:
						cp.ExStyle |= 0x200; // WS_EX_CLIENTEDGE
						break;
				}
				return cp;
			}
		}

		/// <summary>
		/// The client area without the scroll bars docked in the view, as Windows leaves its scroll bars out of it.
		/// </summary>
		public new Rectangle ClientRectangle
		{
			get
			{
				Rectangle rect = base.ClientRectangle;
				// Only visible scroll bars docked right or bottom are taken off: a 300 by 200
				// client area with a visible vertical bar 17 wide docked right gives 283 by 200.
				// Code reading the property through a Control reference gets the full area, as it
				// is declared new.
				foreach (Control control in Controls)
					if (control is ScrollBar && control.Visible)
					{
						if (control.Dock == DockStyle.Right)
							rect.Width -= control.Width;
						else if (control.Dock == DockStyle.Bottom)
							rect.Height -= control.Height;
					}
				return rect;
			}
		}

		/// <summary>
		/// WM_SETCURSOR (as Windows, not while the mouse is captured): the cursor set by the last one is dropped,
		/// then <see cref="CheckCursor"/> may set its own.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == NativeMethods.WM_LBUTTONDOWN)
				NativeMethods.ResetClickCount(this);
			if (m.Msg == NativeMethods.WM_SETCURSOR && !Capture)
			{
				NativeMethods.SetCursor(IntPtr.Zero);
				if (CheckCursor(PointToClient(MousePosition)))
				{
					// A result of 1 marks the cursor as set, and returning skips base handling,
					// which would replace it.
					m.Result = (IntPtr)1;
					return;
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// The background is not erased here: PaintView is the only painting, so anything it leaves
		/// undrawn is not cleared by the control.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			painter.BeginPaint(e.Graphics);
			try
			{
				PaintView(painter, e.ClipRectangle);
			}
			finally
			{
				painter.EndPaint();
			}
			base.OnPaint(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			State |= ControlViewState.Focused;
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			State &= ~ControlViewState.Focused;
			Invalidate();
			base.OnLostFocus(e);
		}
		#endregion

		#region IViewPaint
		public virtual void PaintView(IViewPainter painter, Rectangle rect)
		{
		}

		/// <summary>
		/// Sets the painter for the hit test (before) and raises <see cref="CustomDraw"/>; true when handled.
		/// </summary>
		public virtual bool OnCustomDraw(IViewPainter painter, DrawStage stage, IHitTestInfo hitTestInfo)
		{
			// The painter is set up only for the Before stage, so at the After stage it keeps
			// whatever style handlers left on it. The rectangle comes from the hit test info,
			// which the caller must already have filled, as GetHitRect does.
			if (stage == DrawStage.Before)
				InitPainter(painter, hitTestInfo);
			if (customDraw == null)
				return false;
			CustomDrawEventArgs e = new CustomDrawEventArgs(painter, stage, hitTestInfo.Rectangle, hitTestInfo);
			customDraw(this, e);
			return e.Handled;
		}

		public event EventHandler<CustomDrawEventArgs> CustomDraw
		{
			add { customDraw += value; }
			remove { customDraw -= value; }
		}
		#endregion

		#region IControlView
		public virtual void ResetBorderStyle()
		{
			BorderStyle = Consts.DefaultBorderStyle;
		}

		public virtual void Invalidate(HitTest hitTest)
		{
			// GetHitRect returns false in this class, so nothing is invalidated until a subclass
			// gives its areas rectangles.
			IHitTestInfo hitTestInfo = new HitTestInfo();
			hitTestInfo.HitTest = hitTest;
			if (GetHitRect(hitTestInfo))
				Invalidate(hitTestInfo.Rectangle);
		}

		public virtual bool GetHitTest(int xPos, int yPos, IHitTestInfo hitTestInfo)
		{
			return false;
		}

		public virtual bool GetHitRect(IHitTestInfo hitTestInfo)
		{
			return false;
		}

		[Category("Appearance")]
		public virtual ViewBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				if (borderStyle != value)
				{
					borderStyle = value;
					OnBorderStyleChanged();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IControlViewStyle Style
		{
			get { return style; }
			set
			{
				if (style != value)
				{
					style.RemoveNotifier(this);
					style = value;
					style.AddNotifier(this);
					OnStyleChanged();
				}
			}
		}

		[Category("Appearance")]
		public virtual ControlViewLook Look
		{
			get { return look; }
			set
			{
				if (look != value)
				{
					look = value;
					OnLookChanged();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ControlViewState State
		{
			get { return state; }
			set { state = value; }
		}
		#endregion

		#region IUpdate
		public virtual int BeginUpdate()
		{
			return ++updateCount;
		}

		public virtual int EndUpdate()
		{
			// Update runs only when this call brings the count back to zero, so nested pairs
			// repaint once at the outer end.
			if (--updateCount == 0)
				Update();
			return updateCount;
		}

		public virtual int DisableUpdate()
		{
			return ++updateCount;
		}

		/// <summary>
		/// Unlike EndUpdate, this never calls Update, so changes made meanwhile stay unpainted
		/// until something repaints the view.
		/// </summary>
		public virtual int EnableUpdate()
		{
			return --updateCount;
		}

		public new virtual void Update()
		{
			if (updateCount == 0)
				UpdateView();
		}

		[Browsable(false)]
		public virtual int UpdateCount
		{
			get { return updateCount; }
		}
		#endregion

		#region INotifier
		public virtual void Notification(object sender, EventArgs e)
		{
			Invalidate();
		}
		#endregion
	}
}
