using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Paints with its own IItemStyle on the Graphics set by BeginPaint. Only StringWidth works
	/// outside BeginPaint/EndPaint, using a memory DC.
	/// </summary>
	public class ViewPainter : IViewPainter
	{
		private IntPtr measureDC;
		private Graphics measureGraphics;
		private Graphics graphics;
		private IItemStyle style;
		public ViewPainter()
		{
			// The painter owns this style for its whole life; the Style setter copies into it
			// rather than replacing it.
			style = new ViewPainterStyle(); 

			// The screen DC is needed only to create a compatible memory DC, and is released at
			// once in finally.
			IntPtr dc = NativeMethods.GetDC(IntPtr.Zero);
			try
			{
				measureDC = NativeMethods.CreateCompatibleDC(dc);
				// Lets StringWidth measure text when no paint Graphics is set.
				measureGraphics = Graphics.FromHdc(measureDC);
			}
			finally
			{
				NativeMethods.ReleaseDC(IntPtr.Zero, dc);
			}
		}

		~ViewPainter()
		{
			// The memory DC is a raw handle, so Dispose(false) still deletes it.
			Dispose(false);
		}

		#region Methods
		private void DrawShadow(IShadowItemStyle shadowStyle, GraphicsPath path)
		{
			// The painter's brush is swapped for the shadow brush so FillPath can be reused. The
			// brush and the transform are restored in finally.
			Brush prev = Style.BrushStyle.Brush;
			GraphicsState state = graphics.Save();
			SolidBrush brush = new SolidBrush(shadowStyle.Color);
			try
			{
				Style.BrushStyle.Brush = brush;
				for (int i = 0; i < Consts.DefaultShadowSize; i++)
				{
					//transparency is 100 percents out of the 255 - the max value to which the transparency depth cat be brought.
					brush.Color = Color.FromArgb((Consts.DefaultShadowSize - i) * (shadowStyle.Transparency * 255/100) / Consts.DefaultShadowSize, shadowStyle.Color);
					FillPath(path);
					// Each pass is moved one more pixel down and right; the offsets add up until
					// Restore.
					graphics.TranslateTransform(1, 1);
				}
			}
			finally
			{
				Style.BrushStyle.Brush = prev;
				brush.Dispose();
				graphics.Restore(state);
			}
		}

		private void DrawBorder(IBorderItemStyle borderStyle, Rectangle rect)
		{
			// Insets by half the pen width so the pen, which is centred on the line, stays inside
			// rect.
			AdjustRect(borderStyle, ref rect, borderStyle.BorderWidth / 2);
			if (borderStyle.BorderWidth % 2 != 0)
			{
				// DrawRectangle covers Width+1 pixels, so odd widths shrink one more. For example,
				// width 3 with All turns (0,0,100,50) into (1,1,97,47).
				rect.Width -= 1;
				rect.Height -= 1;
			}
			// With an even width, lines on partial sides are extended one pixel at each end.
			int indent = borderStyle.BorderWidth % 2 != 0 ? 0 : 1;
			switch (borderStyle.BorderShape)
			{
				case BorderShape.Rectangle:
				{
					//indent added to rect because 3D borders line width may be more than pen line width.
					if (borderStyle.BorderSide == Border3DSide.All)
						graphics.DrawRectangle(borderStyle.Pen, rect);
					else
					{
						if ((borderStyle.BorderSide & Border3DSide.Top) != 0)
							graphics.DrawLine(borderStyle.Pen, rect.Left - indent, rect.Top, rect.Right + indent, rect.Top);
						if ((borderStyle.BorderSide & Border3DSide.Right) != 0)
							graphics.DrawLine(borderStyle.Pen, rect.Right, rect.Top - indent, rect.Right, rect.Bottom + indent);
						if ((borderStyle.BorderSide & Border3DSide.Bottom) != 0)
							graphics.DrawLine(borderStyle.Pen, rect.Left - indent, rect.Bottom, rect.Right + indent, rect.Bottom);
						if ((borderStyle.BorderSide & Border3DSide.Left) != 0)
							graphics.DrawLine(borderStyle.Pen, rect.Left, rect.Top - indent, rect.Left, rect.Bottom + indent);
					}

					break;
				}
				case BorderShape.Ellipse:
				{
					graphics.DrawArc(borderStyle.Pen, rect, 0 , 360);
					break;
				}
				case BorderShape.RoundRect:
				{
					// The radius is capped at half the shorter side so opposite arcs cannot
					// overlap. For example, a 20x10 rect gives at most 5.
					int defCorner = Math.Min(StylesConsts.DefaultBorderCorner, Math.Min(rect.Width, rect.Height) / 2);
					// Corners come from BorderCorners and sides from BorderSide, so an arc is
					// drawn even when its adjoining sides are off.
					int cornerTop_Left     = (borderStyle.BorderCorners & BorderCorner.TopLeft) != 0 ? defCorner : 0;
					int cornerTop_Right    = (borderStyle.BorderCorners & BorderCorner.TopRight) != 0 ? defCorner : 0;
					int cornerBottom_Left  = (borderStyle.BorderCorners & BorderCorner.BottomLeft) != 0 ? defCorner : 0;
					int cornerBottom_Right = (borderStyle.BorderCorners & BorderCorner.BottomRight) != 0 ? defCorner : 0;

					if ((borderStyle.BorderSide & Border3DSide.Top) != 0)
						graphics.DrawLine(borderStyle.Pen, rect.Left + cornerTop_Left, rect.Top, rect.Right - cornerTop_Right, rect.Top);
					if (cornerTop_Right != 0) 
						graphics.DrawArc(borderStyle.Pen, rect.Right - cornerTop_Right * 2, rect.Top, cornerTop_Right * 2, cornerTop_Right * 2, 270, 90);

					if ((borderStyle.BorderSide & Border3DSide.Right) != 0)
						graphics.DrawLine(borderStyle.Pen, rect.Right, rect.Top + cornerTop_Right, rect.Right, rect.Bottom - cornerBottom_Right);
					if (cornerBottom_Right != 0) 
						graphics.DrawArc(borderStyle.Pen, rect.Right - cornerBottom_Right * 2, rect.Bottom - cornerBottom_Right * 2, cornerBottom_Right * 2, cornerBottom_Right * 2, 0, 90);

					if ((borderStyle.BorderSide & Border3DSide.Bottom) != 0)
						graphics.DrawLine(borderStyle.Pen, rect.Right - cornerBottom_Right, rect.Bottom, rect.Left + cornerBottom_Left, rect.Bottom);
					if (cornerBottom_Left != 0) 
						graphics.DrawArc(borderStyle.Pen, rect.Left, rect.Bottom - cornerBottom_Left * 2, cornerBottom_Left * 2, cornerBottom_Left * 2, 90, 90);

					if ((borderStyle.BorderSide & Border3DSide.Left) != 0)
						graphics.DrawLine(borderStyle.Pen, rect.Left, rect.Bottom - cornerBottom_Left, rect.Left, rect.Top + cornerTop_Left);
					if (cornerTop_Left != 0) 
						graphics.DrawArc(borderStyle.Pen, rect.Left, rect.Top, cornerTop_Left * 2, cornerTop_Left * 2, 180, 90);

					break;
				}
			}
		}

		/// <summary>
		/// Uses the same inset as DrawBorder so the shadow and fill match the drawn border. The
		/// caller disposes the path.
		/// </summary>
		private static GraphicsPath CreateBorderPath(IBorderItemStyle borderStyle, Rectangle rect)
		{
			GraphicsPath path = new GraphicsPath();

			AdjustRect(borderStyle, ref rect, borderStyle.BorderWidth / 2);
			if (borderStyle.BorderWidth % 2 != 0)
			{
				rect.Width -= 1;
				rect.Height -= 1;
			}

			switch (borderStyle.BorderShape)
			{
				case BorderShape.Rectangle:
				{
					Rectangle r = rect;
					r.Width -= 1;
					r.Height -= 1;

					if (borderStyle.BorderSide == Border3DSide.All)
						path.AddRectangle(r);
					else
					{
						if ((borderStyle.BorderSide & Border3DSide.Top) != 0)
							path.AddLine(r.Left, r.Top, r.Right, r.Top);
						if ((borderStyle.BorderSide & Border3DSide.Right) != 0)
							path.AddLine(r.Right, r.Top, r.Right, r.Bottom);
						if ((borderStyle.BorderSide & Border3DSide.Bottom) != 0)
							path.AddLine(r.Right, r.Bottom, r.Left, r.Bottom);
						if ((borderStyle.BorderSide & Border3DSide.Left) != 0)
							path.AddLine(r.Left, r.Bottom, r.Left, r.Top);
					}
					break;
				}
				case BorderShape.Ellipse:
					// A full 360-degree arc gives the closed ellipse.
					path.AddArc(rect, 0, 360);
					break;

				case BorderShape.RoundRect:
				{
					int defCorner = Math.Min(StylesConsts.DefaultBorderCorner, Math.Min(rect.Width, rect.Height) / 2);
					int cornerTop_Left     = (borderStyle.BorderCorners & BorderCorner.TopLeft) != 0 ? defCorner : 0;
					int cornerTop_Right    = (borderStyle.BorderCorners & BorderCorner.TopRight) != 0 ? defCorner : 0;
					int cornerBottom_Left  = (borderStyle.BorderCorners & BorderCorner.BottomLeft) != 0 ? defCorner : 0;
					int cornerBottom_Right = (borderStyle.BorderCorners & BorderCorner.BottomRight) != 0 ? defCorner : 0;
					
					{
						// Unlike DrawBorder, all four sides are added here whatever BorderSide
						// says.
						path.AddLine(rect.Left + cornerTop_Left, rect.Top, rect.Right - cornerTop_Right, rect.Top);
						if (cornerTop_Right != 0) 
							path.AddArc(rect.Right - cornerTop_Right * 2, rect.Top, cornerTop_Right * 2, cornerTop_Right * 2, 270, 90);

						path.AddLine(rect.Right, rect.Top + cornerTop_Right, rect.Right, rect.Bottom - cornerBottom_Right);
						if (cornerBottom_Right != 0) 
							path.AddArc(rect.Right - cornerBottom_Right * 2, rect.Bottom - cornerBottom_Right * 2, cornerBottom_Right * 2, cornerBottom_Right * 2, 0 , 90);

						path.AddLine(rect.Right - cornerBottom_Right, rect.Bottom, rect.Left + cornerBottom_Left, rect.Bottom);
						if (cornerBottom_Left != 0) 
							path.AddArc(rect.Left, rect.Bottom - cornerBottom_Left * 2, cornerBottom_Left * 2, cornerBottom_Left * 2, 90 , 90);

						path.AddLine(rect.Left, rect.Bottom - cornerBottom_Left, rect.Left, rect.Top + cornerTop_Left);
						if (cornerTop_Left != 0) 
							path.AddArc(rect.Left, rect.Top, cornerTop_Left * 2, cornerTop_Left * 2, 180, 90);
					}
					break;
				}
			}
			
			return path;
		}

		/// <summary>
		/// Shrinks rect by borderWidth on each flagged side. For example, Top|Left with 2 turns
		/// (0,0,100,50) into (2,2,98,48).
		/// </summary>
		private static void AdjustRect(IBorderItemStyle borderStyle, ref Rectangle rect, int borderWidth)
		{
			Border3DSide borders = borderStyle.BorderSide;
			if (borders == Border3DSide.All)
				rect.Inflate(-borderWidth, -borderWidth);
			else
			{
				if ((borders & Border3DSide.Top) != 0)
				{
					rect.Y += borderWidth;
					rect.Height -= borderWidth;
				}
				if ((borders & Border3DSide.Bottom) != 0)
					rect.Height -= borderWidth;
				if ((borders & Border3DSide.Left) != 0)
				{
					rect.X += borderWidth;
					rect.Width -= borderWidth;
				}
				if ((borders & Border3DSide.Right) != 0)
					rect.Width -= borderWidth;
			}
		}
		#endregion

		#region IViewPainter Members
		/// <summary>
		/// Begins the drawing operations.
		/// </summary>
		/// <param name="graphics"></param>
		public virtual void BeginPaint(Graphics graphics)
		{
			// The Graphics is not owned here. Every drawing method except StringWidth needs this
			// call first.
			this.graphics = graphics;
		}

		/// <summary>
		/// Ends the drawing operations.
		/// </summary>
		public virtual void EndPaint()
		{
			this.graphics = null;
		}

		/// <summary>
		/// Measures the width, in pixels, of the specified text using the current font.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public virtual int StringWidth(string text)
		{
			return TextRenderer.MeasureText(graphics != null ? graphics : measureGraphics, text, Style.FontStyle.Font).Width;
		}

		/// <summary>
		/// Fills the interior of a rectangle using the current brush settings.
		/// </summary>
		/// <param name="rect"></param>
		public virtual void FillRectangle(Rectangle rect)
		{
			// Draw returning true in the Before stage means the brush style painted it itself, so
			// the default fill is skipped. After always runs.
			if (!Style.BrushStyle.Draw(graphics, rect, DrawStage.Before))
				graphics.FillRectangle(Style.BrushStyle.Brush, rect);
			Style.BrushStyle.Draw(graphics, rect, DrawStage.After);
		}

		/// <summary>
		/// Fills the interior of a rectangle using the current brush settings.
		/// </summary>
		/// <param name="xPos1"></param>
		/// <param name="yPos1"></param>
		/// <param name="xPos2"></param>
		/// <param name="yPos2"></param>
		public virtual void FillRectangle(int xPos1, int yPos1, int xPos2, int yPos2)
		{
			// Takes corner points, so (10,20,30,50) becomes a rect at 10,20 sized 20x30.
			FillRectangle(new Rectangle(xPos1, yPos1, xPos2 - xPos1, yPos2 - yPos1));
		}

		/// <summary>
		/// Fills the interior of a polygon using the current brush settings.
		/// </summary>
		/// <param name="points"></param>
		public virtual void FillPolygon(Point[] points)
		{
			if (!Style.BrushStyle.Draw(graphics, points, DrawStage.Before))
				graphics.FillPolygon(Style.BrushStyle.Brush, points);
			Style.BrushStyle.Draw(graphics, points, DrawStage.After);
		}

		/// <summary>
		/// Draws a polygon with the current pen settings. 
		/// </summary>
		/// <param name="points"></param>
		/// <param name="fill">Indicates whether the polygon should be filled with current brush. True if filled.</param>
		public virtual void DrawPolygon(Point[] points, bool fill)
		{
			// Smoothing is set for this call only and restored in finally.
			SmoothingMode prevSmoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			try
			{
				if (fill && Style.BrushStyle.Active)
					FillPolygon(points);
				if (style.BorderStyle.Active)
				{
					if (!Style.PenStyle.Draw(graphics, points, DrawStage.Before))
						graphics.DrawPolygon(style.PenStyle.Pen, points);
					Style.PenStyle.Draw(graphics, points, DrawStage.After);
				}
			}
			finally
			{
				graphics.SmoothingMode = prevSmoothingMode;
			}
		}

		/// <summary>
		/// FillPath
		/// </summary>
		/// <param name="path"></param>
		public void FillPath(GraphicsPath path)
		{
			if (!Style.BrushStyle.Draw(graphics, path, DrawStage.Before))
				graphics.FillPath(Style.BrushStyle.Brush, path);
			Style.BrushStyle.Draw(graphics, path, DrawStage.After);
		}

		/// <summary>
		/// Draws the outline of a rectangle using the current pen settings.
		/// </summary>
		/// <param name="rect"></param>
		public virtual void DrawRectangle(Rectangle rect)
		{
			if (!Style.PenStyle.Draw(graphics, rect, DrawStage.Before))
				graphics.DrawRectangle(Style.PenStyle.Pen, rect);
			Style.PenStyle.Draw(graphics, rect, DrawStage.After);
		}

		/// <summary>
		/// Draws the outline of a rectangle using the current pen settings.
		/// </summary>
		/// <param name="xPos1"></param>
		/// <param name="yPos1"></param>
		/// <param name="xPos2"></param>
		/// <param name="yPos2"></param>
		public virtual void DrawRectangle(int xPos1, int yPos1, int xPos2, int yPos2)
		{
			DrawRectangle(new Rectangle(xPos1, yPos1, xPos2 - xPos1, yPos2 - yPos1));
		}
		
		/// <summary>
		/// Draws the border of a rectangle using the ViewPainter style adjustments.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="fill"></param>
		public virtual void DrawEdge(ref Rectangle rect, bool fill)
		{
			// An empty rect draws nothing and leaves rect unchanged.
			if (rect.Width <= 0 ||rect.Height <= 0)
				return;

			IBrushItemStyle brushStyle   = Style.BrushStyle;
			IBorderItemStyle borderStyle = Style.BorderStyle;
			IShadowItemStyle shadowStyle = Style.ShadowStyle;
			if (borderStyle.Active || (fill && brushStyle.Active))
			{
				GraphicsPath path = CreateBorderPath(borderStyle, rect);

				// The shadow is drawn only with an active border, and first, so the fill and
				// border paint over it.
				if (shadowStyle.Active && borderStyle.Active)
				{
					if (!shadowStyle.Draw(graphics, rect, DrawStage.Before))
						DrawShadow(shadowStyle, path);
					shadowStyle.Draw(graphics, rect, DrawStage.After);
				}

				if (fill && brushStyle.Active)
				{
					// Hooks receive a Rectangle for rectangular borders and a GraphicsPath for the
					// others, so they must handle both.
					object obj = borderStyle.BorderShape == BorderShape.Rectangle ? (object)rect : (object)path;
					if (!brushStyle.Draw(graphics, obj, DrawStage.Before))
					{
						if (borderStyle.BorderShape == BorderShape.Rectangle)
							graphics.FillRectangle(brushStyle.Brush, rect);
						else
							graphics.FillPath(brushStyle.Brush, path);
					}
					brushStyle.Draw(graphics, obj, DrawStage.After);
				}

				if (borderStyle.Active)
				{
					if (!borderStyle.Draw(graphics, rect, DrawStage.Before))
						DrawBorder(borderStyle, rect);

					borderStyle.Draw(graphics, rect, DrawStage.After);

					// rect is passed by ref and comes back as the inner area. For example, All
					// with width 2 turns (0,0,100,50) into (2,2,96,46).
					AdjustRect(borderStyle, ref rect, borderStyle.BorderWidth);
				}
				path.Dispose();
			}
		}

		/// <summary>
		/// Draws a line, using the current pen settings.
		/// </summary>
		/// <param name="xPos1"></param>
		/// <param name="yPos1"></param>
		/// <param name="xPos2"></param>
		/// <param name="yPos2"></param>
		public virtual void DrawLine(int xPos1, int yPos1, int xPos2, int yPos2)
		{
			SmoothingMode prevSmoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			try
			{
				graphics.DrawLine(Style.PenStyle.Pen, xPos1, yPos1, xPos2, yPos2);
			}
			finally
			{
				graphics.SmoothingMode = prevSmoothingMode;
			}
		}

		/// <summary>
		/// Draws the image at the specified positions.
		/// </summary>
		/// <param name="images"></param>
		/// <param name="index"></param>
		/// <param name="rect"></param>
		public virtual void DrawImage(ImageList images, int index, Rectangle rect)
		{
			// An index out of range draws nothing. The image is drawn at its own size at the
			// rect's top-left; the rect size is ignored.
			if (index >= 0 && index < images.Images.Count)
				graphics.DrawImage(images.Images[index], rect.Left, rect.Top);
		}

		protected void DrawHand(Rectangle rect, double angle, int length)
		{
			// Integer division rounds the centre down.
			PointF center = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
			PointF point = center;
			// angle is in radians, with 0 pointing up and growing clockwise. For example, π/2 with
			// length 10 ends 10 pixels to the right.
			point.X += (int)(length * Math.Sin(angle));
			point.Y -= (int)(length * Math.Cos(angle));
			graphics.DrawLine(Style.PenStyle.Pen, center, point);
		}

		/// <summary>
		/// Draws the text.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		public virtual void DrawText(string text, int xPos, int yPos)
		{
			DrawText(text, xPos, yPos, TextFormatFlags.Default, false);
		}
		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		/// <param name="format"></param>
		public virtual void DrawText(string text, int xPos, int yPos, TextFormatFlags format)
		{
			DrawText(text, xPos, yPos, format, false);
		}
		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		/// <param name="format"></param>
		/// <param name="opaque"></param>
		public virtual void DrawText(string text, int xPos, int yPos, TextFormatFlags format, bool opaque)
		{
			if (opaque)
				TextRenderer.DrawText(graphics, text, Style.FontStyle.Font, new Point(xPos, yPos), Style.ColorStyle.Color, Style.BrushStyle.BackColor, format);
			else
				TextRenderer.DrawText(graphics, text, Style.FontStyle.Font, new Point(xPos, yPos), Style.ColorStyle.Color, format);
		}

		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		public virtual void DrawText(string text, Rectangle rect)
		{
			DrawText(text, rect, rect.Left, rect.Top, TextFormatFlags.Default, false);
		}

		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="format"></param>
		public virtual void DrawText(string text, Rectangle rect, TextFormatFlags format)
		{
			DrawText(text, rect, rect.Left, rect.Top, format, false);
		}

		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="format"></param>
		/// <param name="opaque"></param>
		public virtual void DrawText(string text, Rectangle rect, TextFormatFlags format, bool opaque)
		{
			DrawText(text, rect, rect.Left, rect.Top, format, opaque);
		}

		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		public virtual void DrawText(string text, Rectangle rect, int xPos, int yPos)
		{
			DrawText(text, rect, xPos, yPos, TextFormatFlags.Default, false);
		}

		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		/// <param name="format"></param>
		public virtual void DrawText(string text, Rectangle rect, int xPos, int yPos, TextFormatFlags format)
		{
			DrawText(text, rect, xPos, yPos, format, false);
		}

		/// <summary>
		/// DrawText
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		/// <param name="format"></param>
		/// <param name="opaque"></param>
		public virtual void DrawText(string text, Rectangle rect, int xPos, int yPos, TextFormatFlags format, bool opaque)
		{
			if (opaque)
			{	//must be used for copied text to erase prev image
				// When the text is offset, the whole rect is filled first so the area outside the
				// text box is cleared. Text then fills the rest: rect (0,0,100,20) at 10,5 gives
				// (10,5,90,15).
				if (rect.X != xPos || rect.Y != yPos)
				{
					FillRectangle(rect);
					TextRenderer.DrawText(graphics, text, Style.FontStyle.Font, new Rectangle(xPos, yPos, rect.Width + rect.X - xPos, rect.Height + rect.Y - yPos), Style.ColorStyle.Color, Style.BrushStyle.BackColor, format);
				}
				else
					TextRenderer.DrawText(graphics, text, Style.FontStyle.Font, rect, Style.ColorStyle.Color, Style.BrushStyle.BackColor, format);
			}
			else
				TextRenderer.DrawText(graphics, text, Style.FontStyle.Font, new Rectangle(xPos, yPos, rect.Width + rect.X - xPos, rect.Height + rect.Y - yPos), Style.ColorStyle.Color, format);
		}

		/// <summary>
		/// Draws vertically oriented text.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="rect"></param>
		public virtual void DrawVertText(string text, Rectangle rect)
		{
			// After these two steps, a point (u,v) is painted at (v, rect.Top+rect.Bottom-u), so
			// the text runs from bottom to top inside rect.
			graphics.RotateTransform(-90);
			graphics.TranslateTransform(0, rect.Top + rect.Bottom, MatrixOrder.Append);
			int width = StringWidth(text);
			// Centring along the rotated axis is clamped to 0, so text longer than rect starts at
			// the bottom edge.
			Point p = new Point(rect.Top + Math.Max(0, (rect.Height - width) / 2), rect.Left + (rect.Width - Style.FontStyle.Font.Height) / 2);
			using (Brush brush = new SolidBrush(Style.ColorStyle.Color))
				graphics.DrawString(text, Style.FontStyle.Font, brush, new Rectangle(p, new Size(rect.Height, rect.Width)));
			// This clears every transform, including any the caller had set before.
			graphics.ResetTransform();
		}

		/// <summary>
		/// Gets the style of this painter.
		/// </summary>
		public virtual IItemStyle Style
		{
			get { return style; }
			// Only active sub-styles of value are copied into the painter's own style; value
			// itself is not kept.
			set { style.Assign(value); }
		}

		/// <summary>
		/// Gets the height of the current font.
		/// </summary>
		public virtual int FontHeight
		{
			get { return style.FontStyle.Font.Height; }
		}
		#endregion

		#region Dispose
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (style != null)
				{
					style.Dispose();
					style = null;
				}
				if (measureGraphics != null)
				{
					// measureGraphics is created on measureDC, so it is disposed before the DC is
					// deleted.
					measureGraphics.Dispose();
					measureGraphics = null;
				}
			}
			// The DC is released on both paths, because the finalizer is the only release if
			// Dispose is never called.
			if (measureDC != IntPtr.Zero)
			{
				NativeMethods.DeleteDC(measureDC);
				measureDC = IntPtr.Zero;
			}
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
