using System;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;

using MemberInfo = System.Reflection.MemberInfo;//Avoid conflicting when using Nested Types.
using DataColumn = System.Data.DataColumn;

namespace VelneNo.Scheduler.Styles
{
	#region ISchedViewStyle
	/// <summary>
	/// Represents state of the Sched view. The <see cref="VelneNo.Scheduler.Sched"/> uses this interface to deal with settings of the view.
	/// </summary>
	public class SchedViewStyle : EventViewStyle, ISchedViewStyle
	{ 		
		#region private fields
		private IItemStyle buttonStyle;
		private IItemStyle buttonActiveStyle;
		private IItemStyle buttonHotStyle;
		private IItemStyle buttonActiveHotStyle;
		private IItemStyle prevNextDateStyle;
		private IItemStyle prevNextDateHotStyle;
		#endregion

		#region public constructor
		/// <summary>
		/// Create instance of <see cref="VelneNo.Scheduler.Styles.SchedViewStyle"/>.
		/// </summary>
		public SchedViewStyle()
		{
			// These virtual factories run before a derived class's constructor body, so their
			// overrides must not rely on fields that body sets. Each one must return non-null, or
			// the AddNotifier calls below throw.
			buttonStyle = CreateSchedButtonStyle();
			buttonActiveStyle = CreateSchedButtonActiveStyle();
			buttonHotStyle = CreateSchedButtonHotStyle();
			buttonActiveHotStyle = CreateSchedButtonActiveHotStyle();
			prevNextDateStyle = CreatePrevNextDateStyle();
			prevNextDateHotStyle = CreatePrevNextDateHotStyle();
			// Subscribes to each nested style so that its changes reach Notification below.
			buttonStyle.AddNotifier(this);
			buttonActiveStyle.AddNotifier(this);
			buttonHotStyle.AddNotifier(this);
			buttonActiveHotStyle.AddNotifier(this);
			prevNextDateStyle.AddNotifier(this);
			prevNextDateHotStyle.AddNotifier(this);
		}
		#endregion
 
		#region protected mehods
		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for internal using.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.DateStyle"/>.</returns>
		protected override IItemStyle CreateDateStyle()
		{
			return new SchedDateStyle();
		}

		/// <summary>
		/// Create instance of the <see cref="VelneNo.Scheduler.Styles.HeaderStyle"/> for internal using.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.HeaderStyle"/></returns>
		protected override IItemStyle CreateHeaderStyle()
		{
			return new SchedHeaderStyle();
		}

		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for button style.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.ButtonStyle"/>.</returns>
		protected virtual IItemStyle CreateSchedButtonStyle()
		{
			return new SchedButtonStyle();
		}

		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for active button style.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.ButtonActiveStyle"/>.</returns>
		protected virtual IItemStyle CreateSchedButtonActiveStyle()
		{
			return new SchedButtonActiveStyle();
		}

		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for hot button style.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.ButtonHotStyle"/>.</returns>
		protected virtual IItemStyle CreateSchedButtonHotStyle()
		{
			return new SchedButtonHotStyle();
		}

		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for active hot button style.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.ButtonActiveHotStyle"/>.</returns>
		protected virtual IItemStyle CreateSchedButtonActiveHotStyle()
		{
			return new SchedButtonActiveHotStyle();
		}

		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for prevnext date style.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.PrevNextDateStyle"/>.</returns>
		protected virtual IItemStyle CreatePrevNextDateStyle()
		{
			return new PrevNextDateStyle();
		}

		/// <summary>
		/// Creates instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> for hot prevnext date style.
		/// </summary>
		/// <returns>Instance of the new <see cref="VelneNo.Scheduler.Styles.PrevNextDateHotStyle"/>.</returns>
		protected virtual IItemStyle CreatePrevNextDateHotStyle()
		{
			return new PrevNextDateHotStyle();
		}

		/// <summary>
		/// Performs when changed <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonStyle"/> property.
		/// </summary>
		protected virtual void OnButtonStyleChanged()
		{
		}

		/// <summary>
		/// Performs when changed <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonActiveStyle"/> property.
		/// </summary>
		protected virtual void OnButtonActiveStyleChanged()
		{
		}

		/// <summary>
		/// Performs when changed <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonHotStyle"/> property.
		/// </summary>
		protected virtual void OnButtonHotStyleChanged()
		{
		}

		/// <summary>
		/// Performs when changed <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonActiveHotStyle"/> property.
		/// </summary>
		protected virtual void OnButtonActiveHotStyleChanged()
		{
		}

		/// <summary>
		/// Performs when changed <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.PrevNextDateStyle"/> property.
		/// </summary>
		protected virtual void OnPrevNextDateStyleChanged()
		{
		}

