/*
 * Declares the event server that owns the items. It creates items, checks CanAdd, CanChange and
 * CanDelete, and adds, deletes and reports changed items. It also manages recurrent items and
 * fills separate started and ended lists of reminder items. It holds the alarm, silent and
 * read-only settings. Undo, import and export come from the interfaces it extends.
 */
using System;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
  public interface IEventServer :
		IEventNotify, INotify, IUpdate, IEventUndo, IImport, IExport, IDisposable
	{
    IEventItem CreateItem();
    IEventItem CreateItem(IEventServer owner);
    bool CanChange(IEventItem item);
		bool CanAdd(IEventItem item);
		bool CanDelete(IEventItem item);
    
		int Add(IEventItem item);
		void Delete(IEventItem item);
		void Changed(IEventItem item);
		bool Changing(IEventItem item);

		void Clear();

    void DeleteRecurrentItem(IEventItem item, bool clearAll);
    void ClearRecurrentItems(IEventItem item, bool clearAll);

    void RecurrentItemChanged(IEventItem item);
    void RecurrentItemDeleted(IEventItem item);

    /// <summary>
    /// Fills two caller-supplied lists, one of started items and one of ended items;
    /// includeRecurrent decides whether recurrent items are considered.
    /// </summary>
    void GetReminderItems(IEventItemList started, IEventItemList ended, bool includeRecurrent);
    
    void ResetAlarmEnabled();
    void ResetAlarmSoundPath();
    void ResetSilent();
    void ResetReadOnly();

    IEventItems Items
    {
      get;
    }
    bool AlarmEnabled
    {
			get;
			set;
    }
    string AlarmSoundPath
    {
			get;
			set;
    }
    bool Silent
    {
      get;
			set;
    }
    bool ReadOnly
    {
			get;
			set;
    }
		ISerializationInfo SerializationInfo
		{
			get;
			set;
		}

    /// <summary>
    /// Add, delete and change each have two events. ItemAdding, ItemDeleting and ItemChanging carry
    /// ActionEventArgs, while ItemAdded, ItemDeleted and ItemChanged carry EventNotifyEventArgs.
    /// </summary>
    event EventHandler<AlarmEventArgs> Alarm;
    event EventHandler<ActionEventArgs> ItemAdding;
    event EventHandler<ActionEventArgs> ItemDeleting;
    event EventHandler<ActionEventArgs> ItemChanging;
    event EventHandler<EventNotifyEventArgs> ItemAdded;
    event EventHandler<EventNotifyEventArgs> ItemDeleted;
    event EventHandler<EventNotifyEventArgs> ItemChanged;
  }
}
