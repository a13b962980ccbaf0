using System;

namespace VelneNo.Scheduler.Common
{
  /// <summary>
  /// Notify event arguments. 
  /// </summary>
  public class NotifyEventArgs : EventArgs
  {
    private NotifyReason reason;
    /// <summary>
    /// Initializes a new instance of NotifyEventArgs class. 
    /// </summary>
    /// <param name="reason">Reason for notification. </param>
    public NotifyEventArgs(NotifyReason reason)
    {
      this.reason = reason;
    }
    /// <summary>
    /// The reason for the notification. 
    /// </summary>
    public NotifyReason Reason
    {
      get { return reason; }
      // Reason has a public setter, so any holder of these args can change it after construction.
      set { reason = value; }
    }
  }
}
