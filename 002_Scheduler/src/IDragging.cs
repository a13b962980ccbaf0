/*
 * Drag support contract with a read-only current drag operation and a switch for whether dragging
 * is allowed.
 */
namespace VelneNo.Scheduler
{
	public interface IDragging
	{
		void ResetDragOperation();
		void ResetAllowDrag();
		DragOperation DragOperation
		{
			get;
		}
		bool AllowDrag
		{
			get;
			set;
		}
	}
}
