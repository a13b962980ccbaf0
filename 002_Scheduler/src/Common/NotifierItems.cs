using System.Collections.Generic;

namespace VelneNo.Scheduler.Common
{
    /// <summary>
    /// Implements the notifier item items.
    /// </summary>
    public class NotifierItems : List<INotifier>, INotifierItems
    {
    }
}
