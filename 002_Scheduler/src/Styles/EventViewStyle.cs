/*
 * Holds the set of item styles an event view draws with: appointments, headers, time slots, the
 * more area, next-appointment indicators, five time kinds and eleven labels, 28 styles in all. The
 * constructor builds each style through an overridable factory and then registers this object on
 * it with AddNotifier. The Notification override maps a reporting style back to its own virtual
 * hook, which is empty here, and then passes the call to the base class. Property setters swap one
 * style for another and move that registration with it. Assign, Reset and Dispose each walk every
 * style in one pass, the first two inside a BeginUpdate and EndUpdate bracket, and GetKindStyle
 * and GetLabelStyle turn an ItemKind or ItemLabel value into the matching style.
 */
namespace VelneNo.Scheduler.Styles {
    using VelneNo.Scheduler.Common;
    using VelneNo.Scheduler.Common.Styles;
	using VelneNo.Scheduler.Server;

    /// <summary>
    /// Adds event-specific item styles on top of what DateViewStyle already carries. Each style is
    /// reached in three ways: through its field, through a property, and through a Reset method,
    /// and the lookup methods go through the properties. A derived class can therefore change which
    /// object a lookup returns by overriding a virtual property.
    /// </summary>
    public class EventViewStyle: DateViewStyle, IEventViewStyle {
		/// <summary>
		/// Every field in this class holds one IItemStyle that this object registers itself on and
		/// later disposes. A style passed in through a setter therefore becomes owned by this
		/// object as well: if it is still held when Dispose runs, Dispose disposes it too, so
		/// callers must not share one instance between two views they dispose separately.
		/// </summary>
		private IItemStyle appointmentStyle;
		private IItemStyle timeAppointmentStyle;
		private IItemStyle appointmentAreaStyle;
		private IItemStyle headerStyle;
		private IItemStyle headerActiveStyle;
		private IItemStyle timeItemStyle;
		private IItemStyle moreAreaStyle;
		private IItemStyle moreAreaActiveStyle;
		private IItemStyle nextAppointmentStyle;
		private IItemStyle nextAppointmentActiveStyle;
		private IItemStyle nextAppointmentInactiveStyle;
		private IItemStyle appointmentHintItemStyle;

		//
		// ITimeKindStyle
		//
		private IItemStyle timeFreeStyle;
		/// <summary>
		/// Together with timeFreeStyle above, these are the five styles GetKindStyle chooses from.
		/// </summary>
		private IItemStyle timeTentativeStyle;
		private IItemStyle timeBusyStyle;
		private IItemStyle timeAbsentStyle;
		private IItemStyle timeUnknownStyle;

		//
		//IItemLabelStyle
		//
		private IItemStyle labelImportantStyle;
		/// <summary>
		/// Together with labelImportantStyle above, these are the eleven styles GetLabelStyle
		/// chooses from, one per ItemLabel case it handles.
		/// </summary>
		private IItemStyle labelBusinessStyle;
		private IItemStyle labelPersonalStyle;
		private IItemStyle labelVacationStyle;
		private IItemStyle labelMustAttendStyle;
		private IItemStyle labelTravelRequiredStyle;
		private IItemStyle labelNeedPreparationStyle;
		private IItemStyle labelBirthdayStyle;
		private IItemStyle labelAnniversaryStyle;
		private IItemStyle labelPhoneCallStyle;
		private IItemStyle labelOtherStyle;

		/// <summary>
		/// Works in two phases: it creates all 28 styles first, and only then registers this object
		/// on each one. Because the Create methods are virtual and are called from this
		/// constructor, a derived class's override runs before that derived class's own constructor
		/// body. Such an override must not depend on state that the derived constructor has not set
		/// yet.
		/// </summary>
		public EventViewStyle() {
			// The field order here is not significant to the shown code. Each field is set once,
			// by its own factory.
			appointmentStyle = CreateAppointmentStyle();
			timeAppointmentStyle = CreateTimeAppointmentStyle();
			appointmentAreaStyle = CreateAppointmentAreaStyle();
			headerStyle = CreateHeaderStyle();
			headerActiveStyle = CreateHeaderActiveStyle();
			appointmentHintItemStyle = CreateAppointmentHintItemStyle();
			
			timeItemStyle = CreateTimeItemStyle();
			
			moreAreaStyle = CreateMoreAreaStyle();
			moreAreaActiveStyle = CreateMoreAreaActiveStyle();
			nextAppointmentStyle = CreateNextAppointmentStyle();
			nextAppointmentActiveStyle = CreateNextAppointmentActiveStyle();
			nextAppointmentInactiveStyle = CreateNextAppointmentInactiveStyle();
			
			timeFreeStyle = CreateTimeFreeStyle();
			timeTentativeStyle = CreateTimeTentativeStyle();
			timeBusyStyle = CreateTimeBusyStyle();
			timeAbsentStyle = CreateTimeAbsentStyle();
			timeUnknownStyle = CreateTimeUnknownStyle();

			labelImportantStyle = CreateLabelImportantStyle();
			labelBusinessStyle = CreateLabelBusinessStyle();
			labelPersonalStyle = CreateLabelPersonalStyle();
			labelVacationStyle = CreateLabelVacationStyle();
			labelMustAttendStyle = CreateLabelMustAttendStyle();
			labelTravelRequiredStyle = CreateLabelTravelRequiredStyle();
			labelNeedPreparationStyle = CreateLabelNeedPreparationStyle();
			labelBirthdayStyle = CreateLabelBirthdayStyle();
			labelAnniversaryStyle = CreateLabelAnniversaryStyle();
			labelPhoneCallStyle = CreateLabelPhoneCallStyle();
			labelOtherStyle = CreateLabelOtherStyle();

			// Registration comes after every field is set, so any Notification that a registration
			// might trigger can compare the sender against fully initialised fields. A style
			// created by an overriding factory is registered in exactly the same way as a default
			// one.
			appointmentStyle.AddNotifier(this);
			timeAppointmentStyle.AddNotifier(this);
			appointmentAreaStyle.AddNotifier(this);
			headerStyle.AddNotifier(this);
			headerActiveStyle.AddNotifier(this);
			appointmentHintItemStyle.AddNotifier(this);
			
			timeItemStyle.AddNotifier(this);
			
			moreAreaStyle.AddNotifier(this);
			moreAreaActiveStyle.AddNotifier(this);
			nextAppointmentStyle.AddNotifier(this);
			nextAppointmentActiveStyle.AddNotifier(this);
			
			nextAppointmentInactiveStyle.AddNotifier(this);
			
			timeFreeStyle.AddNotifier(this);
			timeTentativeStyle.AddNotifier(this);
			timeBusyStyle.AddNotifier(this);
			timeAbsentStyle.AddNotifier(this);
			timeUnknownStyle.AddNotifier(this);
			
			labelImportantStyle.AddNotifier(this);
			labelBusinessStyle.AddNotifier(this);
			labelPersonalStyle.AddNotifier(this);
			labelVacationStyle.AddNotifier(this);
			labelMustAttendStyle.AddNotifier(this);
			labelTravelRequiredStyle.AddNotifier(this);
			labelNeedPreparationStyle.AddNotifier(this);
			labelBirthdayStyle.AddNotifier(this);
			labelAnniversaryStyle.AddNotifier(this);
			labelPhoneCallStyle.AddNotifier(this);
			labelOtherStyle.AddNotifier(this);
		}

