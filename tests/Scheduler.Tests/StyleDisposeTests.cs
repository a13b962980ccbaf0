/*
 * Checks that disposing one of a style and its clone leaves the other's pen or font usable, by
 * drawing with it on a small bitmap, so the clone must not share the object the other still relies
 * on.
 */
using System;
using System.Drawing;
using VelneNo.Scheduler.Common.Styles;
using Xunit;

namespace Scheduler.Tests
{
    public class StyleDisposeTests
    {
        /// <summary>
        /// A null argument skips that draw, so each call tests only the pen or only the font.
        /// </summary>
        static void DrawWith(Pen pen, Font font)
        {
            using (Bitmap bitmap = new Bitmap(20, 20))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                if (pen != null)
                    graphics.DrawLine(pen, 0, 0, 10, 10);
                if (font != null)
                    graphics.DrawString("Wg", font, Brushes.Black, 0, 0);
            }
        }

        [Fact]
        public void DisposingAPenStyleLeavesItsCloneAndItsSourceAPenToDrawWith()
        {
            PenItemStyle source = new PenItemStyle();
            IPenItemStyle clone = (IPenItemStyle)source.Clone();
            clone.Dispose();
            DrawWith(source.Pen, null);

            // The reverse order: a fresh clone must keep its pen after the source is disposed.
            clone = (IPenItemStyle)source.Clone();
            source.Dispose();
            DrawWith(clone.Pen, null);
        }

        [Fact]
        public void DisposingAFontStyleLeavesTheFontItWasGivenByAssignToItsSource()
        {
            FontItemStyle source = new FontItemStyle();
            IFontItemStyle clone = (IFontItemStyle)source.Clone();
            clone.Dispose();
            DrawWith(null, source.Font);
        }
    }
}
