namespace VelneNo.Scheduler.Server
{
  /// <summary>
  /// Declares one undo record: the operation, the affected item, extra data, an update count and an
  /// undo state flag.
  /// </summary>
  public interface IEventUndoData
	{

		UndoOperation Operation
		{
			get;
			set;
		}
		int UpdateCount
		{
			get;
			set;
		}
		bool UndoState
		{
			get;
			set;
		}
		IEventItem Item
		{
			get;
			set;
		}
		object Data
		{
			get;
			set;
		}
	}
}
