/*
 * Writes an event server's serialization info as XML to a text writer. BeginWrite stores the
 * writer and the server, Write serializes them, and EndWrite does nothing, so the caller keeps and
 * closes the writer.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server.Serialization
{
  public class XmlExport: IXmlExport
  {
    private TextWriter writer = null;
    private IEventServer server = null;

    public void BeginWrite(TextWriter writer, object userData)
    {
      this.writer = writer;

      // Any other user data leaves server null, and Write then returns false without writing.
      server = userData as IEventServer;
    }

    public void EndWrite()
    {
    }

    public bool Write()
    {
      if (server != null)
      {
        XmlSerializer ser = new XmlSerializer(typeof(XmlEventServerInfo));
        try
        {
          ser.Serialize(writer, server.SerializationInfo);
          return true;
        }
        catch (InvalidOperationException error)
        {
          ErrorHandler.Error(error);
          return false;
        }
      }
      else
        return false;
    }

  }
}
