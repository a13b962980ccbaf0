using System.Windows.Forms;


namespace VelneNo.Scheduler
{
    using VelneNo.Scheduler.Styles;
    using VelneNo.Scheduler.Common;
    using VelneNo.Scheduler.Common.Styles;
    /// <summary>
    /// Event selection for the month view. It differs only in the selection style it creates.
    /// </summary>
    public class MonthSelection : EventSelection
    {
        protected override ISelectionStyle CreateSelectionStyle()
        {
            return new MonthSelectionStyle();
        }
    }
}
