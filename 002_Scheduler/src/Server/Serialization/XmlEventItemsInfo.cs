/*
 * Mirrors an event server's item list for XML serialization as an array of XmlEventItemInfo
 * elements. With a server attached, reading Items builds the array from each item's serialization
 * object, and assigning Items rebuilds the server's items. Without a server, the array is simply
 * stored. Load snapshots the items before writing, and FixupReferences attaches the server after
 * reading.
 */
using System;
using System.Xml.Serialization;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Server.Serialization
{
	public class XmlEventItemsInfo : ISerializationInfo
	{
		private IEventServer owner;

		#region Elements

		#region Items
		/// <summary>
		/// Starts empty rather than null so that ShouldSerializeItems can read its length and Load
		/// can enumerate it.
		/// </summary>
		private XmlEventItemInfo[] items = new XmlEventItemInfo[0];

		[XmlArray]
		[XmlArrayItem("Item")]
		public XmlEventItemInfo[] Items
		{
			get 
			{
				if( owner != null )
				{
					// Built fresh on each read from the server's current items.
					XmlEventItemInfo[] items = new XmlEventItemInfo[owner.Items.Count];
					for( int i = 0; i < owner.Items.Count; i++ )
						items[i] = (XmlEventItemInfo)owner.Items[i].SerializationInfo;
					return items;
				}
				else 
					return items;
			}
			set 
			{
				items = value;
				if( owner != null  && owner.Items != null && value != null )
				{
					owner.BeginUpdate();
					try
					{
						// The whole list is replaced in one BeginUpdate/EndUpdate block. The
						// server is cleared, then each entry becomes a new item created by the
						// server, given its serialization object, and added.
						owner.Clear();
						foreach( XmlEventItemInfo info in value )
						{
							IEventItem item = owner.CreateItem(owner);
							item.SerializationInfo = info;
							owner.Items.AddItem(item);
						}
					}
					finally
					{
						owner.EndUpdate();
					}
				}
			}
		}
		#endregion Items

		#region ShouldSerializeItems
		/// <summary>
		/// XmlSerializer calls this to decide whether to write Items. It is true when either the
		/// stored array or the attached server's list has entries.
		/// </summary>
		public bool ShouldSerializeItems()
		{
			return (items.Length > 0) || ((owner != null) && (owner.Items != null) && (owner.Items.Count > 0));
		}
		#endregion ShouldSerializeItems

		#endregion Elements

        #region Constructors

		#region XmlEventItemsInfo()

		public XmlEventItemsInfo() : base()
		{
		}

		#endregion XmlEventItemsInfo()

		#region XmlEventItemsInfo(IEventServer owner)

		public XmlEventItemsInfo(IEventServer owner) : this()
		{
			this.owner = owner;
		}

		#endregion XmlEventItemsInfo(IEventServer owner)

		#endregion Constructors

		#region Public

		#region Load()

		public void Load()
		{
			if( owner == null )
				return;
			items = Items;
			foreach( XmlEventItemInfo info in items )
				info.Load();
		}

		#endregion Load()

		#region FixupReferences()

		public void FixupReferences(Object owner)
		{
			this.owner = (IEventServer)owner;
			// Assigning through the setter, now that owner is set, rebuilds the server's items
			// from the deserialized array.
			Items = items;
		}

		#endregion FixupReferences()

		#endregion Public
	}
}
