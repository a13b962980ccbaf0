/*
 * Lists an item's recurrence state: none, recurring, canceled recurrence or deleted recurrence.
 */
namespace VelneNo.Scheduler.Server
{
  public enum RecurrenceType
  {
    None,
    Recurrence,
    CanceledRecurrence,
    DeletedRecurrence
  }
}
