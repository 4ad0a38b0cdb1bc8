/*
 * View model for the ranking popup, holding the title, details header and close command.
 * ShowRankManage and ShowRankFriCoin set the mode and texts, then reopen the panel.
 */
using Loxodon.Framework.ViewModels;

namespace QFramework.Example
{
    ///友谊排行页面
    public class VmFriendShipRank : VmPage
    {
	    public int type = 0; //1 共同经营 2友谊金币
	    
        public VmBtn BtnClose = new VmBtn();
        public VmString TxtTitle = new VmString("共同经营排行");
        public VmString TxtDetails = new VmString("收益");

        public VmFriendShipRank()
        {
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable(true);
                UIKit.HidePanel<UiFriendShipRank>();
            };
        }
        
        public void UpdateVm(FriendTributeRankData friendTributeRankData)
        {
        }
	    
	    public void ShowRankManage()
	    {
		    type = 1;
		    TxtTitle.Value = "共同经营排行";
		    TxtDetails.Value = "收益";
		    // Closing first forces a fresh open, so OnInit and OnOpen run again even if the panel
		    // is already showing. The close also triggers OnClose, which resets the page values.
		    UIKit.ClosePanel<UiFriendShipRank>();
		    UIKit.OpenPanel<UiFriendShipRank>(UILevel.PopUI);
	    }
	    
	    public void ShowRankFriCoin()
	    {
		    type = 2;
		    TxtTitle.Value = "友谊金币";
		    TxtDetails.Value = "友谊金币";
		    UIKit.ClosePanel<UiFriendShipRank>();
		    UIKit.OpenPanel<UiFriendShipRank>(UILevel.PopUI);
	    }

        
    }
}
