/*
 * Flags for the transient states of a control view; each value is a distinct power of two, so
 * several states can be held in one value and tested with bitwise AND.
 */
using System;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Control view states.
	/// </summary>
	[Flags]
	public enum ControlViewState
	{
		None = 0x0,
		Selecting = 0x1,
		SelectionChanging = 0x2,
		EditorAllocated = 0x4,
		EditorShowing = 0x8,
		EditorHiding = 0x10,
		EditorMoving = 0x20,
		ShowEditorEvent = 0x40,
		UpScrolling = 0x80,
		DownScrolling = 0x100,
		DragScrolling = 0x200,
		Focusing = 0x400,
		Focused = 0x800,
		SelectItem = 0x1000,
		Hot = 0x2000,
		AppointmentUpdated = 0x4000,
		SelectionHasItem = 0x8000,
	}
}
