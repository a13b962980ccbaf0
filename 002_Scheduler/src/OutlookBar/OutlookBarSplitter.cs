using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.OutlookBar.Styles;

namespace VelneNo.Scheduler.OutlookBar
{
	#region IOutlookBarSplitter
	/// <summary>
	/// Represents a splitter view of the <see cref="VelneNo.Scheduler.OutlookBar.IOutlookBar"/>.
	/// </summary>
	public class OutlookBarSplitter : ControlView, IOutlookBarSplitter
	{
		#region private fields
		
		private IOutlookBar outlookBar;
		#endregion

		#region public constructor
		/// <summary>
		/// Instantiate instance of <see cref="VelneNo.Scheduler.OutlookBar.OutlookBarSplitter"/>.
		/// </summary>
		public OutlookBarSplitter(IOutlookBar outlookBar) : base()
		{
			// May be null; PaintImage then draws no dots.
			this.outlookBar = outlookBar;
		}

		#endregion

		#region virtual protected methods
        /// <summary>
        /// A horizontal bar dragged up and down, hence the SizeNS cursor and the fixed default
        /// height.
        /// </summary>
        internal protected override void InitializeComponent()
		{
			base.InitializeComponent();
			BorderStyle = ViewBorderStyle.None;
			Cursor = Cursors.SizeNS;
            Height = OutlookBarConsts.DefaultSplitterHeight;
		}

		/// <summary>
		/// Paint image by specified splitter.
		/// </summary>
		/// <param name="painter"><see cref="VelneNo.Scheduler.Common.IViewPainter"/> that paints control view.</param>
		/// <param name="hitTestInfo">Instance of <see cref="VelneNo.Scheduler.Common.IHitTestInfo"/> that contains information about the current view.</param>
		protected virtual void PaintImage(IViewPainter painter, IHitTestInfo hitTestInfo)
		{
			if (outlookBar != null)
			{
				IOutlookBarImages outlookBarImages = outlookBar.Images;
				// Draws no dots when DotImageIndex is outside the image list, instead of failing
				// in DrawImage.
				if (outlookBarImages.DotImageIndex >= 0 && outlookBarImages.DotImageIndex < outlookBarImages.ViewImages.Images.Count)
				{
					Size imageSize = outlookBarImages.ViewImages.ImageSize;
					Rectangle rect = hitTestInfo.Rectangle;
					// Centres one image in the view. For example, a 100x8 rectangle with 4x4
					// images gives X 48 and Y 2.
					rect = new Rectangle(rect.Left + (rect.Width - imageSize.Width) / 2, rect.Top + (rect.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
					int dotSize = OutlookBarConsts.DefaultDotSize;
					// Shifts left by half the row width so the dots centre on that spot. With dot
					// size 4 and 3 dots, the shift is (12 - 4) / 2 = 4, giving dots at X 44, 48
					// and 52. Dots are spaced by DefaultDotSize, not by the image width.
					rect.X -= (dotSize * OutlookBarConsts.DefaultDotCount - OutlookBarConsts.DefaultDotSize) / 2;
					for (int i = 0; i < OutlookBarConsts.DefaultDotCount; i++)
					{
						painter.DrawImage(outlookBarImages.ViewImages, outlookBarImages.DotImageIndex, rect);
						rect.X += dotSize;
					}
				}
			}
		}

		/// <summary>
		/// Paint background for specified splitter.
		/// </summary>
		/// <param name="painter"><see cref="VelneNo.Scheduler.Common.IViewPainter"/> that paints control view.</param>
		/// <param name="hitTestInfo">Instance of <see cref="VelneNo.Scheduler.Common.IHitTestInfo"/> that contains information about the current view.</param>
		protected virtual void PaintSplitterBackground(IViewPainter painter, IHitTestInfo hitTestInfo)
		{
			Rectangle rect = hitTestInfo.Rectangle;
			switch (Look)
			{
				case (ControlViewLook.Office2007):
					// DrawEdge can adjust rect by reference, so the top line uses the adjusted
					// rectangle. PaintImage still centres on the unadjusted hitTestInfo.Rectangle.
					painter.DrawEdge(ref rect, true);
					painter.DrawLine(rect.Left, rect.Top, rect.Right, rect.Top);
					PaintImage(painter, hitTestInfo);
					break;
				case (ControlViewLook.Office2010):
					// The 2010 look fills the whole bar but draws the edge over the top half only,
					// with no dots. Any other look paints nothing here.
					painter.FillRectangle(rect);
					// Integer halving, so a height of 5 gives 2.
					rect.Height = rect.Height / 2;
					painter.DrawEdge(ref rect, false);
					break;
			}
		}

		/// <summary>
		/// Create instance of <see cref="VelneNo.Scheduler.Common.Styles.IControlViewStyle"/>.
		/// </summary>
		/// <returns>Instance of <see cref="VelneNo.Scheduler.Common.Styles.IControlViewStyle"/>.</returns>
		protected override IControlViewStyle CreateStyle()
		{
			return new OutlookBarSplitterStyle();
		}
		#endregion
		
		#region public methods
		/// <summary>
		/// Draws the view.
		/// </summary>
		/// <param name="painter"><see cref="VelneNo.Scheduler.Common.IViewPainter"/> that paints control view.</param>
		/// <param name="rect">A rectangle wich represents rectangle occupied by view in current Graphic.</param>
		public override void PaintView(IViewPainter painter, Rectangle rect)
		{
			base.PaintView (painter, rect);
			IHitTestInfo hitTestInfo = new HitTestInfo();
			hitTestInfo.HitTest = HitTest.View;
			hitTestInfo.Rectangle = ClientRectangle;
			// If the Before custom draw returns true, the default background and the After stage
			// are both skipped.
			if (!OnCustomDraw(painter, DrawStage.Before, hitTestInfo))
			{
				PaintSplitterBackground(painter, hitTestInfo);
				OnCustomDraw(painter, DrawStage.After, hitTestInfo);
			}
		}
		#endregion

		#region public events

		/// <summary>
		/// Occurs when the splitter is moved.
		/// </summary>
		public event MouseEventHandler Moved;
		#endregion
		#region protected override methods

		/// <summary>
		/// Raises the MouseDown event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Reads the static Control.MouseButtons rather than e.Button, and captures only while
			// the left button is down. Capture keeps move events arriving after the pointer leaves
			// the thin bar.
			if ((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) != 0)
			{
				Capture = true;
			}
		}

		/// <summary>
		/// Raises the MouseUp event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Releases capture on any button up, which ends Moved events.
			Capture = false;
		}