		/// <summary>
		/// Each Create method returns a new default instance of the matching style class. Override
		/// one to supply a different style object; the constructor stores and registers whatever
		/// the override returns.
		/// </summary>
		protected virtual IItemStyle CreateAppointmentStyle() {
			return new AppointmentStyle();
		}
		
		protected virtual IItemStyle CreateTimeAppointmentStyle() {
			return new TimeAppointmentStyle();
		}

		protected virtual IItemStyle CreateAppointmentAreaStyle() {
			return new AppointmentAreaStyle();
		}

		protected virtual IItemStyle CreateHeaderStyle() {
			return new HeaderStyle();
		}

		protected virtual IItemStyle CreateHeaderActiveStyle() {
			return new HeaderActiveStyle();
		}

		protected virtual IItemStyle CreateAppointmentHintItemStyle() {
			return new AppointmentHintItemStyle();
		}
		
		protected virtual IItemStyle CreateTimeItemStyle() {
			return new TimeItemStyle();
		}

		protected virtual IItemStyle CreateMoreAreaStyle() {
			return new MoreAreaStyle();
		}
		
		protected virtual IItemStyle CreateMoreAreaActiveStyle() {
			return new MoreAreaActiveStyle();
		}

		protected virtual IItemStyle CreateNextAppointmentStyle() {
			return new NextAppointmentStyle();
		}

		protected virtual IItemStyle CreateNextAppointmentActiveStyle() {
			return new NextAppointmentActiveStyle();
		}

		protected virtual IItemStyle CreateNextAppointmentInactiveStyle() {
			return new NextAppointmentInactiveStyle();
		}

		protected virtual IItemStyle CreateTimeFreeStyle() {
			return new TimeFreeStyle();
		}

		protected virtual IItemStyle CreateTimeTentativeStyle() {
			return new TimeTentativeStyle();
		}

		protected virtual IItemStyle CreateTimeBusyStyle() {
			return new TimeBusyStyle();
		}

		protected virtual IItemStyle CreateTimeAbsentStyle() {
			return new TimeAbsentStyle();
		}

		protected virtual IItemStyle CreateTimeUnknownStyle() {
			return new TimeUnknownStyle();
		}

		protected virtual IItemStyle CreateLabelImportantStyle() {
			return new LabelImportantStyle();
		}

		protected virtual IItemStyle CreateLabelBusinessStyle() {
			return new LabelBusinessStyle();
		}

		protected virtual IItemStyle CreateLabelPersonalStyle() {
			return new LabelPersonalStyle();
		}

		protected virtual IItemStyle CreateLabelVacationStyle() {
			return new LabelVacationStyle();
		}

		protected virtual IItemStyle CreateLabelMustAttendStyle() {
			return new LabelMustAttendStyle();
		}

		protected virtual IItemStyle CreateLabelTravelRequiredStyle() {
			return new LabelTravelRequiredStyle();
		}

		protected virtual IItemStyle CreateLabelNeedPreparationStyle() {
			return new LabelNeedPreparationStyle();
		}

		protected virtual IItemStyle CreateLabelBirthdayStyle() {
			return new LabelBirthdayStyle();
		}

		protected virtual IItemStyle CreateLabelAnniversaryStyle() {
			return new LabelAnniversaryStyle();
		}

		protected virtual IItemStyle CreateLabelPhoneCallStyle() {
			return new LabelPhoneCallStyle();
		}

		protected virtual IItemStyle CreateLabelOtherStyle() {
			return new LabelOtherStyle();
		}


		//
		// event delegation
		//
		protected virtual void OnAppointmentStyleChanged() {
		}

		/// <summary>
		/// These hooks, like OnAppointmentStyleChanged above, have empty bodies in this class. Each
		/// one is called in two situations: by its property setter after a different style object
		/// has been stored, and by Notification when the currently held style reports a change. An
		/// override therefore has to handle both cases.
		/// </summary>
		protected virtual void OnTimeAppointmentStyleChanged() {
		}

		protected virtual void OnAppointmentAreaStyleChanged() {
		}

