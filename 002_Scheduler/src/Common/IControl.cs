/*
 * Interface over the public members of a Windows Forms Control, so code can work with views
 * through an interface instead of the concrete class. Because the names and signatures match
 * Control's own public members, a class deriving from Control that declares this interface gets
 * those members from its base. It also extends IComponent, so implementers take part in component
 * containment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Full control interface
	/// </summary>
	public interface IControl : IComponent
	{
		Graphics CreateGraphics();
		void Invalidate();
		/// <summary>
		/// The Invalidate overloads accept a whole control, a rectangle or a region, and the last
		/// overload adds a flag for whether child controls are repainted too.
		/// </summary>
		void Invalidate(Rectangle rect);
		void Invalidate(Region region);
		void Invalidate(Region region, bool invalidateChildren);
		void Refresh();
		/// <summary>
		/// PointToClient and PointToScreen convert a point between screen coordinates and this
		/// control's client coordinates.
		/// </summary>
		Point PointToClient(Point point);
		Point PointToScreen(Point point);
		bool Focus();
		Form FindForm();
		void BringToFront();
		bool CanFocus
		{
			get;
		}
		DockStyle Dock
		{
			get;
			set;
		}
		bool Visible
		{
			get;
			set;
		}
		Point Location
		{
			get;
			set;
		}
		Size Size
		{
			get;
			set;
		}
		AnchorStyles Anchor
		{
			get;
			set;
		}
		int Left
		{
			get;
			set;
		}
		int Top
		{
			get;
			set;
		}
		int Width
		{
			get;
			set;
		}
		int Height
		{
			get;
			set;
		}
		Rectangle Bounds
		{
			get;
			set;
		}
		Region Region
		{
			get;
			set;
		}
		Rectangle ClientRectangle
		{
			get;
		}
		Color ForeColor
		{
			get;
			set;
		}
		Color BackColor
		{
			get;
			set;
		}
		Image BackgroundImage
		{
			get;
			set;
		}
		Font Font
		{
			get;
			set;
		}
		Control Parent
		{
			get;
			set;
		}
		bool Focused
		{
			get;
		}
		bool Enabled
		{
			get;
			set;
		}
		string Text
		{
			get;
			set;
		}
		IntPtr Handle
		{
			get;
		}
		bool IsHandleCreated
		{
			get;
		}
		bool Created
		{
			get;
		}
		ContextMenu ContextMenu
		{
			get;
			set;
		}
		ContextMenuStrip ContextMenuStrip
		{
			get;
			set;
		}
		event EventHandler Click;
	}
}
