/*
 * Default sizes, offsets, flags, a transparent color and image indexes for the outlook bar, held
 * as public static fields of a class whose private constructor prevents instances.
 */
using System.Drawing;

namespace VelneNo.Scheduler.OutlookBar
{
	public sealed class OutlookBarConsts
	{
		private OutlookBarConsts()
		{
		}

		/// <summary>
		/// None of these fields is readonly, so an assignment anywhere changes the default for
		/// every later reader.
		/// </summary>
		public static int DefaultOutlookBarWidth = 200;
		public static int DefaultOutlookBarHeight = 300;
		public static int DefaultGroupWidth = 200;
		public static int DefaultGroupHeight = 200;
		public static int DefaultSectionWidth = 200;
		public static int DefaultSectionHeight = 100;
		public static int DefaultCollapsedGroupWidth = 16;
		public static bool DefaultShowGroupHeader = false;
		public static int DefaultTextOffset = 4;
		public static int DefaultImageOffset = 2;
		public static int DefaultSplitterOffset = 4;
		public static int DefaultSplitterHeight = 10;
		public static Color DefaultTransparentColor = Color.Fuchsia;
		public static int DefaultDotSize = 4;
		public static int DefaultDotCount = 5;
		public static int DefaultDotImageIndex = 0;
		public static int DefaultExpandedImageIndex = 1;
		public static int DefaultCollapsedImageIndex = 2;
   }
}
