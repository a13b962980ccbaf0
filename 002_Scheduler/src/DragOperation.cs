namespace VelneNo.Scheduler
{
	/// <summary>
	/// Drag operations.
	/// </summary>
	public enum DragOperation
	{
		/// <summary>
		/// None is zero, the default, and means no drag is in progress.
		/// </summary>
		None,
		DragLeft,
		DragRight,
		DragTop,
		DragBottom,
		Drag,
	}
}
