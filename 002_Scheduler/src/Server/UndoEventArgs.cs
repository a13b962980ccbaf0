/*
 * Event data carrying one undo record, fixed at construction and exposed read-only.
 */
using System;

namespace VelneNo.Scheduler.Server
{
	public class UndoEventArgs : EventArgs
	{
		IEventUndoData undoData;

		public UndoEventArgs(IEventUndoData undoData)
		{
			this.undoData = undoData;
		}

		public IEventUndoData UndoData
		{
			get { return undoData; }
		}
	}
}