		protected virtual void OnHeaderStyleChanged() {
		}

		protected virtual void OnHeaderActiveStyleChanged() {
		}

		protected virtual void OnAppointmentHintItemStyleChanged() {
		}

		protected virtual void OnTimeItemStyleChanged() {
		}

		protected virtual void OnMoreAreaStyleChanged() {
		}

		protected virtual void OnMoreAreaActiveStyleChanged() {
		}

		protected virtual void OnNextAppointmentStyleChanged() {
		}

		protected virtual void OnNextAppointmentActiveStyleChanged() {
		}

		/// <summary>
		/// This hook fires for the inactive next-appointment style only. Changes to the active and
		/// plain next-appointment styles go to their own hooks.
		/// </summary>
		protected virtual void OnNextAppointmentInactiveStyleChanged() 
		{
		}

		protected virtual void OnLabelImportantStyleChanged() {
		}

		protected virtual void OnLabelBusinessStyleChanged() {
		}
		
		protected virtual void OnLabelPersonalStyleChanged() {
		}
		
		protected virtual void OnLabelVacationStyleChanged() {
		}
		
		protected virtual void OnLabelMustAttendStyleChanged() {
		}
		
		protected virtual void OnLabelTravelRequiredStyleChanged() {
		}
		
		protected virtual void OnLabelNeedPreparationStyleChanged() {
		}
		
		protected virtual void OnLabelBirthdayStyleChanged() {
		}

		protected virtual void OnLabelAnniversaryStyleChanged() {
		}
		
		protected virtual void OnLabelPhoneCallStyleChanged() {
		}

		protected virtual void OnLabelOtherStyleChanged() {
		}

		/// <summary>
		/// Copies settings into the style objects that are already held; no field is replaced.
		/// Because of that, registrations stay as they are and no setter hook fires from this path,
		/// although each inner Assign may still raise notifications.
		/// </summary>
		public override void Assign(IControlViewStyle source) {
			// The try/finally guarantees that EndUpdate runs even if the base Assign or any inner
			// Assign throws. Without it, BeginUpdate and EndUpdate would be left unbalanced.
			BeginUpdate();
			try {
				// The base part is copied first and is copied for any IControlViewStyle. The event
				// styles below are copied only when the source also implements IEventViewStyle;
				// for any other source, only the base settings change.
				base.Assign(source);
				IEventViewStyle theSource = source as IEventViewStyle;
				if (theSource != null) {
					// The source styles are read through the IEventViewStyle properties, not
					// through fields. A source whose properties are overridden therefore gives
					// whatever those getters return.
					appointmentStyle.Assign(theSource.AppointmentStyle);
					timeAppointmentStyle.Assign(theSource.TimeAppointmentStyle);
					appointmentAreaStyle.Assign(theSource.AppointmentAreaStyle);
					headerStyle.Assign(theSource.HeaderStyle);
					headerActiveStyle.Assign(theSource.HeaderActiveStyle);
					appointmentHintItemStyle.Assign(theSource.AppointmentHintItemStyle);
					
					timeItemStyle.Assign(theSource.TimeItemStyle);
					
					moreAreaStyle.Assign(theSource.MoreAreaStyle);
					moreAreaActiveStyle.Assign(theSource.MoreAreaActiveStyle);
					nextAppointmentStyle.Assign(theSource.NextAppointmentStyle);
					nextAppointmentActiveStyle.Assign(theSource.NextAppointmentActiveStyle);
					nextAppointmentInactiveStyle.Assign(theSource.NextAppointmentInactiveStyle);

					timeFreeStyle.Assign(theSource.TimeFreeStyle);
					timeTentativeStyle.Assign(theSource.TimeTentativeStyle);
					timeBusyStyle.Assign(theSource.TimeBusyStyle);
					timeAbsentStyle.Assign(theSource.TimeAbsentStyle);
					timeUnknownStyle.Assign(theSource.TimeUnknownStyle);

					labelImportantStyle.Assign(theSource.LabelImportantStyle);
					labelBusinessStyle.Assign(theSource.LabelBusinessStyle);
					labelPersonalStyle.Assign(theSource.LabelPersonalStyle);
					labelVacationStyle.Assign(theSource.LabelVacationStyle);
					labelMustAttendStyle.Assign(theSource.LabelMustAttendStyle);
					labelTravelRequiredStyle.Assign(theSource.LabelTravelRequiredStyle);
					labelNeedPreparationStyle.Assign(theSource.LabelNeedPreparationStyle);
					labelBirthdayStyle.Assign(theSource.LabelBirthdayStyle);
					labelAnniversaryStyle.Assign(theSource.LabelAnniversaryStyle);
					labelPhoneCallStyle.Assign(theSource.LabelPhoneCallStyle);
					labelOtherStyle.Assign(theSource.LabelOtherStyle);
				}
			}
			finally {
				EndUpdate();
			}
		}
		
		/// <summary>
		/// The copy is always a plain EventViewStyle, built with this class's own Create methods
		/// and then filled by Assign from this object. It ends up with separate style objects of
		/// its own, which hold this object's settings.
		/// </summary>
		public override IControlViewStyle Clone() {
			// The new instance registers itself on its own styles in its constructor, so later
			// changes to the copy's styles do not reach this object.
			IEventViewStyle result = new EventViewStyle();
			result.Assign(this);
			return result;
		}
		
