/*
 * Bit flags for event view behavior, covering F2 handling, instant editing and scrolling while
 * dragging; they combine with bitwise OR.
 */
using System;

namespace VelneNo.Scheduler
{
	[Flags]
	public enum EventOptions
	{
		None = 0x0,
		WantF2Key = 0x1,
		InstantEdit = 0x2,
		ScrollOnDrag = 0x4,
	}
}
