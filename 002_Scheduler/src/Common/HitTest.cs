namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Hit test values.
	/// </summary>
	public enum HitTest
	{
		/// <summary>
		/// NoWhere is zero, the default, and means the point hit nothing.
		/// </summary>
		NoWhere,
		View,
	}
}
