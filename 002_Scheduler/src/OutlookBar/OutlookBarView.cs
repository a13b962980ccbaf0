/*
 * Base view for an Outlook-style bar built on ControlView. It draws its own one-pixel frame during
 * non-client painting and tracks the group or section under the mouse so hover areas can be
 * repainted. It also remembers the group or section last pressed. The generic hit-test and painter
 * calls are routed to typed overloads that take IOutlookBarHitTestInfo. The typed GetHitTest,
 * GetHitRect and UpdateLayout do nothing here, so hover, press and layout behaviour come from
 * subclasses that override them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VelneNo.Scheduler.Common;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.Permissions;
using VelneNo.Scheduler.OutlookBar.Styles;

namespace VelneNo.Scheduler.OutlookBar {
  public class OutlookBarView : ControlView, IControl {
    #region GetImageIndex event handling
    /// <summary>
    /// Raised by OnGetImageIndex before PaintImage checks and draws an image, so a handler can
    /// replace the index to be drawn.
    /// </summary>
    public event EventHandler<GetImageIndexEventArgs> GetImageIndex;
    #endregion
    /// <summary>
    /// The group or section last pressed, set in OnMouseDown; a press on anything else leaves it
    /// unchanged.
    /// </summary>
    private object hitObject;
    /// <summary>
    /// Written by ActivateControl and the ActiveControl setter; nothing else in this class reads
    /// it.
    /// </summary>
    private Control activeControl;
    public OutlookBarView() {
    }
    public OutlookBarView(IContainer container) : base(container) {
    }
    #region IViewControl

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    protected override void WndProc(ref Message m) {
      // The non-client paint message; the frame is drawn after the default handler so that handler
      // cannot paint over it.
      const int WM_NCPAINT = 0x0085;
      switch (m.Msg) {
        case WM_NCPAINT:
          base.WndProc(ref m);
          if (BorderStyle == ViewBorderStyle.FixedSingle) {
            IntPtr hdc = NativeMethods.GetWindowDC(Handle);
            try {
              // Clips out everything except the outer one-pixel ring, so the rectangle drawn below
              // touches only the frame and never the client area.
              NativeMethods.ExcludeClipRect(hdc, 1, 1, Width - 1, Height - 1);
              Graphics g = Graphics.FromHdc(hdc);
              try {
                // Office2007 uses its own border colour; every other look uses the 2010 colour.
                switch (Look) {
                  case ControlViewLook.Office2007:
                    using (Pen pen = new Pen(OutlookBarStyles2007Consts.DefaultOutlookBorderColor))
                      g.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
                    break;
                  default:
                    using (Pen pen = new Pen(OutlookBarStyles2010Consts.DefaultOutlookBorderColor))
                      g.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
                    break;
                }
              }
              finally {
                // Disposed in the inner finally, so the Graphics is gone before the outer finally
                // releases the window DC it wraps.
                g.Dispose();
              }
            }
            finally {
              NativeMethods.ReleaseDC(Handle, hdc);
            }
          }
          break;
        default:
          base.WndProc(ref m);
          break;
      }
    }
    /// <summary>
    /// Every view update is handled as a full relayout.
    /// </summary>
    protected override void UpdateView() { UpdateLayout(); }
    public override void Notification(object sender, EventArgs e) {
      NotifyEventArgs args = e as NotifyEventArgs;
      // An Invalidate notification only repaints; every other notification reruns the layout,
      // including one whose args are not NotifyEventArgs.
      if ((args != null) && (args.Reason == NotifyReason.Invalidate))
        base.Invalidate();
      else
        UpdateLayout();
    }

    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);
      // Declared as the interface type so that the IOutlookBarHitTestInfo overload of GetHitTest
      // is chosen directly.
      IOutlookBarHitTestInfo ht = new OutlookBarHitTestInfo();
      ht.Init();
      if (GetHitTest(e.X, e.Y, ht)) {
        if (this.CanFocus)
          this.Focus();
        // Only group and section hits are remembered; other hit kinds keep the previous HitObject.
        switch (ht.HitTest) {
          case OutlookBarHitTest.Group:
            hitObject = ht.Group;
            break;
          case OutlookBarHitTest.Section:
            hitObject = ht.Section;
            break;
        }
      }
    }

    /// <summary>
    /// Rectangle of the group or section under the mouse, empty when there is none; kept so that
    /// only the old and new hover areas get repainted.
    /// </summary>
    Rectangle hitRect = Rectangle.Empty;
    protected override void OnMouseLeave(EventArgs e) {
      base.OnMouseLeave(e);
      // Leaving the control repaints the last hover area so its highlight is cleared.
      if (!hitRect.IsEmpty) {
        this.Invalidate(hitRect);
        hitRect = Rectangle.Empty;
      }
    }
    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);
      IOutlookBarHitTestInfo ht = new OutlookBarHitTestInfo();
      ht.Init();
      // Stays empty unless the pointer is over a group or section.
      Rectangle rect = Rectangle.Empty;
      if (GetHitTest(e.X, e.Y, ht)) {
        switch (ht.HitTest) {
          case OutlookBarHitTest.Group:
          case OutlookBarHitTest.Section:
            rect = ht.Rectangle;
            break;
        }
      }
      // Repaints only when the hover target changes: moving from section A to section B
      // invalidates A's rectangle and then B's, while moving within A does nothing.
      if (!hitRect.Equals(rect)) {
        if (!hitRect.IsEmpty) this.Invalidate(hitRect);
        hitRect = rect;
        if (!hitRect.IsEmpty) this.Invalidate(hitRect);
      }
    }

    protected object HitObject {
      get { return hitObject; }
    }
    #region Layout
    #region Paint routines
    /// <summary>
    /// Only the width is checked against the image size, and the index must be a valid position in
    /// the image list.
    /// </summary>
    protected virtual bool CanPaintImage(ImageList images, int index, Rectangle rect) {
      if (images == null) return false;
      Size sz = images.ImageSize;
      return ((rect.Width >= sz.Width) && (index >= 0) && (index < images.Images.Count));
    }
    /// <summary>
    /// Returns false without drawing when there is no list, when the resolved index is out of
    /// range, or when rect is too narrow.
    /// </summary>
    protected virtual bool PaintImage(IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo, ImageList images, int index, ref Rectangle rect) {
      if (images == null) return false;
      OnGetImageIndex(hitTestInfo, ref index);
      bool res = CanPaintImage(images, index, rect);
      if (res) {
        Size sz = images.ImageSize;
        // Drawn at the image's own size at the top-left corner of rect.
        painter.DrawImage(images, index, new Rectangle(rect.X, rect.Y, sz.Width, sz.Height));
        // Takes the image's width off the left of rect so the caller can draw after it: with X=10,
        // Width=100 and 16-pixel images, rect becomes X=26, Width=84.
        rect.X += sz.Width;
        rect.Width -= sz.Width;
      }
      return res;
    }
    protected virtual void PaintViewBackground(IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo) {
      Rectangle rect = hitTestInfo.Rectangle;
      // rect is a struct copy, so any change DrawEdge makes through ref stays local.
      painter.DrawEdge(ref rect, true);
    }
    #endregion
    /// <summary>
    /// Routes generic hit-test info to the typed overload; info of any other type leaves the
    /// painter untouched, because base.InitPainter is then not called.
    /// </summary>
    protected override void InitPainter(IViewPainter painter, IHitTestInfo hitTestInfo) {
      IOutlookBarHitTestInfo ht = hitTestInfo as IOutlookBarHitTestInfo;
      if (ht != null) InitPainter(painter, ht);
    }

    protected virtual void InitPainter(IViewPainter painter, IOutlookBarHitTestInfo hitTestInfo) {
      base.InitPainter(painter, hitTestInfo);
    }

    protected virtual bool TestArea(OutlookBarHitTest hitTest, IOutlookBarHitTestInfo hitTestInfo, int xPos, int yPos) {
      // The cast maps the OutlookBarHitTest value to the common HitTest by its numeric value.
      return base.TestArea((VelneNo.Scheduler.Common.HitTest)hitTest, hitTestInfo, xPos, yPos);
    }
    public override bool GetHitRect(IHitTestInfo hitTestInfo) {
      IOutlookBarHitTestInfo ti = hitTestInfo as IOutlookBarHitTestInfo;
      // Info that is not an IOutlookBarHitTestInfo falls back to the base implementation.
      return (ti == null) ? base.GetHitRect(hitTestInfo) : GetHitRect(ti);
    }
    public override bool GetHitTest(int xPos, int yPos, IHitTestInfo hitTestInfo) {
      IOutlookBarHitTestInfo ti = hitTestInfo as IOutlookBarHitTestInfo;
      return (ti == null) ? base.GetHitTest(xPos, yPos, hitTestInfo) : GetHitTest(xPos, yPos, ti);
    }
    /// <summary>
    /// Without subscribers the index comes back unchanged; otherwise all handlers share one args
    /// object, so the last ImageIndex set wins.
    /// </summary>
    public virtual void OnGetImageIndex(IHitTestInfo hitTestInfo, ref int index) {
      if (GetImageIndex != null) {
        GetImageIndexEventArgs args = new GetImageIndexEventArgs(hitTestInfo, index);
        GetImageIndex(this, args);
        index = args.ImageIndex;
      }
    }
    /// <summary>
    /// The default reports NoWhere and false, so OnMouseDown and OnMouseMove find nothing until a
    /// subclass overrides this.
    /// </summary>
    public virtual bool GetHitTest(int xPos, int yPos, IOutlookBarHitTestInfo hitTestInfo) {
      hitTestInfo.HitTest = OutlookBarHitTest.NoWhere;
      return false;
    }
    /// <summary>
    /// The default reports no rectangle; subclasses supply the real geometry.
    /// </summary>
    public virtual bool GetHitRect(IOutlookBarHitTestInfo hitTestInfo) { return false; }
    /// <summary>
    /// Empty here; UpdateView and Notification call it, so subclasses put their layout in the
    /// override.
    /// </summary>
    public virtual void UpdateLayout() { }
    #endregion
    #endregion
    /// <summary>
    /// Always accepts the control and reports success.
    /// </summary>
    public virtual bool ActivateControl(Control active) {
      this.activeControl = active;
      return true;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control ActiveControl {
      get { return activeControl; }
      set { activeControl = value; }
    }

    #region Dispose
    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }
    #endregion

    #region helper properties
    /// <summary>
    /// The IControl members below forward directly to this view's matching Control properties and
    /// its Click event.
    /// </summary>
    bool IControl.CanFocus { get { return this.CanFocus; } }
    bool IControl.Visible { get { return this.Visible; } set { this.Visible = value; } }
    Point IControl.Location { get { return this.Location; } set { this.Location = value; } }
    Size IControl.Size { get { return this.Size; } set { this.Size = value; } }
    int IControl.Left { get { return this.Left; } set { this.Left = value; } }
    int IControl.Top { get { return this.Top; } set { this.Top = value; } }
    int IControl.Width { get { return this.Width; } set { this.Width = value; } }
    int IControl.Height { get { return this.Height; } set { this.Height = value; } }
    Rectangle IControl.Bounds { get { return this.Bounds; } set { this.Bounds = value; } }
    Region IControl.Region { get { return this.Region; } set { this.Region = value; } }
    Rectangle IControl.ClientRectangle { get { return this.ClientRectangle; } }
    Control IControl.Parent { get { return this.Parent; } set { this.Parent = value; } }
    bool IControl.Enabled { get { return this.Enabled; } set { this.Enabled = value; } }
    bool IControl.IsHandleCreated { get { return this.IsHandleCreated; } }
    bool IControl.Created { get { return this.Created; } }
    event EventHandler IControl.Click { add { this.Click += value; } remove { this.Click -= value; } }
    #endregion
  }
}
