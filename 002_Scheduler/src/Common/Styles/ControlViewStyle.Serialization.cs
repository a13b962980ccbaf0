// Stand-in: the other half of the partial ControlViewStyle. The library has no style serializer and nothing
// loads or saves styles, so these two overloads read and write nothing (see README).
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
			// Always returns false, so LoadStream(Stream) and LoadFile report failure whatever the
			// reader holds.
			return false;
		}

		/// <summary>
		/// Writes the style to a text writer. Styles have no serializer in this library: nothing is written.
		/// </summary>
		public virtual bool SaveStream( TextWriter writer )
		{
			// Nothing is written and false is returned; SaveStream(Stream) does not check this
			// result.
			return false;
		}

		#endregion
	}
}
