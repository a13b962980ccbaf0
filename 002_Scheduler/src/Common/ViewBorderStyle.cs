/*
 * Lists the border styles a view can use, from None to System.
 */
namespace VelneNo.Scheduler.Common
{
  public enum ViewBorderStyle
  {
    None,
    Fixed3D,
    FixedSingle,
    System
  }
}
