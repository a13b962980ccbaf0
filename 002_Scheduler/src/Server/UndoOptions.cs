/*
 * Flags choosing which operations are recorded for undo, and whether undo is grouped.
 */
using System;

namespace VelneNo.Scheduler.Server
{
  [Flags]
	public enum UndoOptions
	{
    None = 0x0,
		UndoAdd = 0x01,
		UndoDelete = 0x02,
		UndoModify = 0x04,
		GroupUndo = 0x08
	}
}
