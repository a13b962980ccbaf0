/*
 * Declares a disposable painter that views draw through. BeginPaint takes the GDI+ Graphics and
 * EndPaint is its closing call. Between them the interface offers several kinds of drawing: text
 * placed at a point, in a rectangle, or in a rectangle with an offset, optionally with
 * TextFormatFlags and an opaque switch; vertical text; filled and outlined rectangles, polygons
 * and paths; edges, lines and images from an ImageList. StringWidth measures text. The current
 * IItemStyle is held as settable state next to these calls, and FontHeight is read-only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace VelneNo.Scheduler.Common
{
  public interface IViewPainter : IDisposable
	{
		void BeginPaint(Graphics graphics);
		void EndPaint();
		void DrawText(string text, int xPos, int yPos);
		void DrawText(string text, int xPos, int yPos, TextFormatFlags format);
    void DrawText(string text, int xPos, int yPos, TextFormatFlags format, bool opaque);
    
    void DrawText(string text, Rectangle rect);
		void DrawText(string text, Rectangle rect, TextFormatFlags format);
    void DrawText(string text, Rectangle rect, TextFormatFlags format, bool opaque);
    void DrawText(string text, Rectangle rect, int xPos, int yPos);
		void DrawText(string text, Rectangle rect, int xPos, int yPos, TextFormatFlags format);
		void DrawText(string text, Rectangle rect, int xPos, int yPos, TextFormatFlags format, bool opaque);

    void DrawVertText(string text, Rectangle rect);

    void FillRectangle(Rectangle rect);
    void FillRectangle(int xPos1, int yPos1, int xPos2, int yPos2);
    void FillPolygon(Point[] points);
    void FillPath(GraphicsPath path);

    void DrawRectangle(Rectangle rect);
    void DrawRectangle(int xPos1, int yPos1, int xPos2, int yPos2);
    void DrawPolygon(Point[] points, bool fill);
    /// <summary>
    /// The rectangle is passed by ref, so an implementation can write an adjusted rectangle back
    /// into the caller's variable.
    /// </summary>
    void DrawEdge(ref Rectangle rect, bool fill);

    void DrawLine(int xPos1, int yPos1, int xPos2, int yPos2);
    void DrawImage(ImageList images, int index, Rectangle rect);

    /// <summary>
    /// Returns the width as an int, for layout measured before drawing.
    /// </summary>
    int StringWidth(string text);
		Styles.IItemStyle Style
		{
			get;
			set;
		}
    int FontHeight
    {
      get;
    }
  }
}
