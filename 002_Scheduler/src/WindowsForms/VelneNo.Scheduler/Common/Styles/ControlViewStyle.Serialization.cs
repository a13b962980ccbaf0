using System;
using System.IO;

namespace VelneNo.Scheduler.Common.Styles
{
	public partial class ControlViewStyle
	{
		#region Serialization methods

		/// <summary>
		/// Reads the style from a text reader. Styles have no serializer in this library: nothing is read.
		/// </summary>
		public virtual bool LoadStream( TextReader reader )
		{
			return false;
		}

		/// <summary>
		/// Writes the style to a text writer. Styles have no serializer in this library: nothing is written.
		/// </summary>
		public virtual bool SaveStream( TextWriter writer )
		{
			return false;
		}

		#endregion
	}
}
