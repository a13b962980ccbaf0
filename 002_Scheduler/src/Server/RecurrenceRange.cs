/*
 * Lists the units a recurrence can be measured in: day, week, month or year.
 */
namespace VelneNo.Scheduler.Server
{
  public enum RecurrenceRange
  {
    Day,
    Week,
    Month,
    Year
  }
}
