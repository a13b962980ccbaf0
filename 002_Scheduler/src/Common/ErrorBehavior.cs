using System;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// The self events error behavior.
	/// </summary>
	public enum ErrorBehavior
	{
		/// <summary>
		/// Message is zero, so it is the default value of this enum.
		/// </summary>
		Message,
		Exception,
		None
	}
}
