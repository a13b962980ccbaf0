namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Control view looks.
	/// </summary>
	public enum ControlViewLook
	{
		/// <summary>
		/// Office2007 is zero, so it is the default value of this enum.
		/// </summary>
		Office2007,
		Office2010,
	}
}
