/*
 * Holds string constants that name asset bundles and the assets inside them, so callers can refer
 * to a bundle or an asset through an identifier instead of a typed literal. Each class pairs a
 * BundleName with one or more asset-name constants, and each value is the lowercase form of its
 * constant's name. The classes have no instance members or behaviour; only their constants are
 * read. Because these are C# const fields, their values are copied into every assembly that uses
 * them at compile time, so a changed value reaches callers only after they are rebuilt.
 */
namespace QAssetBundle
{
    /// <summary>
    /// In most classes here the asset constant is the bundle name with the "_prefab" suffix
    /// removed, as with "uiadswaite_prefab" and "uiadswaite". Nothing in the code ties the two
    /// strings together; they are independent literals, so renaming one does not change the other.
    /// </summary>
    public class Uiadswaite_prefab
    {
        /// <summary>
        /// Every class uses the same member name BundleName, so code must reach it through its
        /// class, as in Uiadswaite_prefab.BundleName, to pick the right bundle.
        /// </summary>
        public const string BundleName = "uiadswaite_prefab";
        public const string UIADSWAITE = "uiadswaite";
    }
}

namespace QAssetBundle
{
    public class Uiannounce_prefab
    {
        public const string BundleName = "uiannounce_prefab";
        public const string UIANNOUNCE = "uiannounce";
    }
}

namespace QAssetBundle
{
    public class Uiapplychannel_prefab
    {
        public const string BundleName = "uiapplychannel_prefab";
        public const string UIAPPLYCHANNEL = "uiapplychannel";
    }
}

