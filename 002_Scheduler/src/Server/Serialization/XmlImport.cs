/*
 * Loads an event server's serialization info from XML text. BeginRead stores the reader and the
 * server taken from userData, and Read deserializes from that reader; EndRead does nothing.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using VelneNo.Scheduler.Common;

namespace VelneNo.Scheduler.Server.Serialization
{
  public class XmlImport: IXmlImport
  {
    private TextReader reader = null;
    private IEventServer server = null;
    
    public void BeginRead(TextReader reader, object userData)
    {
      this.reader = reader;

      server = userData as IEventServer;
    }
    
    public void EndRead()
    {
    }

    public bool Read()
    {
      // Read returns false when userData was not an IEventServer or when deserializing throws
      // InvalidOperationException; the error goes to ErrorHandler.
      if (server != null)
      {
        XmlSerializer ser = new XmlSerializer(typeof(XmlEventServerInfo));
        try
        {
          server.SerializationInfo = (ISerializationInfo) ser.Deserialize(reader);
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
