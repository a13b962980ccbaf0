using System.Collections.Generic;

namespace VelneNo.Scheduler.Common
{
    /// <summary>
    /// The notifier item list.
    /// </summary>
    public interface INotifierItems : IList<INotifier>
    {
    }
}
