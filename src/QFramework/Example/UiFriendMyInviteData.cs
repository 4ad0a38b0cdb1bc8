/*
 * Declares an empty UIPanelData subtype that adds no fields or behaviour.
 */
using QFramework;
namespace  QFramework.Example
{
	public class UiFriendMyInviteData : UIPanelData
	{
	}
}
