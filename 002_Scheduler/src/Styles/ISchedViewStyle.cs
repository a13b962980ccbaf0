/*
 * Declares the style contract for a day or calendar view. It extends the same three inherited
 * interfaces as the month view, adding button styles and previous/next date styles.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	/// <summary>
	/// Day or CalendarView style.
	/// </summary>
	public interface ISchedViewStyle : IEventViewStyle, IDateViewStyle, IItemLabelStyle
	{
		void ResetButtonStyle();
		void ResetButtonActiveStyle();
		void ResetButtonHotStyle();
		void ResetButtonActiveHotStyle();
		void ResetPrevNextDateStyle();
		void ResetPrevNextDateHotStyle();

		/// <summary>
		/// The four button styles cover each pairing of active and hot, so a renderer picks one by
		/// both states.
		/// </summary>
		IItemStyle ButtonStyle {get; set;}
		IItemStyle ButtonActiveStyle {get; set;}
		IItemStyle ButtonHotStyle {get; set;}
		IItemStyle ButtonActiveHotStyle {get; set;}
		IItemStyle PrevNextDateStyle {get; set;}
		IItemStyle PrevNextDateHotStyle {get; set;}
	}
}
