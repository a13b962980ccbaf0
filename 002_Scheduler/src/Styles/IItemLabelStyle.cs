/*
 * Declares one IItemStyle per ItemLabel value except None. Each style has its own Reset method,
 * and GetLabelStyle looks up a style by label value.
 */
using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Common.Styles;
using VelneNo.Scheduler.Server;

namespace VelneNo.Scheduler.Styles
{
  public interface IItemLabelStyle
	{
    /// <summary>
    /// Returns the style for a label. The properties run from LabelImportantStyle to
    /// LabelOtherStyle, one per ItemLabel value from Important to Other, so ItemLabel.None has no
    /// property of its own.
    /// </summary>
    IItemStyle GetLabelStyle(ItemLabel label);

    void ResetLabelImportantStyle();
    void ResetLabelBusinessStyle();
    void ResetLabelPersonalStyle();
    void ResetLabelVacationStyle();
    void ResetLabelMustAttendStyle();
    void ResetLabelTravelRequiredStyle();
    void ResetLabelNeedPreparationStyle();
    void ResetLabelBirthdayStyle();
    void ResetLabelAnniversaryStyle();
    void ResetLabelPhoneCallStyle();
    void ResetLabelOtherStyle();

    IItemStyle LabelImportantStyle
    {
      get;
      set;
    }
    IItemStyle LabelBusinessStyle
    {
      get;
      set;
    }
    IItemStyle LabelPersonalStyle
    {
      get;
      set;
    }
    IItemStyle LabelVacationStyle
    {
      get;
      set;
    }
    IItemStyle LabelMustAttendStyle
    {
      get;
      set;
    }
    IItemStyle LabelTravelRequiredStyle
    {
      get;
      set;
    }
    IItemStyle LabelNeedPreparationStyle
    {
      get;
      set;
    }
    IItemStyle LabelBirthdayStyle
    {
      get;
      set;
    }
    IItemStyle LabelAnniversaryStyle
    {
      get;
      set;
    }
    IItemStyle LabelPhoneCallStyle
    {
      get;
      set;
    }
    IItemStyle LabelOtherStyle
    {
      get;
      set;
    }
  }
}
