/*
 * Declares an event item's alarm settings: an Advance interval, a SnoozeTime, an Enabled switch,
 * and whether a sound from SoundPath is played. It also has Assign, Clone and serialization info.
 */
using System;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
	public interface IAlarmInfo
	{
    void Assign(IAlarmInfo source);
		IAlarmInfo Clone();

    void ResetAdvance();
    void ResetEnabled();
    void ResetPlaySound();
    void ResetSoundPath();

		TimeSpan Advance
		{
			get;
			set;
		}
		DateTime SnoozeTime
		{
			get;
			set;
		}
		bool Enabled
		{
			get;
			set;
		}
		bool PlaySound
		{
			get;
			set;
		}
		string SoundPath
		{
			get;
			set;
		}
    ISerializationInfo SerializationInfo
    {
      get;
      set;
    }
	}
}
