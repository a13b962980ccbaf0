/*
 * Declares the serialization hooks. ISerializationInfo has Load and FixupReferences against an
 * owner object. IXmlExport and IXmlImport are opened by a Begin call on a TextWriter or TextReader
 * with user data, advanced by Write or Read, which return a bool, and closed by an End call.
 */
using System.IO;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server.Serialization
{
  public interface ISerializationInfo
  {
    void Load();
    void FixupReferences(object owner);
  }

  public interface IXmlExport
  {

    void BeginWrite(TextWriter writer, object userData);
    void EndWrite();
    bool Write();

  }

  public interface IXmlImport
  {

    void BeginRead(TextReader reader, object userData);
    void EndRead();
    bool Read();

  }
}
