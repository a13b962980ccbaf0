/*
 * Week days as flags, one bit per day, so several days can be combined into one value.
 */
using System;

namespace VelneNo.Scheduler.Common
{
  [Flags]
  public enum WeekDay
  {
    None = 0x00,
    Sunday = 0x01,
    Monday = 0x02,
    Tuesday = 0x04,
    Wednesday = 0x08,
    Thursday = 0x10,
    Friday = 0x020,
    Saturday = 0x040,
  }
}
