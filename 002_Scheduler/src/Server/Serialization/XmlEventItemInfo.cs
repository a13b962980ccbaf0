/*
 * Mirrors an event item for XML serialization. Each property reads from the attached owner item
 * when there is one and from its own field otherwise. Every setter stores the field and also
 * forwards the value to the owner when one is attached. Before writing, Load snapshots the owner's
 * values into the fields. After reading, FixupReferences gives the serializer-built object an
 * owner and replays every field into that item, with alarm and recurrence data carried as nested
 * serialization objects.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Globalization;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Server.Serialization
{
	public class XmlEventItemInfo : ISerializationInfo
	{
		/// <summary>
		/// Null for instances the serializer builds with the parameterless constructor, until
		/// FixupReferences attaches an item.
		/// </summary>
		private IEventItem owner;

		#region Attributes

		#region Text
		private string text;

		/// <summary>
		/// XmlSerializer leaves out a member whose value equals its DefaultValue, so an empty text
		/// is not written and the constructor's empty string restores it on read.
		/// </summary>
		[DefaultValue("")]
		public string Text 
		{
			get
			{
				return owner != null ? owner.Text : text;
			}
			set
			{
				text = value;
				if( owner != null )
					owner.Text = value;
			}
		}
		#endregion Text

		#region Description
		private string description;

		[DefaultValue("")]
		public string Description 
		{
			get
			{
				return owner != null ? owner.Description : description;
			}
			set
			{
				description = value;
				if( owner != null )
					owner.Description = value;
			}
		}
		#endregion Description

		#region UserName
		private string userName;

		[DefaultValue("")]
		public string UserName 
		{
			get
			{
				return owner != null ? owner.UserName : userName;
			}
			set
			{
				userName = value;
				if( owner != null )
					owner.UserName = value;
			}
		}
		#endregion UserName

		#region Location
		private string location;

		[DefaultValue("")]
		public string Location 
		{
			get
			{
				return owner != null ? owner.Location : location;
			}
			set
			{
				location = value;
				if( owner != null )
					owner.Location = value;
			}
		}
		#endregion Location

		#region Start
		private string start;

		/// <summary>
		/// Has no DefaultValue, so it is always written. The invariant culture's general pattern
		/// keeps whole seconds but drops fractions of a second.
		/// </summary>
		public string Start 
		{
			get
			{
				return owner != null ? owner.Start.ToString(DateTimeFormatInfo.InvariantInfo) : start;
			}
			set
			{
				start = value;
				if( owner != null )
				{
					DateTime dateTime = DateTime.MinValue;
					// If the text does not parse, the field keeps the text but the owner's Start
					// is left as it was. Finish below follows the same rule.
					if( DateTime.TryParse(value, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateTime) )
						owner.Start = dateTime;
				}
			}
		}
		#endregion Start

		#region Finish
		private string finish;

		public string Finish 
		{
			get
			{
				return owner != null ? owner.Finish.ToString(DateTimeFormatInfo.InvariantInfo) : finish;				
			}
			set
			{
				finish = value;
				if( owner != null )
				{
					DateTime dateTime = DateTime.MinValue;
					if( DateTime.TryParse(value, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateTime) )
						owner.Finish = dateTime;
				}
			}
		}
		#endregion Finish

		#region ImageIndex
		private int imageIndex;

		[DefaultValue(-1)]
		public int ImageIndex 
		{
			get
			{
				return owner != null ? owner.ImageIndex : imageIndex;
			}
			set
			{
				imageIndex = value;
				if( owner != null )
					owner.ImageIndex = value;
			}
		}
		#endregion ImageIndex

		#region Visible
		private bool visible;

		[DefaultValue(true)]
		public bool Visible 
		{
			get
			{
				return owner != null ? owner.Visible : visible;
			}
			set
			{
				visible = value;
				if( owner != null )
					owner.Visible = value;
			}
		}
		#endregion Visible

		#region Kind
		private ItemKind kind;

		/// <summary>
		/// Kind has no DefaultValue, so it is always written; the constructor's Busy matters only
		/// when the attribute is absent from the input.
		/// </summary>
		public ItemKind Kind 
		{
			get
			{
				return owner != null ? owner.Kind : kind;
			}
			set
			{
				kind = value;
				if( owner != null )
					owner.Kind = value;
			}
		}
		#endregion Kind

		#region Label
		private ItemLabel label = ItemLabel.None;

		[DefaultValue(ItemLabel.None)]
		public ItemLabel Label
		{
			get
			{
				return owner != null ? owner.Label : label;
			}
			set 
			{
				label = value;
				if( owner != null )
					owner.Label = value;
			}
		}
		#endregion Label

		#region AlarmInfo
		private XmlAlarmInfo alarmInfo;

		public XmlAlarmInfo AlarmInfo 
		{
			get
			{
				// With an owner, the nested object is the one supplied by the owner's alarm, cast
				// to XmlAlarmInfo.
				return owner != null ? (XmlAlarmInfo)owner.AlarmInfo.SerializationInfo : alarmInfo;
			}
			set
			{
				alarmInfo = value;
				// A null value is stored only locally, and the owner's alarm is left untouched.
				// Recurrence below follows the same rule.
				if( owner != null && value != null )
					owner.AlarmInfo.SerializationInfo = value;
			}
		}
		#endregion AlarmInfo

		#region Recurrence
		private XmlEventRecurrenceInfo recurrence;

		public XmlEventRecurrenceInfo Recurrence
		{
			get
			{
				return owner != null ? (XmlEventRecurrenceInfo)owner.Recurrence.SerializationInfo : recurrence;
			}
			set
			{
				recurrence = value;
				if( owner != null && value != null )
					owner.Recurrence.SerializationInfo = value;
			}
		}
		#endregion Recurrence

		#endregion Attributes

		#region Constructors

		#region XmlEventItemInfo()
		/// <summary>
		/// Field defaults equal the DefaultValue attributes, so members the serializer omitted read
		/// back with the same values.
		/// </summary>
		public XmlEventItemInfo() : base()
		{
			this.text = string.Empty;
			this.description = string.Empty;
			this.userName = string.Empty;
			this.location = string.Empty;
			this.start = DateTime.MinValue.ToString(DateTimeFormatInfo.InvariantInfo);
			this.finish = DateTime.MinValue.ToString(DateTimeFormatInfo.InvariantInfo);
			this.imageIndex = -1;
			this.visible = true;
			this.kind = ItemKind.Busy;
      this.label = ItemLabel.None;
    }
		#endregion XmlEventItemInfo()

		#region XmlEventItemInfo(IEventItem owner)
		/// <summary>
		/// Chains to the parameterless constructor first, so the fields hold defaults even while
		/// reads go to the owner.
		/// </summary>
		public XmlEventItemInfo(IEventItem owner) : this()
		{
			this.owner = owner;
		}
		#endregion XmlEventItemInfo(IEventItem owner)

		#endregion Constructors

		#region Public

		#region Load()

		/// <summary>
		/// With an owner attached, every getter reads from it, so these assignments copy the
		/// owner's current state into the fields. The nested alarm and recurrence objects then
		/// snapshot themselves. Without an owner, nothing changes.
		/// </summary>
		public void Load()
		{
			if( owner == null )
				return;
			text = Text;
			description = Description;
			userName = UserName;
			location = Location;
			start = Start;
			finish = Finish;
			imageIndex = ImageIndex;
			visible = Visible;
			kind = Kind;
			label = Label;
			alarmInfo = AlarmInfo;
			if( alarmInfo != null )
				alarmInfo.Load();
			recurrence = Recurrence;
			if( recurrence != null )
				recurrence.Load();
		}

		#endregion Load()

		#region FixupReferences()

		/// <summary>
		/// Attaches the item and pushes each stored field into it through the setters, in
		/// declaration order. The explicit cast throws InvalidCastException when owner is not an
		/// IEventItem. Start and Finish go through TryParse, so text that fails to parse leaves
		/// those item values as they were.
		/// </summary>
		public void FixupReferences(Object owner)
		{
			this.owner = (IEventItem)owner;
			Text = text;
			Description = description;
			UserName = userName;
			Location = location;
			Start = start;
			Finish = finish;
			ImageIndex = imageIndex;
			Visible = visible;
			Kind = kind;
      Label = label;
      AlarmInfo = alarmInfo;
			Recurrence = recurrence;
		}

		#endregion FixupReferences()

		#endregion Public

	}
}
