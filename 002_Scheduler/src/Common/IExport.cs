/*
 * Saves data to a file name, a stream or a text writer, each call returning a bool result.
 */
using System.IO;

namespace VelneNo.Scheduler.Common
{
	/// <summary>
	/// Export interface.
	/// </summary>
	public interface IExport
	{
		bool SaveFile(string fileName);
		bool SaveStream(Stream stream);
		bool SaveStream(TextWriter writer);
	}
}