		/// <summary>
		/// Performs when changed <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.PrevNextDateHotStyle"/> property.
		/// </summary>
		protected virtual void OnPrevNextDateHotStyleChanged()
		{
		}

		#endregion

		#region public methods
		/// <summary>
		/// Assign properties of the source to current object.
		/// </summary>
		/// <param name="source">The source to assign from.</param>
		public override void Assign(IControlViewStyle source)
		{
			BeginUpdate();
			try
			{
				// Base values are copied first. The nested styles are copied only when source is
				// an ISchedViewStyle, and they are copied by value into the existing instances
				// rather than by sharing references.
				base.Assign(source);
				ISchedViewStyle src = source as ISchedViewStyle;
				if (src != null)
				{
					buttonStyle.Assign(src.ButtonStyle);
					buttonActiveStyle.Assign(src.ButtonActiveStyle);
					buttonHotStyle.Assign(src.ButtonHotStyle);
					buttonActiveHotStyle.Assign(src.ButtonActiveHotStyle);
					prevNextDateStyle.Assign(src.PrevNextDateStyle);
					prevNextDateHotStyle.Assign(src.PrevNextDateHotStyle);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonStyle"/> to default value.
		/// </summary>
		public virtual void ResetButtonStyle()
		{
			// No BeginUpdate here; Reset wraps these calls in one update.
			buttonStyle.Reset();
		}

		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonActiveStyle"/> to default value.
		/// </summary>
		public virtual void ResetButtonActiveStyle()
		{
			buttonActiveStyle.Reset();
		}

		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonHotStyle"/> to default value.
		/// </summary>
		public virtual void ResetButtonHotStyle()
		{
			buttonHotStyle.Reset();
		}

		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.PrevNextDateStyle"/> to default value.
		/// </summary>
		public virtual void ResetPrevNextDateStyle()
		{
			prevNextDateStyle.Reset();
		}

		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.PrevNextDateHotStyle"/> to default value.
		/// </summary>
		public virtual void ResetPrevNextDateHotStyle()
		{
			prevNextDateHotStyle.Reset();
		}

		/// <summary>
		/// Reset <see cref="VelneNo.Scheduler.Styles.SchedViewStyle.ButtonActiveHotStyle"/> to default value.
		/// </summary>
		public virtual void ResetButtonActiveHotStyle()
		{
			buttonActiveHotStyle.Reset();
		}

		/// <summary>
		/// Clone current <see cref="VelneNo.Scheduler.Styles.IControlViewStyle"/> to new instance.
		/// </summary>
		/// <returns>New instance of created class.</returns>
		public override IControlViewStyle Clone()
		{
			// Always a plain SchedViewStyle, so subclasses need their own Clone.
			ISchedViewStyle clone = new SchedViewStyle();
			clone.Assign(this);
			return clone;
		}

		/// <summary>
		/// Reset current <see cref="VelneNo.Scheduler.Styles.ISchedViewStyle"/> to default value.
		/// </summary>
		public override void Reset()
		{
			BeginUpdate();
			try
			{
				// The base is reset first, then the six nested styles, all inside one update.
				base.Reset();
				ResetButtonStyle();
				ResetButtonActiveStyle();
				ResetButtonHotStyle();
				ResetButtonActiveHotStyle();
				ResetPrevNextDateStyle();
				ResetPrevNextDateHotStyle();
			}
			finally
			{
				EndUpdate();
			}
		}


		#endregion
 
		#region public properties
		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> used to draw button in current <see cref="VelneNo.Scheduler.Sched"/>.
		/// </summary>
		public IItemStyle ButtonStyle
		{
			get
			{
				return buttonStyle;
			}
			set
			{
				// The old style is unsubscribed but not disposed. value must be non-null, because
				// the field is replaced before AddNotifier runs. Whatever style is current at
				// Dispose time is disposed by this object, including one handed in here.
				if (buttonStyle != value)
				{
					buttonStyle.RemoveNotifier(this);
					buttonStyle = value;
					buttonStyle.AddNotifier(this);
					OnButtonStyleChanged();
				}
			}
		}

		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> used to draw active button in current <see cref="VelneNo.Scheduler.Sched"/>.
		/// </summary>
		public IItemStyle ButtonActiveStyle
		{
			get
			{
				return buttonActiveStyle;
			}
			set
			{
				if (buttonActiveStyle != value)
				{
					buttonActiveStyle.RemoveNotifier(this);
					buttonActiveStyle = value;
					buttonActiveStyle.AddNotifier(this);
					OnButtonActiveStyleChanged();
				}
			}
		}

		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> used to draw hot button in current <see cref="VelneNo.Scheduler.Sched"/>.
		/// </summary>
		public IItemStyle ButtonHotStyle
		{
			get
			{
				return buttonHotStyle;
			}
			set
			{
				if (buttonHotStyle != value)
				{
					buttonHotStyle.RemoveNotifier(this);
					buttonHotStyle = value;
					buttonHotStyle.AddNotifier(this);
					OnButtonHotStyleChanged();
				}
			}
		}

		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> used to draw active hot button in current <see cref="VelneNo.Scheduler.Sched"/>.
		/// </summary>
		public IItemStyle ButtonActiveHotStyle
		{
			get
			{
				return buttonActiveHotStyle;
			}
			set
			{
				if (buttonActiveHotStyle != value)
				{
					buttonActiveHotStyle.RemoveNotifier(this);
					buttonActiveHotStyle = value;
					buttonActiveHotStyle.AddNotifier(this);
					OnButtonActiveHotStyleChanged();
				}
			}
		}

		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> used to draw prev/next date in current <see cref="VelneNo.Scheduler.Sched"/>.
		/// </summary>
		public IItemStyle PrevNextDateStyle
		{
			get
			{
				return prevNextDateStyle;
			}
			set
			{
				if (prevNextDateStyle != value)
				{
					prevNextDateStyle.RemoveNotifier(this);
					prevNextDateStyle = value;
					prevNextDateStyle.AddNotifier(this);
					OnPrevNextDateStyleChanged();
				}
			}
		}

		/// <summary>
		/// Instance of the <see cref="VelneNo.Scheduler.Styles.IItemStyle"/> used to draw hot prev/next date in current <see cref="VelneNo.Scheduler.Sched"/>.
		/// </summary>
		public IItemStyle PrevNextDateHotStyle
		{
			get
			{
				return prevNextDateHotStyle;
			}
			set
			{
				if (prevNextDateHotStyle != value)
				{
					prevNextDateHotStyle.RemoveNotifier(this);
					prevNextDateHotStyle = value;
					prevNextDateHotStyle.AddNotifier(this);
					OnPrevNextDateHotStyleChanged();
				}
			}
		}

		/// <summary>
		/// Receives the message about the <paramref name="sender"/> raising the <paramref name="e"/>.
		/// </summary>
		/// <param name="sender">Sender of the message.</param>
		/// <param name="e">Argument of the message.</param>
		public override void Notification(Object sender, EventArgs e)
		{
			// Dispatch is by reference identity, and the first match wins. If one instance is
			// assigned to two properties, only the earlier handler runs. Every message, matched or
			// not, still reaches base.Notification.
			if (sender == buttonStyle)
				OnButtonStyleChanged();
			else if (sender == buttonActiveStyle)
				OnButtonActiveStyleChanged();
			else if (sender == buttonHotStyle)
				OnButtonHotStyleChanged();
			else if (sender == buttonActiveHotStyle)
				OnButtonActiveHotStyleChanged();
			else if (sender == prevNextDateStyle)
				OnPrevNextDateStyleChanged();
			else if (sender == prevNextDateHotStyle)
				OnPrevNextDateHotStyleChanged();
			base.Notification(sender, e);
		}
		#endregion
		#region protected virtual methods

		/// <summary>
		/// Releases the unmanaged resources used by the System.ComponentModel.Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each style is unsubscribed, disposed and then nulled, so a repeated Dispose
				// skips it.
				if (buttonStyle != null) 
				{
					buttonStyle.RemoveNotifier(this);
					buttonStyle.Dispose();
					buttonStyle = null;
				}
				if (buttonActiveStyle != null) 
				{
					buttonActiveStyle.RemoveNotifier(this);
					buttonActiveStyle.Dispose();
					buttonActiveStyle = null;
				}
				if (buttonHotStyle != null) 
				{
					buttonHotStyle.RemoveNotifier(this);
					buttonHotStyle.Dispose();
					buttonHotStyle = null;
				}
				if (buttonActiveHotStyle != null) 
				{
					buttonActiveHotStyle.RemoveNotifier(this);
					buttonActiveHotStyle.Dispose();
					buttonActiveHotStyle = null;
				}
				if (prevNextDateStyle != null)
				{
					prevNextDateStyle.RemoveNotifier(this);
					prevNextDateStyle.Dispose();
					prevNextDateStyle = null;
				}
				if (prevNextDateHotStyle != null)
				{
					prevNextDateHotStyle.RemoveNotifier(this);
					prevNextDateHotStyle.Dispose();
					prevNextDateHotStyle = null;
				}
			}
			// The base is disposed only after the nested styles are released.
			base.Dispose(disposing);
		}
		#endregion
	}
	#endregion
}
