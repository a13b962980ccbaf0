/*
 * Loads data from a file name, a stream or a text reader, each call returning a bool result.
 */
using System.IO;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Import interface.
	/// </summary>
	public interface IImport
	{
		bool LoadFile(string fileName);
		bool LoadStream(Stream stream);
		bool LoadStream(TextReader reader);
	}
}
