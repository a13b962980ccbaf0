/*
 * Declares styles for kinds of time: five item styles, each with its own Reset method, and
 * GetKindStyle, which returns the style for a given Server.ItemKind value.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	public interface ITimeKindStyle
	{
		IItemStyle GetKindStyle(Server.ItemKind kind);

		void ResetTimeFreeStyle();
		void ResetTimeTentativeStyle();
		void ResetTimeBusyStyle();
		void ResetTimeAbsentStyle();
		void ResetTimeUnknownStyle();

		IItemStyle TimeFreeStyle {get; set;}
		IItemStyle TimeTentativeStyle {get; set;}
		IItemStyle TimeBusyStyle {get; set;}
		IItemStyle TimeAbsentStyle {get; set;}
		IItemStyle TimeUnknownStyle {get; set;}
	}
}
