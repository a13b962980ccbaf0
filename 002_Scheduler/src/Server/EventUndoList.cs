/*
 * A list of IEventUndoData entries exposed as IEventUndoList, adding nothing beyond the List
 * behavior it inherits.
 */
using System.Collections.Generic;

namespace VelneNo.Scheduler.Server
{
	public class EventUndoList : List<IEventUndoData>, IEventUndoList
	{
		#region Constructors & Destructors

		#region EventUndoList()

		public EventUndoList() : base()
		{
		}

		#endregion EventUndoList()

		#endregion Constructors & Destructors
	}
}
