using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// The window and device context calls the views use, done with WinForms and System.Drawing
	/// (no user32 entry points: they work under Mono as under Windows).
	/// </summary>
	internal static class NativeMethods
	{
		public const int WM_NCPAINT = 0x85;
		public const int WM_SETCURSOR = 0x20;
		public const int WM_HSCROLL = 0x114;
		public const int WM_VSCROLL = 0x115;
		public const int WM_LBUTTONDOWN = 0x201;

		#region Device contexts
		// A device context is the HDC of a Graphics kept here until it is released (with the bitmap of a memory one).
		private static Dictionary<IntPtr, Graphics> graphicsOfDC = new Dictionary<IntPtr, Graphics>();
		private static Dictionary<IntPtr, Bitmap> bitmapOfDC = new Dictionary<IntPtr, Bitmap>();

		private static IntPtr AddDC(Graphics graphics)
		{
			// GetHdc holds the Graphics until ReleaseHdc, so the entry stays until DeleteDC
			// releases and disposes it.
			IntPtr hdc = graphics.GetHdc();
			// The maps are static and shared by all threads; this one lock guards both.
			lock (graphicsOfDC)
				graphicsOfDC[hdc] = graphics;
			return hdc;
		}

		/// <summary>
		/// Gets a device context of the window's client area, or a screen-like memory one for IntPtr.Zero.
		/// </summary>
		public static IntPtr GetDC(IntPtr hWnd)
		{
			Control control = Control.FromHandle(hWnd);
			// A handle that is not a control's, including IntPtr.Zero, gets a memory device
			// context.
			return control == null ? CreateCompatibleDC(IntPtr.Zero) : AddDC(control.CreateGraphics());
		}

		/// <summary>
		/// Gets a device context of the window. WinForms gives no access to the frame, so it is the client area's.
		/// </summary>
		public static IntPtr GetWindowDC(IntPtr hWnd)
		{
			return GetDC(hWnd);
		}

		/// <summary>
		/// Creates a memory device context (over a 1x1 bitmap), used for measuring.
		/// </summary>
		public static IntPtr CreateCompatibleDC(IntPtr hdc)
		{
			Bitmap bitmap = new Bitmap(1, 1);
			IntPtr result = AddDC(Graphics.FromImage(bitmap));
			lock (graphicsOfDC)
				bitmapOfDC[result] = bitmap;
			return result;
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hdc)
		{
			// The window handle is not used. The result is 1 when the context was released, and 0
			// when it is unknown.
			return DeleteDC(hdc) ? 1 : 0;
		}

		public static bool DeleteDC(IntPtr hdc)
		{
			Graphics graphics;
			Bitmap bitmap;
			lock (graphicsOfDC)
			{
				if (!graphicsOfDC.TryGetValue(hdc, out graphics))
					return false;
				graphicsOfDC.Remove(hdc);
				if (bitmapOfDC.TryGetValue(hdc, out bitmap))
					bitmapOfDC.Remove(hdc);
			}
			// Released outside the lock, and before Dispose.
			graphics.ReleaseHdc(hdc);
			graphics.Dispose();
			if (bitmap != null)
				bitmap.Dispose();
			return true;
		}

		/// <summary>
		/// A Graphics made from the device context does not take its clip, so there is nothing to exclude:
		/// the frame painters draw on the edge only.
		/// </summary>
		public static int ExcludeClipRect(IntPtr hdc, int left, int top, int right, int bottom)
		{
			return 1; // SIMPLEREGION
		}
		#endregion

		#region Mouse
		public static int GetDoubleClickTime()
		{
			return SystemInformation.DoubleClickTime;
		}

		/// <summary>
		/// A plain button-down is a first click. Mono counts clicks on until a button-up, which a modal dialog opened
		/// by a double-click takes, so its count is set back here (Windows has no such field).
		/// </summary>
		public static void ResetClickCount(Control control)
		{
			// Looked up on each call. Where the field does not exist, nothing is set.
			System.Reflection.FieldInfo clicks = typeof(Control).GetField("mouse_clicks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (clicks != null)
				clicks.SetValue(control, 1);
		}

		/// <summary>
		/// Sets the cursor until the next WM_SETCURSOR; IntPtr.Zero drops it.
		/// </summary>
		public static IntPtr SetCursor(IntPtr hCursor)
		{
			Cursor previous = Cursor.Current;
			Cursor.Current = hCursor == IntPtr.Zero ? null : new Cursor(hCursor);
			return previous != null ? previous.Handle : IntPtr.Zero;
		}
		#endregion

		#region Messages
		public static int LoWord(IntPtr value)
		{
			// Unsigned halves: lParam 0x00C80064 gives 100 here and 200 in HiWord. A negative
			// coordinate comes out as a large positive number, for example -1 as 65535.
			return (int)(value.ToInt64() & 0xFFFF);
		}

		public static int HiWord(IntPtr value)
		{
			return (int)((value.ToInt64() >> 16) & 0xFFFF);
		}

		/// <summary>
		/// Sends the message to the control's window procedure.
		/// </summary>
		public static void SendMessage(Control control, int msg, int wParam, int lParam)
		{
			Message m = Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
			// The message goes straight to the window procedure and is handled before this
			// returns. Reading Handle creates the window if it has none.
			control.WindowTarget.OnMessage(ref m);
		}
		#endregion

		#region Scroll bars
		// The window's scroll bars are ScrollBar controls docked in it (ControlView leaves them out of its
		// client rectangle). Their Scroll event sends WM_VSCROLL / WM_HSCROLL with the position and lParam 0,
		// as the window's own scroll bars do (the notifications of a scroll bar control carry its handle).
		private static ScrollBar GetScrollBar(IntPtr hWnd, bool vert, bool create)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return null;
			foreach (Control child in control.Controls)
				if (vert ? child is VScrollBar : child is HScrollBar)
					return (ScrollBar)child;
			if (!create)
				return null;
			ScrollBar bar = vert ? (ScrollBar)new WindowVScrollBar() : new WindowHScrollBar();
			bar.Dock = vert ? DockStyle.Right : DockStyle.Bottom;
			// Starts hidden; SetScrollBar decides when it shows.
			bar.Visible = false;
			bar.Scroll += delegate(object sender, ScrollEventArgs e)
			{
				// The low word is the scroll type and the high word the new position. Example:
				// ThumbTrack (5) at 300 gives 5 | (300 << 16).
				SendMessage(control, vert ? WM_VSCROLL : WM_HSCROLL, (int)e.Type | (e.NewValue << 16), 0);
				// Except while the thumb is dragged, the value the handler set through
				// SetScrollPos replaces the one WinForms worked out.
				if (e.Type != ScrollEventType.ThumbTrack)
					e.NewValue = bar.Value;
			};
			control.Controls.Add(bar);
			return bar;
		}

		// A window's scroll bars do not take the focus.
		private class WindowVScrollBar : VScrollBar
		{
			public WindowVScrollBar() { SetStyle(ControlStyles.Selectable, false); TabStop = false; }
		}

		private class WindowHScrollBar : HScrollBar
		{
			public WindowHScrollBar() { SetStyle(ControlStyles.Selectable, false); TabStop = false; }
		}

		/// <summary>
		/// Sets the range (0..max) and the page of the scroll bar; it is shown while the page is less than the range.
		/// </summary>
		public static void SetScrollBar(IntPtr hWnd, int max, int page, bool vert)
		{
			// A bar is created only when there is a range. With max 0 an existing bar is hidden
			// and a missing one is not created.
			ScrollBar bar = GetScrollBar(hWnd, vert, max > 0);
			if (bar == null)
				return;
			bar.Maximum = Math.Max(max, 0);
			bar.LargeChange = Math.Max(page, 1);
			// Example: max 500 with page 200 shows the bar; page 600 hides it.
			bar.Visible = max > 0 && page <= max;
		}

		public static void SetScrollPos(IntPtr hWnd, int pos, bool vert)
		{
			ScrollBar bar = GetScrollBar(hWnd, vert, false);
			if (bar != null)
				bar.Value = Math.Max(bar.Minimum, Math.Min(pos, bar.Maximum - bar.LargeChange + 1));
		}

		/// <summary>
		/// The SB_* codes have the numbers of <see cref="ScrollEventType"/>.
		/// </summary>
		public static ScrollEventType ScrollCodeToScrollType(int code)
		{
			return (ScrollEventType)code;
		}
		#endregion
	}
}
