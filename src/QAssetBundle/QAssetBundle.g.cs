namespace QAssetBundle
{
	public class Uifribeerrec_prefab {
		public const string BundleName = "uifribeerrec_prefab";
		public const string UIFRIBEERREC = "uifribeerrec";
	}
}
namespace QAssetBundle
{
	public class Uimyhelpcenter_prefab {
		public const string BundleName = "uimyhelpcenter_prefab";
		public const string UIMYHELPCENTER = "uimyhelpcenter";
	}
}
namespace QAssetBundle
{
	public class Uishopbatchbuy_prefab {
		public const string BundleName = "uishopbatchbuy_prefab";
		public const string UISHOPBATCHBUY = "uishopbatchbuy";
	}
}
