/*
 * Mirrors an alarm's settings as strings and flags for XML serialization. Each property reads the
 * attached owner when there is one, and otherwise its own backing field; setters write the field
 * and also the owner. After deserialization fills the fields with no owner attached,
 * FixupReferences attaches the owner and pushes every field into it through the setters. Before
 * serialization, Load copies the owner's current values back into the fields.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Server.Serialization
{
	public class XmlAlarmInfo : ISerializationInfo
	{
		/// <summary>
		/// Null until the owner constructor or FixupReferences sets it; while null, every property
		/// works on its backing field alone.
		/// </summary>
		private IAlarmInfo owner;

		#region Attributes

		#region Advance
		private string advance = EventConsts.DefaultAlarmAdvance.ToString();

		public string Advance
		{
			get
			{
				return owner != null ? owner.Advance.ToString() : advance;
			}
			set
			{
				// The raw string is kept even when it fails to parse, so this field can differ
				// from the owner's value.
				advance = value;
				if( owner != null )
				{
					TimeSpan timeSpan = TimeSpan.Zero;
					// Invariant parsing reads back the getter's TimeSpan text, so 15 minutes
					// round-trips through "00:15:00"; a string that does not parse leaves the
					// owner's Advance unchanged.
					if( TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out timeSpan) )
						owner.Advance = timeSpan;
				}
			}
		}
		#endregion Advance

		#region SnoozeTime
		private string snoozeTime = DateTime.MinValue.ToString(DateTimeFormatInfo.InvariantInfo);

		public string SnoozeTime
		{
			get
			{
				return owner != null ? owner.SnoozeTime.ToString(DateTimeFormatInfo.InvariantInfo) : snoozeTime;
			}
			set
			{
				snoozeTime = value;
				if( owner != null )
				{
					DateTime dateTime = DateTime.MinValue;
					if( DateTime.TryParse(value, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dateTime) )
						owner.SnoozeTime = dateTime;
				}
			}
		}
		#endregion SnoozeTime

		#region Enabled
		private bool enabled = false;

		/// <summary>
		/// XmlSerializer omits a member whose value equals its DefaultValue.
		/// </summary>
		[DefaultValue(false)]
		public bool Enabled
		{
			get
			{
				return owner != null ? owner.Enabled : enabled;
			}
			set
			{
				enabled = value;
				if( owner != null )
					owner.Enabled = value;
			}
		}
		#endregion Enabled

		#region PlaySound
		private bool playSound = EventConsts.DefaultPlaySound;

		[DefaultValue(true)]
		public bool PlaySound
		{
			get
			{
				return owner != null ? owner.PlaySound : playSound;
			}
			set
			{
				playSound = value;
				if( owner != null )
					owner.PlaySound = value;
			}
		}
		#endregion PlaySound

		#region SoundPath
		private string soundPath = EventConsts.DefaultSoundPath;

		[DefaultValue("")]
		public string SoundPath
		{
			get
			{
				return owner != null ? owner.SoundPath : soundPath;
			}
			set
			{
				soundPath = value;
				if( owner != null )
					owner.SoundPath = value;
			}
		}
		#endregion SoundPath

		#endregion Attributes

		#region Constructors

		#region XmlAlarmInfo()

		public XmlAlarmInfo() : base()
		{
		}

		#endregion XmlAlarmInfo()

		#region XmlAlarmInfo(IAlarmInfo owner)

		public XmlAlarmInfo(IAlarmInfo owner) : this()
		{
			this.owner = owner;
		}

		#endregion XmlAlarmInfo(IAlarmInfo owner)

		#endregion Constructors

		#region Public

		#region Load()

		public void Load()
		{
			if( owner == null )
				return;
			// With an owner attached, each getter returns the owner's value, so these lines
			// snapshot the owner into the fields.
			advance = Advance;
			snoozeTime = SnoozeTime;
			enabled = Enabled;
			playSound = PlaySound;
			soundPath = SoundPath;
		}

		#endregion Load()

		#region FixupReferences()

		public void FixupReferences(object owner)
		{
			// The cast throws for an object that is not an IAlarmInfo.
			this.owner = (IAlarmInfo)owner;
			Advance = advance;
			SnoozeTime = snoozeTime;
			Enabled = enabled;
			PlaySound = playSound;
			SoundPath = soundPath;
		}

		#endregion FixupReferences()

		#endregion Public
	}
}
