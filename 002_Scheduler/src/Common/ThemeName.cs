/*
 * Lists the color themes that can be chosen, including None and Custom.
 */
namespace VelneNo.Scheduler.Common
{
  public enum ThemeName
  {
    None,
    Blue,
    HomeStead,
    Metallic,
    Custom
  }
}