		/// <summary>
		/// Resets the base settings and then every one of the 28 styles, all inside one BeginUpdate
		/// and EndUpdate bracket. The finally block keeps that pair balanced even if one Reset
		/// throws.
		/// </summary>
		public override void Reset() {
			BeginUpdate();
			try {
				// Each per-style Reset below calls Reset on the object currently held and keeps
				// the same reference. Any style swapped in through a setter is therefore reset in
				// place rather than replaced by a fresh default from a Create method.
				base.Reset();
				ResetAppointmentStyle();
				ResetTimeAppointmentStyle();
				ResetAppointmentAreaStyle();
				ResetHeaderStyle();
				ResetHeaderActiveStyle();
				ResetAppointmentHintItemStyle();
				
				ResetTimeItemStyle();
				
				ResetMoreAreaStyle();
				ResetMoreAreaActiveStyle();
				ResetNextAppointmentStyle();
				ResetNextAppointmentActiveStyle();
				
				ResetNextAppointmentInactiveStyle();
				
				this.ResetTimeFreeStyle();
				this.ResetTimeTentativeStyle();
				this.ResetTimeBusyStyle();
				this.ResetTimeAbsentStyle();
				this.ResetTimeUnknownStyle();

				ResetLabelImportantStyle();
				ResetLabelBusinessStyle();
				ResetLabelPersonalStyle();
				ResetLabelVacationStyle();
				ResetLabelMustAttendStyle();
				ResetLabelTravelRequiredStyle();
				ResetLabelNeedPreparationStyle();
				ResetLabelBirthdayStyle();
				ResetLabelAnniversaryStyle();
				ResetLabelPhoneCallStyle();
				ResetLabelOtherStyle();
			}
			finally {
				EndUpdate();
			}
		}

		/// <summary>
		/// Resets the held appointment style object itself. Calling this does not fire
		/// OnAppointmentStyleChanged directly; any hook call depends on whether the style then
		/// reports a change through Notification.
		/// </summary>
		public virtual void ResetAppointmentStyle() {
			appointmentStyle.Reset();
		}
		
		public virtual void ResetTimeAppointmentStyle() {
			timeAppointmentStyle.Reset();
		}
		
		public virtual void ResetAppointmentAreaStyle() {
			appointmentAreaStyle.Reset();
		}

		public virtual void ResetHeaderStyle() {
			headerStyle.Reset();
		}

		public virtual void ResetHeaderActiveStyle() {
			headerActiveStyle.Reset();
		}

		public virtual void ResetAppointmentHintItemStyle() {
			appointmentHintItemStyle.Reset();
		}

		public virtual void ResetTimeItemStyle() {
			timeItemStyle.Reset();
		}
		
		/// <summary>
		/// Unlike the neighbouring Reset methods, this one and the next three are not virtual, so a
		/// derived class cannot override them. Reset still calls them in its sequence.
		/// </summary>
		public void ResetMoreAreaStyle() {
			moreAreaStyle.Reset();
		}
		
		public void ResetMoreAreaActiveStyle() {
			moreAreaActiveStyle.Reset();
		}

		public void ResetNextAppointmentStyle() {
			nextAppointmentStyle.Reset();
		}

		public void ResetNextAppointmentActiveStyle() {
			nextAppointmentActiveStyle.Reset();
		}

		public void ResetNextAppointmentInactiveStyle() 
		{
			nextAppointmentInactiveStyle.Reset();
		}
		
		/// <summary>
		/// All style setters share one pattern: the value is compared by reference, because the
		/// field is an interface type. When the value differs, the old style is unregistered, the
		/// new one is stored and registered, and the matching hook fires. Assigning the same
		/// instance again does nothing at all.
		/// </summary>
		public virtual IItemStyle AppointmentStyle { 
			get { 
				return appointmentStyle;
			} 
			set { 
				// With this check, setting the current style again skips the unregister and
				// register pair and the hook call. Without it, the hook would fire every time the
				// same object was assigned.
				if (appointmentStyle != value) {
					// Unregistering the old style before it is dropped means a later change on
					// that old style no longer reaches Notification through this registration.
					// Once it is dropped, this object also stops disposing it.
					appointmentStyle.RemoveNotifier(this);
					appointmentStyle = value;
					appointmentStyle.AddNotifier(this);
					// The hook fires after the new style is stored and registered, so an override
					// that reads AppointmentStyle sees the new object.
					OnAppointmentStyleChanged();
				}
			}
		}

		public virtual IItemStyle TimeAppointmentStyle { 
			get { 
				return timeAppointmentStyle;
			} 
			set { 
				if (timeAppointmentStyle != value) {
					timeAppointmentStyle.RemoveNotifier(this);
					timeAppointmentStyle = value;
					timeAppointmentStyle.AddNotifier(this);
					OnTimeAppointmentStyleChanged();
				}
			}
		}

		public virtual IItemStyle AppointmentAreaStyle { 
			get { 
				return appointmentAreaStyle;
			} 
			set { 
				if (appointmentAreaStyle != value) {
					appointmentAreaStyle.RemoveNotifier(this);
					appointmentAreaStyle = value;
					appointmentAreaStyle.AddNotifier(this);
					OnAppointmentAreaStyleChanged();
				}
			}
		}

		public virtual IItemStyle HeaderStyle { 
			get { 
				return headerStyle;
			} 
			set { 
				if (headerStyle != value) {
					headerStyle.RemoveNotifier(this);
					headerStyle = value;
					headerStyle.AddNotifier(this);
					OnHeaderStyleChanged();
				}
			}
		}

		public virtual IItemStyle HeaderActiveStyle { 
			get { 
				return headerActiveStyle;
			} 
			set { 
				if (headerActiveStyle != value) {
					headerActiveStyle.RemoveNotifier(this);
					headerActiveStyle = value;
					headerActiveStyle.AddNotifier(this);
					OnHeaderActiveStyleChanged();
				}
			}
		}

		public virtual IItemStyle AppointmentHintItemStyle { 
			get { 
				return appointmentHintItemStyle;
			} 
			set { 
				if (appointmentHintItemStyle != value) {
					appointmentHintItemStyle.RemoveNotifier(this);
					appointmentHintItemStyle = value;
					appointmentHintItemStyle.AddNotifier(this);
					OnAppointmentHintItemStyleChanged();
				}
			}
		}