namespace QAssetBundle
{
    public class Uibalancedetail_prefab
    {
        public const string BundleName = "uibalancedetail_prefab";
        public const string UIBALANCEDETAIL = "uibalancedetail";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uibgblack_prefab and Uiblackbg_prefab (next) are two different bundles whose names use the
    /// same words in swapped order. "uibgblack_prefab" and "uiblackbg_prefab" are distinct strings,
    /// so picking the wrong class names a different bundle with no compile error.
    /// </summary>
    public class Uibgblack_prefab
    {
        public const string BundleName = "uibgblack_prefab";
        public const string UIBGBLACK = "uibgblack";
    }
}

namespace QAssetBundle
{
    public class Uiblackbg_prefab
    {
        public const string BundleName = "uiblackbg_prefab";
        public const string UIBLACKBG = "uiblackbg";
    }
}

namespace QAssetBundle
{
    public class Uiboothget_prefab
    {
        public const string BundleName = "uiboothget_prefab";
        public const string UIBOOTHGET = "uiboothget";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uiboothuplevel_prefab and Uiboothupstar_prefab differ only in their last word, and each has
    /// its own bundle and asset string.
    /// </summary>
    public class Uiboothuplevel_prefab
    {
        public const string BundleName = "uiboothuplevel_prefab";
        public const string UIBOOTHUPLEVEL = "uiboothuplevel";
    }
}

namespace QAssetBundle
{
    public class Uiboothupstar_prefab
    {
        public const string BundleName = "uiboothupstar_prefab";
        public const string UIBOOTHUPSTAR = "uiboothupstar";
    }
}

namespace QAssetBundle
{
    public class Uibottomtoggles_prefab
    {
        public const string BundleName = "uibottomtoggles_prefab";
        public const string UIBOTTOMTOGGLES = "uibottomtoggles";
    }
}

namespace QAssetBundle
{
    public class Uichanneldetail_prefab
    {
        public const string BundleName = "uichanneldetail_prefab";
        public const string UICHANNELDETAIL = "uichanneldetail";
    }
}

namespace QAssetBundle
{
    public class Uicompose_prefab
    {
        public const string BundleName = "uicompose_prefab";
        public const string UICOMPOSE = "uicompose";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uicompstaple, Uicompstapleeff and Uicompstapletip share a prefix but are three separate
    /// bundles, each with a single asset constant that matches its own bundle name.
    /// </summary>
    public class Uicompstaple_prefab
    {
        public const string BundleName = "uicompstaple_prefab";
        public const string UICOMPSTAPLE = "uicompstaple";
    }
}

namespace QAssetBundle
{
    public class Uicompstapleeff_prefab
    {
        public const string BundleName = "uicompstapleeff_prefab";
        public const string UICOMPSTAPLEEFF = "uicompstapleeff";
    }
}

namespace QAssetBundle
{
    public class Uicompstapletip_prefab
    {
        public const string BundleName = "uicompstapletip_prefab";
        public const string UICOMPSTAPLETIP = "uicompstapletip";
    }
}

namespace QAssetBundle
{
    public class Uicomptip_prefab
    {
        public const string BundleName = "uicomptip_prefab";
        public const string UICOMPTIP = "uicomptip";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// The same split holds for Uicomptrade_prefab and Uicomptradetip_prefab: two bundle names with
    /// one asset constant each.
    /// </summary>
    public class Uicomptrade_prefab
    {
        public const string BundleName = "uicomptrade_prefab";
        public const string UICOMPTRADE = "uicomptrade";
    }
}

namespace QAssetBundle
{
    public class Uicomptradetip_prefab
    {
        public const string BundleName = "uicomptradetip_prefab";
        public const string UICOMPTRADETIP = "uicomptradetip";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uicooklist, Uicooktip and Uicookwin are three separate bundles despite the shared "uicook"
    /// start.
    /// </summary>
    public class Uicooklist_prefab
    {
        public const string BundleName = "uicooklist_prefab";
        public const string UICOOKLIST = "uicooklist";
    }
}

namespace QAssetBundle
{
    public class Uicooktip_prefab
    {
        public const string BundleName = "uicooktip_prefab";
        public const string UICOOKTIP = "uicooktip";
    }
}

namespace QAssetBundle
{
    public class Uicookwin_prefab
    {
        public const string BundleName = "uicookwin_prefab";
        public const string UICOOKWIN = "uicookwin";
    }
}

namespace QAssetBundle
{
    public class Uidemoshopview_prefab
    {
        public const string BundleName = "uidemoshopview_prefab";
        public const string UIDEMOSHOPVIEW = "uidemoshopview";
    }
}

namespace QAssetBundle
{
    public class Uidiamonddetail_prefab
    {
        public const string BundleName = "uidiamonddetail_prefab";
        public const string UIDIAMONDDETAIL = "uidiamonddetail";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uidiamondgettip_prefab and Uidiamondsget_prefab (two entries below) spell the shared words
    /// differently: "diamond" against "diamonds", and "gettip" against "get". Look up the exact
    /// class instead of assuming a singular or plural form.
    /// </summary>
    public class Uidiamondgettip_prefab
    {
        public const string BundleName = "uidiamondgettip_prefab";
        public const string UIDIAMONDGETTIP = "uidiamondgettip";
    }
}

namespace QAssetBundle
{
    public class Uidiamondgive_prefab
    {
        public const string BundleName = "uidiamondgive_prefab";
        public const string UIDIAMONDGIVE = "uidiamondgive";
    }
}

namespace QAssetBundle
{
    public class Uidiamondsget_prefab
    {
        public const string BundleName = "uidiamondsget_prefab";
        public const string UIDIAMONDSGET = "uidiamondsget";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Each "uidlg" class from here onward names a bundle of its own. The two exceptions below each
    /// add a second asset constant to a single bundle.
    /// </summary>
    public class Uidlgcheckai_prefab
    {
        public const string BundleName = "uidlgcheckai_prefab";
        public const string UIDLGCHECKAI = "uidlgcheckai";
    }
}

namespace QAssetBundle
{
    public class Uidlggametry_prefab
    {
        public const string BundleName = "uidlggametry_prefab";
        public const string UIDLGGAMETRY = "uidlggametry";
    }
}

namespace QAssetBundle
{
    public class Uidlgget_prefab
    {
        public const string BundleName = "uidlgget_prefab";
        public const string UIDLGGET = "uidlgget";
    }
}

namespace QAssetBundle
{
    public class Uidlggo2cook_prefab
    {
        public const string BundleName = "uidlggo2cook_prefab";
        public const string UIDLGGO2COOK = "uidlggo2cook";
    }
}

namespace QAssetBundle
{
    public class Uidlggo2sale_prefab
    {
        public const string BundleName = "uidlggo2sale_prefab";
        public const string UIDLGGO2SALE = "uidlggo2sale";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Unlike most classes here, this one lists two assets. UIDLGGO2SALESPECAIL matches the bundle
    /// name, while UIDLGCOOKING names a second asset whose string does not follow the bundle name.
    /// No class in this file declares a bundle named after "uidlgcooking"; its only pairing is with
    /// this BundleName.
    /// </summary>
    public class Uidlggo2salespecail_prefab
    {
        public const string BundleName = "uidlggo2salespecail_prefab";
        public const string UIDLGCOOKING = "uidlgcooking";
        public const string UIDLGGO2SALESPECAIL = "uidlggo2salespecail";
    }
}

namespace QAssetBundle
{
    public class Uidlgtipgetfricoin_prefab
    {
        public const string BundleName = "uidlgtipgetfricoin_prefab";
        public const string UIDLGTIPGETFRICOIN = "uidlgtipgetfricoin";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// "uidlgtipsinfodraw_prefab" and "uidlgtipsondraw_prefab" (next class) differ by a few letters
    /// and are separate bundles.
    /// </summary>
    public class Uidlgtipsinfodraw_prefab
    {
        public const string BundleName = "uidlgtipsinfodraw_prefab";
        public const string UIDLGTIPSINFODRAW = "uidlgtipsinfodraw";
    }
}

namespace QAssetBundle
{
    public class Uidlgtipsondraw_prefab
    {
        public const string BundleName = "uidlgtipsondraw_prefab";
        public const string UIDLGTIPSONDRAW = "uidlgtipsondraw";
    }
}

namespace QAssetBundle
{
    public class Uidlgtipsonprospectadd_prefab
    {
        public const string BundleName = "uidlgtipsonprospectadd_prefab";
        public const string UIDLGTIPSONPROSPECTADD = "uidlgtipsonprospectadd";
    }
}

namespace QAssetBundle
{
    public class Uidlgwatchadsforai_prefab
    {
        public const string BundleName = "uidlgwatchadsforai_prefab";
        public const string UIDLGWATCHADSFORAI = "uidlgwatchadsforai";
    }
}

namespace QAssetBundle
{
    public class Uidlgwatchadsforunlocksale_prefab
    {
        public const string BundleName = "uidlgwatchadsforunlocksale_prefab";
        public const string UIDLGWATCHADSFORUNLOCKSALE = "uidlgwatchadsforunlocksale";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Like Uidlggo2salespecail_prefab, this class holds a second asset,
    /// "uidlgwatchadsforaddspeed", next to the asset that matches its bundle name. The other
    /// uidlgwatchads entries (forai and forunlocksale) each have their own class and bundle, but
    /// this one is paired only with "uidoubleget_prefab".
    /// </summary>
    public class Uidoubleget_prefab
    {
        public const string BundleName = "uidoubleget_prefab";
        public const string UIDLGWATCHADSFORADDSPEED = "uidlgwatchadsforaddspeed";
        public const string UIDOUBLEGET = "uidoubleget";
    }
}

namespace QAssetBundle
{
    public class Uidoublegetsucceedtip_prefab
    {
        public const string BundleName = "uidoublegetsucceedtip_prefab";
        public const string UIDOUBLEGETSUCCEEDTIP = "uidoublegetsucceedtip";
    }
}

namespace QAssetBundle
{
    public class Uiemsview_prefab
    {
        public const string BundleName = "uiemsview_prefab";
        public const string UIEMSVIEW = "uiemsview";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Ten classes with the "uiexlpore" prefix run from here through
    /// Uiexlporeviewexplaintwo_prefab, and each has its own bundle.
    /// </summary>
    public class Uiexlporecontinue_prefab
    {
        public const string BundleName = "uiexlporecontinue_prefab";
        public const string UIEXLPORECONTINUE = "uiexlporecontinue";
    }
}

namespace QAssetBundle
{
    public class Uiexlporedrawview_prefab
    {
        public const string BundleName = "uiexlporedrawview_prefab";
        public const string UIEXLPOREDRAWVIEW = "uiexlporedrawview";
    }
}

namespace QAssetBundle
{
    public class Uiexlporeexit_prefab
    {
        public const string BundleName = "uiexlporeexit_prefab";
        public const string UIEXLPOREEXIT = "uiexlporeexit";
    }
}

namespace QAssetBundle
{
    public class Uiexlporeexittip_prefab
    {
        public const string BundleName = "uiexlporeexittip_prefab";
        public const string UIEXLPOREEXITTIP = "uiexlporeexittip";
    }
}

namespace QAssetBundle
{
    public class Uiexlporegetreward_prefab
    {
        public const string BundleName = "uiexlporegetreward_prefab";
        public const string UIEXLPOREGETREWARD = "uiexlporegetreward";
    }
}

namespace QAssetBundle
{
    public class Uiexlporeview_prefab
    {
        public const string BundleName = "uiexlporeview_prefab";
        public const string UIEXLPOREVIEW = "uiexlporeview";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// The four explain classes appear in alphabetical order (four, one, three, two) rather than
    /// numeric order. Their word suffix appears in both the bundle string and the asset string.
    /// </summary>
    public class Uiexlporeviewexplainfour_prefab
    {
        public const string BundleName = "uiexlporeviewexplainfour_prefab";
        public const string UIEXLPOREVIEWEXPLAINFOUR = "uiexlporeviewexplainfour";
    }
}

namespace QAssetBundle
{
    public class Uiexlporeviewexplainone_prefab
    {
        public const string BundleName = "uiexlporeviewexplainone_prefab";
        public const string UIEXLPOREVIEWEXPLAINONE = "uiexlporeviewexplainone";
    }
}

namespace QAssetBundle
{
    public class Uiexlporeviewexplainthree_prefab
    {
        public const string BundleName = "uiexlporeviewexplainthree_prefab";
        public const string UIEXLPOREVIEWEXPLAINTHREE = "uiexlporeviewexplainthree";
    }
}

namespace QAssetBundle
{
    public class Uiexlporeviewexplaintwo_prefab
    {
        public const string BundleName = "uiexlporeviewexplaintwo_prefab";
        public const string UIEXLPOREVIEWEXPLAINTWO = "uiexlporeviewexplaintwo";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// The "uifri" and "uifriend" classes that follow are separate bundles, including
    /// Uifriadd_prefab and Uifriadddelete_prefab.
    /// </summary>
    public class Uifriadd_prefab
    {
        public const string BundleName = "uifriadd_prefab";
        public const string UIFRIADD = "uifriadd";
    }
}

namespace QAssetBundle
{
    public class Uifriadddelete_prefab
    {
        public const string BundleName = "uifriadddelete_prefab";
        public const string UIFRIADDDELETE = "uifriadddelete";
    }
}

namespace QAssetBundle
{
    public class Uifricoingive_prefab
    {
        public const string BundleName = "uifricoingive_prefab";
        public const string UIFRICOINGIVE = "uifricoingive";
    }
}

namespace QAssetBundle
{
    public class Uifricoinlog_prefab
    {
        public const string BundleName = "uifricoinlog_prefab";
        public const string UIFRICOINLOG = "uifricoinlog";
    }
}

namespace QAssetBundle
{
    public class Uifricoinshop_prefab
    {
        public const string BundleName = "uifricoinshop_prefab";
        public const string UIFRICOINSHOP = "uifricoinshop";
    }
}

namespace QAssetBundle
{
    public class Uifriendmyinvite_prefab
    {
        public const string BundleName = "uifriendmyinvite_prefab";
        public const string UIFRIENDMYINVITE = "uifriendmyinvite";
    }
}

namespace QAssetBundle
{
    public class Uifriendsearch_prefab
    {
        public const string BundleName = "uifriendsearch_prefab";
        public const string UIFRIENDSEARCH = "uifriendsearch";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uifriendship2_prefab and Uifriendship_prefab (next) are distinct bundles; the "2" is part of
    /// both its bundle string and its asset string.
    /// </summary>
    public class Uifriendship2_prefab
    {
        public const string BundleName = "uifriendship2_prefab";
        public const string UIFRIENDSHIP2 = "uifriendship2";
    }
}

namespace QAssetBundle
{
    public class Uifriendship_prefab
    {
        public const string BundleName = "uifriendship_prefab";
        public const string UIFRIENDSHIP = "uifriendship";
    }
}

namespace QAssetBundle
{
    public class Uifriendshiplog_prefab
    {
        public const string BundleName = "uifriendshiplog_prefab";
        public const string UIFRIENDSHIPLOG = "uifriendshiplog";
    }
}

namespace QAssetBundle
{
    public class Uifriendshiprank_prefab
    {
        public const string BundleName = "uifriendshiprank_prefab";
        public const string UIFRIENDSHIPRANK = "uifriendshiprank";
    }
}

namespace QAssetBundle
{
    public class Uifrigiveconfirm_prefab
    {
        public const string BundleName = "uifrigiveconfirm_prefab";
        public const string UIFRIGIVECONFIRM = "uifrigiveconfirm";
    }
}

namespace QAssetBundle
{
    public class Uifriofmine_prefab
    {
        public const string BundleName = "uifriofmine_prefab";
        public const string UIFRIOFMINE = "uifriofmine";
    }
}

namespace QAssetBundle
{
    public class Uifrivisitinfo_prefab
    {
        public const string BundleName = "uifrivisitinfo_prefab";
        public const string UIFRIVISITINFO = "uifrivisitinfo";
    }
}

namespace QAssetBundle
{
    public class Uifrivisitlog_prefab
    {
        public const string BundleName = "uifrivisitlog_prefab";
        public const string UIFRIVISITLOG = "uifrivisitlog";
    }
}

namespace QAssetBundle
{
    /// <summary>
    /// Uigameeffect_prefab and Uigetcointip_prefab follow the same shape as every other entry: a
    /// BundleName ending in "_prefab" plus an asset constant without that suffix.
    /// </summary>
    public class Uigameeffect_prefab
    {
        public const string BundleName = "uigameeffect_prefab";
        public const string UIGAMEEFFECT = "uigameeffect";
    }
}

namespace QAssetBundle
{
    public class Uigetcointip_prefab
    {
        public const string BundleName = "uigetcointip_prefab";
        public const string UIGETCOINTIP = "uigetcointip";
    }
}
