/*
 * Lists the labels an item can carry; IItemLabelStyle has a style property for each label except
 * None.
 */
namespace VelneNo.Scheduler.Server
{
	public enum ItemLabel
	{
    None,
		Important,
		Business,
		Personal,
		Vacation,
		MustAttend,
		TravelRequired,
		NeedPreparation,
		Birthday,
		Anniversary,
		PhoneCall,
		Other
	}
}