		public IItemStyle MoreAreaStyle { 
			get {
				return moreAreaStyle;
			} 
			set { 
				if (moreAreaStyle != value) {
					moreAreaStyle.RemoveNotifier(this);
					moreAreaStyle = value;
					moreAreaStyle.AddNotifier(this);
					OnMoreAreaStyleChanged();
				}
			}
		}

		public IItemStyle MoreAreaActiveStyle { 
			get { 
				return moreAreaActiveStyle;
			} 
			set { 
				if (moreAreaActiveStyle != value) {
					moreAreaActiveStyle.RemoveNotifier(this);
					moreAreaActiveStyle = value;
					moreAreaActiveStyle.AddNotifier(this);
					OnMoreAreaActiveStyleChanged();
				}
			}
		}
		
		public IItemStyle NextAppointmentStyle { 
			get { 
				return nextAppointmentStyle;
			} 
			set { 
				if (nextAppointmentStyle != value) {
					nextAppointmentStyle.RemoveNotifier(this);
					nextAppointmentStyle = value;
					nextAppointmentStyle.AddNotifier(this);
					OnNextAppointmentStyleChanged();
				}
			}
		}
		
		public IItemStyle NextAppointmentActiveStyle { 
			get { 
				return nextAppointmentActiveStyle;
			} 
			set { 
				if (nextAppointmentActiveStyle != value) {
					nextAppointmentActiveStyle.RemoveNotifier(this);
					nextAppointmentActiveStyle = value;
					nextAppointmentActiveStyle.AddNotifier(this);
					OnNextAppointmentActiveStyleChanged();
				}
			}
		}

