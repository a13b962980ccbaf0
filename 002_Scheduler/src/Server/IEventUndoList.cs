/*
 * A list of undo records that adds no members of its own to IList.
 */
using System.Collections.Generic;

namespace VelneNo.Scheduler.Server
{
  public interface IEventUndoList :
    IList<IEventUndoData>
	{
	}
}
