using System;
using System.ComponentModel;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
    public class AlarmInfo : IAlarmInfo
    {
        private IEventItem item;

        private TimeSpan advance = EventConsts.DefaultAlarmAdvance;
        /// <summary>
        /// MinValue is the value before any snooze is set.
        /// </summary>
        private DateTime snoozeTime = DateTime.MinValue;
        private bool enabled = false;
        private bool playSound = EventConsts.DefaultPlaySound;
        private string soundPath = EventConsts.DefaultSoundPath;

        public AlarmInfo(IEventItem item)
        {
            this.item = item;
        }

        #region Protected methods
        protected virtual IAlarmInfo CreateAlarmInfo()
        {
            return new AlarmInfo(item);
        }

        protected virtual void Update()
        {
            // Without an item, changes are only stored.
            if (item != null)
                item.Update();
        }

        protected virtual void OnAdvanceChanged()
        {
            Update();
        }

        protected virtual void OnSnoozeTimeChanged()
        {
            Update();
        }

        protected virtual void OnEnabledChanged()
        {
            Update();
        }

        protected virtual void OnPlaySoundChanged()
        {
            Update();
        }

        protected virtual void OnSoundPathChanged()
        {
            Update();
        }
        #endregion Protected methods

        #region Public methods
        /// <summary>
        /// Each property is set through its setter, so every value that differs fires its change
        /// hook. One Assign can call item.Update() up to five times.
        /// </summary>
        public virtual void Assign(IAlarmInfo source)
        {
            Advance = source.Advance;
            SnoozeTime = source.SnoozeTime;
            Enabled = source.Enabled;
            PlaySound = source.PlaySound;
            SoundPath = source.SoundPath;
        }

        /// <summary>
        /// The copy comes from CreateAlarmInfo, so a subclass that overrides it gets a clone of its
        /// own type. The clone is bound to the same item, so its Assign can call item.Update().
        /// </summary>
        public IAlarmInfo Clone()
        {
            IAlarmInfo alarmInfo = CreateAlarmInfo();
            alarmInfo.Assign(this);
            return alarmInfo;
        }

        public virtual void ResetAdvance()
        {
            Advance = EventConsts.DefaultAlarmAdvance;
        }

        public virtual void ResetEnabled()
        {
            Enabled = false;
        }

        public virtual void ResetPlaySound()
        {
            PlaySound = EventConsts.DefaultPlaySound;
        }

        public virtual void ResetSoundPath()
        {
            SoundPath = EventConsts.DefaultSoundPath;
        }
        #endregion Public methods

        #region Properties
        public virtual TimeSpan Advance
        {
            get { return advance; }
            set
            {
                // Setting the value it already holds does nothing, so item.Update() runs only on a
                // real change.
                if (advance != value)
                {
                    advance = value;
                    OnAdvanceChanged();
                }
            }
        }

        public virtual DateTime SnoozeTime
        {
            get { return snoozeTime; }
            set
            {
                if (snoozeTime != value)
                {
                    snoozeTime = value;
                    OnSnoozeTimeChanged();
                }
            }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    OnEnabledChanged();
                }
            }
        }

        public virtual bool PlaySound
        {
            get { return playSound; }
            set
            {
                if (playSound != value)
                {
                    playSound = value;
                    OnPlaySoundChanged();
                }
            }
        }

        public virtual string SoundPath
        {
            get { return soundPath; }
            set
            {
                // String != compares contents, so an equal string set again triggers no update.
                if (soundPath != value)
                {
                    soundPath = value;
                    OnSoundPathChanged();
                }
            }
        }
        #endregion Properties

        #region ISerializationSupport Members
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ISerializationInfo SerializationInfo
        {
            // Each read builds a new XmlAlarmInfo wrapping this instance.
            get { return new XmlAlarmInfo(this); }
            // A null value throws here, before anything is fixed up.
            set { value.FixupReferences(this); }
        }
        #endregion ISerializationSupport Members
    }
}