		public IItemStyle NextAppointmentInactiveStyle 
		{ 
			get { 
				return nextAppointmentInactiveStyle;
			} 
			set { 
				if (nextAppointmentInactiveStyle != value) {
					nextAppointmentInactiveStyle.RemoveNotifier(this);
					nextAppointmentInactiveStyle = value;
					nextAppointmentInactiveStyle.AddNotifier(this);
					OnNextAppointmentInactiveStyleChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the other setters, this one accepts null: it stores the null and skips
		/// registration, but still fires OnTimeItemStyleChanged. Dispose and Notification both cope
		/// with a null field.
		/// </summary>
		public virtual IItemStyle TimeItemStyle { 
			get { 
				return timeItemStyle;
			} 
			set { 
				if (timeItemStyle != value) {
					timeItemStyle.RemoveNotifier(this);
					timeItemStyle = value;
					// Registration happens only for a non-null style. The old style was already
					// unregistered above, so after a null assignment this object is registered on
					// no time item style.
					if (timeItemStyle != null)
						timeItemStyle.AddNotifier(this);
					OnTimeItemStyleChanged();
				}
			}
		}

		/// <summary>
		/// These hooks for the five time-kind styles are empty here. They are reached from the
		/// time-kind setters and from the third chain in Notification.
		/// </summary>
		protected virtual void OnTimeFreeStyleChanged() {
		}

		protected virtual void OnTimeTentativeStyleChanged() {
		}

		protected virtual void OnTimeBusyStyleChanged() {
		}
		
		protected virtual void OnTimeAbsentStyleChanged() {
		}

		protected virtual void OnTimeUnknownStyleChanged() {
		}

		/// <summary>
		/// The lookup goes through the virtual properties rather than the fields, so overriding a
		/// time-kind property changes what this method returns. For example, ItemKind.Free returns
		/// whatever TimeFreeStyle currently yields.
		/// </summary>
		public virtual IItemStyle GetKindStyle(ItemKind kind) {
			switch(kind) {
				case ItemKind.Busy:
					return TimeBusyStyle;
				case ItemKind.Free:
					return TimeFreeStyle;
				case ItemKind.Absent:
					return TimeAbsentStyle;
				case ItemKind.Tentative:
					return TimeTentativeStyle;
				// ItemKind.Other maps to the style held in timeUnknownStyle. There is no separate
				// Other field.
				case ItemKind.Other:
					return TimeUnknownStyle;
			}
			// Any ItemKind value not listed above reaches this line and gets null, so callers have
			// to check the result before using it.
			return null;
		}
		
		public virtual void ResetTimeFreeStyle() {
			timeFreeStyle.Reset();
		}

		public virtual void ResetTimeTentativeStyle() {
			timeTentativeStyle.Reset();
		}

		public virtual void ResetTimeBusyStyle() {
			timeBusyStyle.Reset();
		}
		
		public virtual void ResetTimeAbsentStyle() {
			timeAbsentStyle.Reset();
		}

		public virtual void ResetTimeUnknownStyle() {
			timeUnknownStyle.Reset();
		}

		public virtual IItemStyle TimeFreeStyle { 
			get { 
				return timeFreeStyle;
			} 
			set { 
				if (timeFreeStyle != value) {
					timeFreeStyle.RemoveNotifier(this);
					timeFreeStyle = value;
					timeFreeStyle.AddNotifier(this);
					OnTimeFreeStyleChanged();
				}
			}
		}

		public virtual IItemStyle TimeTentativeStyle { 
			get { 
				return timeTentativeStyle;
			} 
			set { 
				if (timeTentativeStyle != value) {
					timeTentativeStyle.RemoveNotifier(this);
					timeTentativeStyle = value;
					timeTentativeStyle.AddNotifier(this);
					OnTimeTentativeStyleChanged();
				}
			}
		}

		public virtual IItemStyle TimeBusyStyle { 
			get { 
				return timeBusyStyle;
			} 
			set { 
				if (timeBusyStyle != value) {
					timeBusyStyle.RemoveNotifier(this);
					timeBusyStyle = value;
					timeBusyStyle.AddNotifier(this);
					OnTimeBusyStyleChanged();
				}
			}
		}

		public virtual IItemStyle TimeAbsentStyle { 
			get { 
				return timeAbsentStyle;
			} 
			set { 
				if (timeAbsentStyle != value) {
					timeAbsentStyle.RemoveNotifier(this);
					timeAbsentStyle = value;
					timeAbsentStyle.AddNotifier(this);
					OnTimeAbsentStyleChanged();
				}
			}
		}

		public virtual IItemStyle TimeUnknownStyle { 
			get { 
				return timeUnknownStyle;
			} 
			set { 
				if (timeUnknownStyle != value) {
					timeUnknownStyle.RemoveNotifier(this);
					timeUnknownStyle = value;
					timeUnknownStyle.AddNotifier(this);
					OnTimeUnknownStyleChanged();
				}
			}
		}

		
		/// <summary>
		/// Maps each of the eleven ItemLabel cases to its label style through the virtual
		/// properties. For example, ItemLabel.PhoneCall returns LabelPhoneCallStyle.
		/// </summary>
		public virtual IItemStyle GetLabelStyle(ItemLabel label) {
			switch(label) {
				case ItemLabel.Important:
					return LabelImportantStyle;
				case ItemLabel.Business:
					return LabelBusinessStyle;
				case ItemLabel.Personal:
					return LabelPersonalStyle;
				case ItemLabel.Vacation:
					return LabelVacationStyle;
				case ItemLabel.MustAttend:
					return LabelMustAttendStyle;
				case ItemLabel.TravelRequired:
					return LabelTravelRequiredStyle;
				case ItemLabel.NeedPreparation:
					return LabelNeedPreparationStyle;
				case ItemLabel.Birthday:
					return LabelBirthdayStyle;
				case ItemLabel.Anniversary:
					return LabelAnniversaryStyle;
				case ItemLabel.PhoneCall:
					return LabelPhoneCallStyle;
				case ItemLabel.Other:
					return LabelOtherStyle;
			}
			// An ItemLabel value with no case above falls through to here and gets null.
			return null;
		}
		
		public virtual void ResetLabelImportantStyle() {
			labelImportantStyle.Reset();
		}

		public virtual void ResetLabelBusinessStyle() {
			labelBusinessStyle.Reset();
		}
		
		public virtual void ResetLabelPersonalStyle() {
			labelPersonalStyle.Reset();
		}
		
		public virtual void ResetLabelVacationStyle() {
			labelVacationStyle.Reset();
		}
		
		public virtual void ResetLabelMustAttendStyle() {
			labelMustAttendStyle.Reset();
		}
		
		public virtual void ResetLabelTravelRequiredStyle() {
			labelTravelRequiredStyle.Reset();
		}
		
		public virtual void ResetLabelNeedPreparationStyle() {
			labelNeedPreparationStyle.Reset();
		}
		
		public virtual void ResetLabelBirthdayStyle() {
			labelBirthdayStyle.Reset();
		}

		public virtual void ResetLabelAnniversaryStyle() {
			labelAnniversaryStyle.Reset();
		}

		public virtual void ResetLabelPhoneCallStyle() {
			labelPhoneCallStyle.Reset();
		}
		
		public virtual void ResetLabelOtherStyle() {
			labelOtherStyle.Reset();
		}
		
		public virtual IItemStyle LabelImportantStyle { 
			get { 
				return labelImportantStyle;
			} 
			set { 
				if (labelImportantStyle != value) {
					labelImportantStyle.RemoveNotifier(this);
					labelImportantStyle = value;
					labelImportantStyle.AddNotifier(this);
					OnLabelImportantStyleChanged();
				}
			}
		}

		public virtual IItemStyle LabelBusinessStyle { 
			get { 
				return labelBusinessStyle;
			} 
			set { 
				if (labelBusinessStyle != value) {
					labelBusinessStyle.RemoveNotifier(this);
					labelBusinessStyle = value;
					labelBusinessStyle.AddNotifier(this);
					OnLabelBusinessStyleChanged();
				}
			}
		}
		
		public virtual IItemStyle LabelPersonalStyle { 
			get { 
				return labelPersonalStyle;
			} 
			set { 
				if (labelPersonalStyle != value) {
					labelPersonalStyle.RemoveNotifier(this);
					labelPersonalStyle = value;
					labelPersonalStyle.AddNotifier(this);
					OnLabelPersonalStyleChanged();
				}
			}
		}

		public virtual IItemStyle LabelVacationStyle { 
			get { 
				return labelVacationStyle;
			} 
			set { 
				if (labelVacationStyle != value) {
					labelVacationStyle.RemoveNotifier(this);
					labelVacationStyle = value;
					labelVacationStyle.AddNotifier(this);
					OnLabelVacationStyleChanged();
				}
			}
		}

		public virtual IItemStyle LabelMustAttendStyle { 
			get { 
				return labelMustAttendStyle;
			} 
			set { 
				if (labelMustAttendStyle != value) {
					labelMustAttendStyle.RemoveNotifier(this);
					labelMustAttendStyle = value;
					labelMustAttendStyle.AddNotifier(this);
					OnLabelMustAttendStyleChanged();
				}
			}
		}

		public virtual IItemStyle LabelTravelRequiredStyle { 
			get { 
				return labelTravelRequiredStyle;
			} 
			set { 
				if (labelTravelRequiredStyle != value) {
					labelTravelRequiredStyle.RemoveNotifier(this);
					labelTravelRequiredStyle = value;
					labelTravelRequiredStyle.AddNotifier(this);
					OnLabelTravelRequiredStyleChanged();
				}
			}
		}

		public virtual IItemStyle LabelNeedPreparationStyle { 
			get { 
				return labelNeedPreparationStyle;
			} 
			set { 
				if (labelNeedPreparationStyle != value) {
					labelNeedPreparationStyle.RemoveNotifier(this);
					labelNeedPreparationStyle = value;
					labelNeedPreparationStyle.AddNotifier(this);
					OnLabelNeedPreparationStyleChanged();
				}
			}
		} 

		public virtual IItemStyle LabelBirthdayStyle { 
			get { 
				return labelBirthdayStyle;
			} 
			set { 
				if (labelBirthdayStyle != value) {
					labelBirthdayStyle.RemoveNotifier(this);
					labelBirthdayStyle = value;
					labelBirthdayStyle.AddNotifier(this);
					OnLabelBirthdayStyleChanged();
				}
			} 
		} 

		public virtual IItemStyle LabelAnniversaryStyle { 
			get { 
				return labelAnniversaryStyle;
			} 
			set { 
				if (labelAnniversaryStyle != value) {
					labelAnniversaryStyle.RemoveNotifier(this);
					labelAnniversaryStyle = value;
					labelAnniversaryStyle.AddNotifier(this);
					OnLabelAnniversaryStyleChanged();
				}
			} 
		} 

		public virtual IItemStyle LabelPhoneCallStyle { 
			get { 
				return labelPhoneCallStyle;
			} 
			set { 
				if (labelPhoneCallStyle != value) {
					labelPhoneCallStyle.RemoveNotifier(this);
					labelPhoneCallStyle = value;
					labelPhoneCallStyle.AddNotifier(this);
					OnLabelPhoneCallStyleChanged();
				}
			} 
		} 

		public virtual IItemStyle LabelOtherStyle { 
			get { 
				return labelOtherStyle;
			} 
			set { 
				if (labelOtherStyle != value) {
					labelOtherStyle.RemoveNotifier(this);
					labelOtherStyle = value;
					labelOtherStyle.AddNotifier(this);
					OnLabelOtherStyleChanged();
				}
			} 
		} 


		/// <summary>
		/// Identifies the sender by reference against the held fields, using four separate if/else
		/// chains that are checked one after another. Within a chain, only the first match fires
		/// its hook. For example, a change reported by labelBirthdayStyle finds no match in the
		/// first three chains and then calls OnLabelBirthdayStyleChanged in the fourth.
		/// </summary>
		public override void Notification(object sender, System.EventArgs e) {
			if (sender == appointmentStyle) 
				OnAppointmentStyleChanged();
			else
				if (sender == timeAppointmentStyle) 
					OnTimeAppointmentStyleChanged();
				else
					if (sender == appointmentAreaStyle)
						OnAppointmentAreaStyleChanged();
					else
						if (sender == headerStyle)
							OnHeaderStyleChanged();
						else
							if (sender == headerActiveStyle)
								OnHeaderActiveStyleChanged();
							else
								if (sender == appointmentHintItemStyle)
									OnAppointmentHintItemStyleChanged();
			// This second chain starts a fresh test rather than continuing the first chain's else.
			// A sender is therefore checked against the time item, more area and next-appointment
			// styles even after a match above.
			if (sender == timeItemStyle) 
				OnTimeItemStyleChanged();
			else
				if (sender == moreAreaStyle)
					OnMoreAreaStyleChanged();
				else
					if (sender == moreAreaActiveStyle)
						OnMoreAreaActiveStyleChanged();
					else
						if (sender == nextAppointmentStyle)
							OnNextAppointmentStyleChanged();
						else
							if (sender == nextAppointmentActiveStyle)
								OnNextAppointmentActiveStyleChanged();
							else
								if (sender == nextAppointmentInactiveStyle)
									OnNextAppointmentInactiveStyleChanged();
			// The third chain covers the five time-kind styles. A sender that matches none of them
			// simply falls through to the label chain.
			if (sender == timeFreeStyle)
				OnTimeFreeStyleChanged();
			else
				if (sender == timeTentativeStyle)
					OnTimeTentativeStyleChanged();
				else
					if (sender == timeBusyStyle)
						OnTimeBusyStyleChanged();
					else 
						if (sender == timeAbsentStyle)
							OnTimeAbsentStyleChanged();
						else 
							if (sender == timeUnknownStyle)
								OnTimeUnknownStyleChanged();
								
			// The fourth chain covers the eleven label styles.
			if (sender == labelImportantStyle)
				OnLabelImportantStyleChanged();
			else
				if (sender == labelBusinessStyle)
					OnLabelBusinessStyleChanged();
				else
					if (sender == labelPersonalStyle)
						OnLabelPersonalStyleChanged();
					else 
						if (sender == labelVacationStyle)
							OnLabelVacationStyleChanged();
						else 
							if (sender == labelMustAttendStyle)
								OnLabelMustAttendStyleChanged();
							else 
								if (sender == labelTravelRequiredStyle)
									OnLabelTravelRequiredStyleChanged();
								else 
									if (sender == labelNeedPreparationStyle)
										OnLabelNeedPreparationStyleChanged();
									else 
										if (sender == labelBirthdayStyle)
											OnLabelBirthdayStyleChanged();
										else 
											if (sender == labelAnniversaryStyle)
												OnLabelAnniversaryStyleChanged();
											else 
												if (sender == labelPhoneCallStyle)
													OnLabelPhoneCallStyleChanged();
												else 
													if (sender == labelOtherStyle)
														OnLabelOtherStyleChanged();

			// The base class is always notified after the local hooks, whether or not the sender
			// matched any field here. This includes senders that belong to DateViewStyle itself.
			base.Notification(sender, e);
		}

		/// <summary>
		/// Only the disposing branch touches the styles; when disposing is false, only the base
		/// Dispose runs. For each non-null style, the order is unregister, dispose, then clear the
		/// field, and that happens for all 28 fields.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The null check skips styles that are already released, so a second call does not
				// touch them again. It also covers a time item style that was set to null.
				if (appointmentStyle != null) {
					appointmentStyle.RemoveNotifier(this);
					appointmentStyle.Dispose();
					appointmentStyle = null;
				}
				if (timeAppointmentStyle != null) {
					timeAppointmentStyle.RemoveNotifier(this);
					timeAppointmentStyle.Dispose();
					timeAppointmentStyle = null;
				}
				if (appointmentAreaStyle != null) {
					appointmentAreaStyle.RemoveNotifier(this);
					appointmentAreaStyle.Dispose();
					appointmentAreaStyle = null;
				}
				if (headerStyle != null) {
					headerStyle.RemoveNotifier(this);
					headerStyle.Dispose();
					headerStyle = null;
				}
				if (headerActiveStyle != null) {
					headerActiveStyle.RemoveNotifier(this);
					headerActiveStyle.Dispose();
					headerActiveStyle = null;
				}
				if (appointmentHintItemStyle != null) {
					appointmentHintItemStyle.RemoveNotifier(this);
					appointmentHintItemStyle.Dispose();
					appointmentHintItemStyle = null;
				}
				if (timeItemStyle != null) {
					timeItemStyle.RemoveNotifier(this);
					timeItemStyle.Dispose();
					timeItemStyle = null;
				}
				if (moreAreaStyle != null) {
					moreAreaStyle.RemoveNotifier(this);
					moreAreaStyle.Dispose();
					moreAreaStyle = null;
				}
				if (moreAreaActiveStyle != null) {
					moreAreaActiveStyle.RemoveNotifier(this);
					moreAreaActiveStyle.Dispose();
					moreAreaActiveStyle = null;
				}
				if (nextAppointmentStyle != null) {
					nextAppointmentStyle.RemoveNotifier(this);
					nextAppointmentStyle.Dispose();
					nextAppointmentStyle = null;
				}
				if (nextAppointmentActiveStyle != null) {
					nextAppointmentActiveStyle.RemoveNotifier(this);
					nextAppointmentActiveStyle.Dispose();
					nextAppointmentActiveStyle = null;
				}
				if (nextAppointmentInactiveStyle != null) {
					nextAppointmentInactiveStyle.RemoveNotifier(this);
					nextAppointmentInactiveStyle.Dispose();
					nextAppointmentInactiveStyle = null;
				}
				if (timeFreeStyle != null) {
					timeFreeStyle.RemoveNotifier(this);
					timeFreeStyle.Dispose();
					timeFreeStyle = null;
				}
				if (timeTentativeStyle != null) {
					timeTentativeStyle.RemoveNotifier(this);
					timeTentativeStyle.Dispose();
					timeTentativeStyle = null;
				}
				if (timeBusyStyle != null) {
					timeBusyStyle.RemoveNotifier(this);
					timeBusyStyle.Dispose();
					timeBusyStyle = null;
				}
				if (timeAbsentStyle != null) {
					timeAbsentStyle.RemoveNotifier(this);
					timeAbsentStyle.Dispose();
					timeAbsentStyle = null;
				}
				if (timeUnknownStyle != null) {
					timeUnknownStyle.RemoveNotifier(this);
					timeUnknownStyle.Dispose();
					timeUnknownStyle = null;
				}
				if (labelImportantStyle != null) {
					labelImportantStyle.RemoveNotifier(this);
					labelImportantStyle.Dispose();
					labelImportantStyle = null;
				}
				if (labelBusinessStyle != null) {
					labelBusinessStyle.RemoveNotifier(this);
					labelBusinessStyle.Dispose();
					labelBusinessStyle = null;
				}
				if (labelPersonalStyle != null) {
					labelPersonalStyle.RemoveNotifier(this);
					labelPersonalStyle.Dispose();
					labelPersonalStyle = null;
				}
				if (labelVacationStyle != null) {
					labelVacationStyle.RemoveNotifier(this);
					labelVacationStyle.Dispose();
					labelVacationStyle = null;
				}
				if (labelMustAttendStyle != null) {
					labelMustAttendStyle.RemoveNotifier(this);
					labelMustAttendStyle.Dispose();
					labelMustAttendStyle = null;
				}
				if (labelTravelRequiredStyle != null) {
					labelTravelRequiredStyle.RemoveNotifier(this);
					labelTravelRequiredStyle.Dispose();
					labelTravelRequiredStyle = null;
				}
				if (labelNeedPreparationStyle != null) {
					labelNeedPreparationStyle.RemoveNotifier(this);
					labelNeedPreparationStyle.Dispose();
					labelNeedPreparationStyle = null;
				}
				if (labelBirthdayStyle != null) {
					labelBirthdayStyle.RemoveNotifier(this);
					labelBirthdayStyle.Dispose();
					labelBirthdayStyle = null;
				}
				if (labelAnniversaryStyle != null) {
					labelAnniversaryStyle.RemoveNotifier(this);
					labelAnniversaryStyle.Dispose();
					labelAnniversaryStyle = null;
				}
				if (labelPhoneCallStyle != null) {
					labelPhoneCallStyle.RemoveNotifier(this);
					labelPhoneCallStyle.Dispose();
					labelPhoneCallStyle = null;
				}
				if (labelOtherStyle != null) {
					labelOtherStyle.RemoveNotifier(this);
					labelOtherStyle.Dispose();
					labelOtherStyle = null;
				}
			}
			// The base class is disposed last, after every event style has been released. This
			// holds in both the disposing and non-disposing cases.
			base.Dispose(disposing);
		}
	}
}
