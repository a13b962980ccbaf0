/*
 * Lists the kinds an event item can have, from Free to Other.
 */
namespace VelneNo.Scheduler.Server
{
	public enum ItemKind
	{
		Free,
		Busy,
		Tentative,
		Absent,
		Other
	}
}
