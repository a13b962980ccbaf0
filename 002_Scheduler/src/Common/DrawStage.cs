namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// An item draw stage
	/// </summary>
	public enum DrawStage
	{
		/// <summary>
		/// begin draw stage
		/// </summary>
		Before,
		/// <summary>
		/// end draw stage
		/// </summary>
		After
	}
}
