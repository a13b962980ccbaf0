using System.Xml.Serialization;

namespace VelneNo.Scheduler.Server.Serialization
{
  /// <summary>
  /// Represents an object to serialize and deserialize the server component state to and from XML.
  /// </summary>
  public class XmlEventServerInfo : ISerializationInfo
  {
    #region private fields
    /// <summary>
    /// This is null on a deserialized instance until FixupReferences runs.
    /// </summary>
    private IEventServer owner;
    /// <summary>
    /// This holds the items proxy only while no owner is attached, or as the latest snapshot taken
    /// by Load.
    /// </summary>
    private XmlEventItemsInfo items;
    #endregion	

    #region ISerializationInfo Members
    /// <summary>
    /// Loads the server component state from the associated <see cref="XmlEventServerInfo"/> instance.
    /// </summary>
    public void Load()
    {
      if (owner == null) return;      
      // The proxy is taken from the owner's item collection and loaded, so the snapshot reflects
      // the current items.
      items = Items;
      if (items != null) items.Load();
    }

    /// <summary>
    /// Fixes up deserialized references.
    /// </summary>
    /// <param name="owner">The server component instance being loaded with the XML 
    /// serialized state loaded to an instance of the <see cref="XmlEventServerInfo"/> class.</param>
    public void FixupReferences(object owner)
    {
      this.owner = (IEventServer)owner;
      // If the XML had no Items element, items is null and the setter leaves the owner's
      // collection untouched.
      Items = items;
    }
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlEventServerInfo"/> class.
    /// </summary>
    public XmlEventServerInfo(): base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlEventServerInfo"/> class.
    /// </summary>
    /// <param name="owner">The server component instance to be serialized/deserialized 
    /// to/from XML into an instance of the <see cref="XmlEventServerInfo"/> class.</param>
    public XmlEventServerInfo(IEventServer owner): this()
    {
      this.owner = owner;
    }

    /// <summary>
    /// Gets or sets the server component's <see cref="IEventItem"/> collection serialization
    /// information as an instance of the <see cref="XmlEventItemsInfo"/> class.
    /// </summary>
    public XmlEventItemsInfo Items
    {
      get 
      {
        // With an owner this returns the collection's own proxy, not the field. The cast throws
        // InvalidCastException if that proxy is of another type.
        return owner != null ? (XmlEventItemsInfo)owner.Items.SerializationInfo : items;
      }

      set 
      {
        items = value;
        if ((owner != null) && (value != null))
          owner.Items.SerializationInfo = value;
      }
    }
  }
}