		/// <summary>
		/// Raises the MouseMove event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Moved fires only during a capture drag, and e carries coordinates relative to the
			// splitter.
			if (Capture && Moved != null) 
				Moved(this, e);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the System.ComponentModel.Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
		#endregion

		#region interface IControl
		/// <summary>
		/// Explicit IControl members forward to the members of the same name that this view
		/// inherits.
		/// </summary>
		bool IControl.CanFocus{get{return CanFocus;}}
		bool IControl.Visible{get{return Visible;}set{Visible = value;}}
		Point IControl.Location{get{return Location;}set{Location = value;}}
		Size IControl.Size{get{return Size;}set{Size = value;}}
		int IControl.Left{get{return Left;}set{Left = value;}}
		int IControl.Top{get{return Top;}set{Top = value;}}
		int IControl.Width{get{return Width;}set{Width = value;}}
		int IControl.Height{get{return Height;}set{Height = value;}}
		Rectangle IControl.Bounds{get{return Bounds;}set{Bounds = value;}}
		System.Drawing.Region IControl.Region{get{return Region;}set{Region = value;}}
		Rectangle IControl.ClientRectangle{get{return ClientRectangle;}}
		System.Windows.Forms.Control IControl.Parent{get{return Parent;}set{Parent = value;}}
		bool IControl.Enabled{get{return Enabled;}set{Enabled = value;}}
		bool IControl.IsHandleCreated{get{return IsHandleCreated;}}
		bool IControl.Created{get{return Created;}}
		event EventHandler IControl.Click{add{Click += value;}remove{Click -= value;}}
		#endregion
	}
	#endregion
}
