/*
 * Supplies the vacation label color, chosen from the Office2007 or Office2010 defaults by the
 * current Look each time it is read.
 */
using System.Drawing;
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler;

namespace VelneNo.Scheduler.Styles
{
    public class LabelVacationStyle : ItemLabelStyle
    {
        public override Color LabelColor
        {
            get
            {
                switch (Look)
                {
                    case Common.ControlViewLook.Office2007:
                        return EventStyles2007Consts.DefaultVacationLabelColor;

                    case Common.ControlViewLook.Office2010:
                        return EventStyles2010Consts.DefaultVacationLabelColor;
    
                }
                // Any other Look falls back to the Office2010 color.
                return EventStyles2010Consts.DefaultVacationLabelColor;
            }
        }
    }
}
