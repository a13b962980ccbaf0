/*
 * Lists the undo record kinds: add, delete, modify, and a block that groups several records.
 */
namespace VelneNo.Scheduler.Server
{
	public enum UndoOperation
	{
		Add,
		Delete,
		Modify,
    UndoBlock
	}
}
