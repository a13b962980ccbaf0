using System;
using VelneNo.Scheduler.Common.Styles;

namespace VelneNo.Scheduler.Styles
{
	/// <summary>
	/// Base DateView style class
	/// </summary>
	[Serializable()]
	public class DateViewStyle : ControlViewStyle, IDateViewStyle
	{
		#region Constructors

        /// <summary>
        /// This class manages the calendar-specific styles. This includes the styles for the 
        /// current date and for the other dates.
        /// </summary>
		public DateViewStyle()
		{
			// Virtual factories called from a constructor dispatch to the most-derived override
			// before that class's constructor body has run. Overrides must not depend on fields
			// the subclass sets in its constructor.
			todayStyle			= CreateTodayStyle();
			dateStyle			= CreateDateStyle();
				
			// Registration routes every change in a sub-style to Notification. The factories must
			// return non-null, because AddNotifier is called unconditionally.
			todayStyle.AddNotifier( this );
			dateStyle.AddNotifier( this );
		}

		#endregion

		#region Event handling

		protected virtual IItemStyle CreateTodayStyle()
		{
			return new TodayStyle();
		}

		protected virtual IItemStyle CreateDateStyle()
		{
			return new DateStyle();
		}

		protected virtual void OnTodayStyleChanged()
		{
		}

		protected virtual void OnDateStyleChanged()
		{
		}

		#endregion

		#region Methods

        /// <summary>
        /// This method supports the basic assignment functionality for the calendar view styles 
        /// class. This includes the basic view style, as well as the today and date styles
        /// </summary>
        /// <param name="source">The source styles collection</param>
		public override void Assign( IControlViewStyle source )
		{
			BeginUpdate();

			try
			{
				base.Assign( source );

				// A source that is not an IDateViewStyle copies only the base view properties.
				IDateViewStyle peer	= source as IDateViewStyle;

				if (peer != null)
				{
					// Values are copied into the existing sub-styles instead of replacing them, so
					// the notifier registrations stay in place.
					todayStyle.Assign( peer.TodayStyle );
					dateStyle.Assign( peer.DateStyle );
				}
			}
			finally
			{
				EndUpdate();
			}
		}

        /// <summary>
        /// This method supports the view style cloning functionality by generating the calendar-based 
        /// view style based on the current object properties
        /// </summary>
        /// <returns>A calendar-based view style clone object</returns>
		public override IControlViewStyle Clone()
		{
			// A subclass that does not override Clone would get back a plain DateViewStyle.
			IDateViewStyle res	= new DateViewStyle();
			res.Assign( this );
			return res;
		}

		public virtual void ResetTodayStyle()
		{
			todayStyle.Reset();
		}

		public virtual void ResetDateStyle()
		{
			dateStyle.Reset();
		}

        /// <summary>
        /// This method supports the basic reset functionality by setting the view style, the today 
        /// style and the date style to their default set of values.
        /// </summary>
		public override void Reset()
		{
			BeginUpdate();

			try
			{
				base.Reset();
				ResetTodayStyle();
				ResetDateStyle();
			}
			finally
			{
				EndUpdate();
			}
		}

		#endregion

		#region Public properties

        /// <summary>
        /// This property stores the style for the element corresponding to the current date in the 
        /// calendar
        /// </summary>
		public virtual IItemStyle TodayStyle 
		{
			get { return todayStyle; }
			// The value must be non-null. The replaced style is unsubscribed but not disposed, and
			// the new one is disposed later by Dispose.
			set { if (todayStyle != value) { todayStyle.RemoveNotifier( this ); todayStyle = value; todayStyle.AddNotifier( this ); OnTodayStyleChanged(); } }
		}

        /// <summary>
        /// This property stores the style for the date element, as it is being presented in the 
        /// calendar
        /// </summary>
		public virtual IItemStyle DateStyle 
		{
			get { return dateStyle; }
			set { if (dateStyle != value) { dateStyle.RemoveNotifier( this ); dateStyle = value; dateStyle.AddNotifier( this ); OnDateStyleChanged(); } }
		}

		#endregion
		
		#region INotifier implementation

		/// <summary>
		/// The specific hook runs first, then the base class still receives every notification.
		/// </summary>
		public override void Notification( object sender, EventArgs e )
		{
			if (sender == todayStyle)		OnTodayStyleChanged();
			else if (sender == dateStyle)	OnDateStyleChanged();
	
			base.Notification( sender, e );
		}
		
		#endregion

		#region Dispose method

		/// <summary>
		/// Each sub-style is detached before it is disposed. Nulling the field makes a second
		/// Dispose skip it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing ) 
			{
				if (todayStyle != null)
				{
					todayStyle.RemoveNotifier( this );
					todayStyle.Dispose();
					todayStyle = null;
				}

				if (dateStyle != null)
				{
					dateStyle.RemoveNotifier( this );
					dateStyle.Dispose();
					dateStyle = null;
				}
			}

			base.Dispose( disposing );
		}
		
		#endregion

		#region Private member variables

		IItemStyle	todayStyle;
		IItemStyle	dateStyle;
		#endregion
	}
}
