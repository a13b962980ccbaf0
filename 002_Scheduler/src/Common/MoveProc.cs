/*
 * Declares MoveProc, a delegate with no parameters that returns a bool.
 */
namespace VelneNo.Scheduler.Common
{
  public delegate bool MoveProc();
}
