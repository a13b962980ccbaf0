/*
 * Lists the reasons IEventNotify.Update can pass along with a changed item.
 */
namespace VelneNo.Scheduler.Common
{
  public enum NotifyReason
  {
    None,
    Add,
    Delete,
    Modify,
    Display,
    Invalidate,
    Unknown
  }
}
