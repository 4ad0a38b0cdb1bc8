namespace QFramework.Example
{
	/// <summary>
	/// View model of the older tribute screen (UiFriendship, chosen when is_show_visit is 0). It is
	/// the tribute half of VmFriendship2 under its own name: same members, same updates.
	/// </summary>
	public class VmFriendship : VmFriendship2
	{
	}
}
