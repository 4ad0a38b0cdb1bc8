// Stand-in for QFramework's ResKit: initialisation and loader allocation (nothing is loaded here).
namespace QFramework
{
	public static class ResKit
	{
		public static void Init()
		{
		}
	}

	public class ResLoader
	{
		public static ResLoader Allocate()
		{
			return new ResLoader();
		}
	}
}
