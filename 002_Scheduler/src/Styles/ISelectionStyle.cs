/*
 * Declares the selection style contract shared by views: active, inactive and drag item styles. It
 * has whole-object Reset, Assign and Clone, plus notification, update and disposal through
 * inherited interfaces.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	/// <summary>
	/// Basic interface that expose common views selection properties.
	/// </summary>
	public interface ISelectionStyle : INotify, INotifier, IUpdate, System.IDisposable
	{
		/// <summary>
		/// Covers the whole object, unlike the three per-style Reset methods below.
		/// </summary>
		void Reset();

		void Assign(ISelectionStyle source);
		ISelectionStyle Clone();

		void ResetActiveStyle();
		void ResetInactiveStyle();
		void ResetDragStyle();

		IItemStyle ActiveStyle {get; set;}
		IItemStyle InactiveStyle {get; set;}
		IItemStyle DragStyle {get; set;}
	}
}
