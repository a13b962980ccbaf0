using System;
using System.IO;

namespace VelneNo.Scheduler.Common.Styles
{
	/// <summary>
	/// This class serves as the basis for all of the view styles related to the scheduler (and related) controls
	/// </summary>
	[Serializable()]
	public partial class ControlViewStyle : Notify, IControlViewStyle
	{
		#region Constructors

        /// <summary>
        /// This class provides the basic functionality that needs to be supported by all view style 
        /// classes. This includes a default view style.
        /// </summary>
		public ControlViewStyle()
		{
			// CreateViewStyle is virtual and runs inside the base constructor, so an override runs
			// before the derived constructor body and must not rely on derived fields.
			viewStyle = CreateViewStyle();
			// Subscribing here routes every change of the view style through Notification.
			viewStyle.AddNotifier(this);
		}

		/// <summary>
		/// Dispose(false) releases nothing here; only Dispose() detaches and disposes the view
		/// style.
		/// </summary>
		~ControlViewStyle()
		{
			Dispose(false);
		}

		#endregion

		#region Events handling

		/// <summary>
		/// This method serves as the default create method of the peripheral view style
		/// </summary>
		/// <returns>The peripheral view style instance</returns>
		protected virtual IItemStyle CreateViewStyle()
		{
			return new ViewStyle();
		}		

		/// <summary>
		/// This method serves as the methods triggered when the peripheral view style is changed
		/// </summary>
		protected virtual void OnViewStyleChanged()
		{
		}

		#endregion

		#region Methods

        /// <summary>
        /// This method supports the basic assignment functionality. It copies the view style
        /// of the source into this style's own view style.
        /// </summary>
        /// <param name="source">The source view style</param>
		public virtual void Assign( IControlViewStyle source )
		{
			// Only the view style is copied; source must not be null.
			this.ViewStyle.Assign( source.ViewStyle );
		}

        /// <summary>
        /// This method provides the basic cloning functionality
        /// </summary>
        /// <returns>A clone of the current object</returns>
		public virtual IControlViewStyle Clone()
		{
			// Always creates a plain ControlViewStyle, so a derived type clones to the base type
			// unless it overrides Clone.
			IControlViewStyle res	= new ControlViewStyle();
			res.Assign( this );
			return res;
		}

        /// <summary>
        /// This method supports the reset functionality by resetting the view style to its 
        /// default set of values.
        /// </summary>
		public virtual void Reset()
		{
			ResetViewStyle();
		}

		/// <summary>
		/// Reset the ViewStyle property to its initial default value
		/// </summary>
		public virtual void ResetViewStyle()
		{
			this.ViewStyle.Reset();
		}
			
		#endregion

		#region Public properties

        /// <summary>
        /// This property contains the peripheral view style object that can be used to set the 
        /// common attributes of all of its peripheral items. This includes independent look, colors, as 
        /// well as the format associated with the items. 
        /// </summary>
		public virtual IItemStyle ViewStyle 
		{
			get { return viewStyle; }
			// Assigning the same instance does nothing. Otherwise the subscription moves from the
			// old style to the new one before OnViewStyleChanged runs. The old style is not
			// disposed.
			set { if (viewStyle != value) { viewStyle.RemoveNotifier( this ); viewStyle = value; viewStyle.AddNotifier( this ); OnViewStyleChanged(); } }
		}
			
		#endregion

		#region INotifier implementation

		public virtual void Notification( object sender, EventArgs e )
		{
			// Only changes of the own view style raise OnViewStyleChanged, but every notification
			// is passed on.
			if (sender == viewStyle)		OnViewStyleChanged();

			NotifyEvent( sender, e);
		}

		#endregion

		#region Serialization methods

		public virtual bool LoadFile( string fileName )
		{
			// If the file cannot be opened, the exception reaches the caller. Only errors inside
			// LoadStream become a false result.
			Stream stream			= new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );

			try
			{
				return LoadStream( stream );
			}
			finally
			{
				stream.Close();
			}
		}

		public virtual bool LoadStream( Stream stream )
		{
			try
			{
				StreamReader reader	= new StreamReader( stream );
				try
				{
					return LoadStream( reader );
				}
				finally
				{
					// Closing the reader also closes the stream that was passed in, so it cannot
					// be reused after this call.
					reader.Close();
				}
			}
			catch (Exception ex)
			{
				// The error is reported and turned into false instead of being rethrown.
				ErrorHandler.Error( ex );

				return false;
			}
		}

		public virtual bool SaveFile( string fileName )
		{
			// FileMode.Create truncates an existing file before anything is written.
			Stream stream			= new FileStream( fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite );

			try
			{
				return SaveStream( stream );
			}
			finally
			{
				stream.Close();
			}
		}

		public virtual bool SaveStream( Stream stream)
		{
			TextWriter writer		= new StreamWriter( stream );

			try
			{
				// Success means only that no exception was thrown; the writer's own result is not
				// used.
				SaveStream(writer);
			}
			catch (Exception ex)
			{
				ErrorHandler.Error( ex );

				return false;
			}
			finally
			{
				// Closing the writer flushes it and closes the stream that was passed in.
				writer.Close();
			}

			return true;
		}

		#endregion

		#region Dispose methods

		protected virtual void Dispose( bool disposing)
		{
			// The view style is touched only on the disposing path, because the finalizer may run
			// after it has been finalized.
			if (disposing) 
			{
				if (viewStyle != null)
				{
					viewStyle.RemoveNotifier( this );
					viewStyle.Dispose();
					// Nulling the field makes a second Dispose a no-op.
					viewStyle	= null;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
			
		#endregion

		#region Private member variables

		IItemStyle								viewStyle;

		#endregion
	}	
}
