/*
 * Declares undo and redo for the server: an undo list and a redo list, a limit, and UndoOptions
 * flags. Paired Disable/Enable, Begin/End and BeginUndoUpdate/EndUndoUpdate calls each return an
 * int. AddUndo records an operation on an item with extra data, and ItemUndo carries
 * UndoEventArgs.
 */
using System;

namespace VelneNo.Scheduler.Server
{
  public interface IEventUndo
	{
    void Undo();
    void Undo(IEventUndoData undoData);
    void Redo();
    bool CanUndo();
    bool CanRedo();
    void ClearUndo();
    void ClearRedo();

    int DisableUndo();
    int EnableUndo();
    int BeginUndo();
    int EndUndo();
    int BeginUndoUpdate();
    int EndUndoUpdate();

    void AddUndo(UndoOperation operation, IEventItem item, object data);

    void ResetUndoOptions();
    void ResetUndoLimit();

		UndoOptions UndoOptions
		{
			get;
			set;
		}
		int UndoLimit
		{
			get;
			set;
		}
		int UndoUpdateCount
		{
			get;
		}
		IEventUndoList UndoList
		{
			get;
		}
		IEventUndoList RedoList
		{
			get;
		}

    event EventHandler<UndoEventArgs> ItemUndo;
	}
}
