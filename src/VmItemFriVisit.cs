/*
 * View model for one friend row. SetItem copies an ItemFriVisit into observable fields, marks
 * master entries with a crown and a tagged name, and sets the visit flags. The two button
 * delegates capture that item, so each call replaces them with handlers for the new entry.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Observables;
using QFramework;
using QFramework.Example;

	// Generate Id:38f10dcd-0799-40d0-b7aa-9863d59d5c86
	public class VmItemFriVisit : VmBase
	{
		public VmString HeadUrl = new VmString();
		public VmString TxtUserName = new VmString();
		public VmString TxtuserId = new VmString();
		public VmBtn BtnHead = new VmBtn();
		public VmBtn BtnVisit = new VmBtn();
		public VmBool IsShowCrown = new VmBool();
		public VmBool IsReVisit = new VmBool();
		public VmBool IsVisited = new VmBool();

		public override void SetItem(ItemBase val)
		{
			ItemFriVisit item = val as ItemFriVisit;
			HeadUrl.Value = item.head_img;
			// When is_master is 1, a rich-text suffix with size 36 and a fixed color is appended
			// to the nickname.
			TxtUserName.Value = item.is_master == 1 ? item.user_nickname + "<size=36><color=#ED755D> (师傅)</color></size>" : item.user_nickname;
			TxtuserId.Value = "ID: " + item.invite_code;
			BtnHead.DelOnBtn = () =>
			{
				UnityEngine.Debug.Log("Click Friend Head.");
				Singleton<UiCenter>.Instance.ShowFriOfMine(item);
			};
			
			IsShowCrown.Value = item.is_master == 1;
			IsReVisit.Value = false;

			// Example: visit_num 3 with is_visit 0 enables both buttons but keeps the re-visit
			// button hidden; visit_num 0 disables them and keeps it hidden.
			if (item.visit_num > 0)
			{
				IsReVisit.Value=item.is_visit == 1;
				IsVisited.Value = true;
			}
			else
			{
				IsVisited.Value = false;
			}
			
			
			// 访问按钮
			BtnVisit.DelOnBtn = () =>
			{
				UnityEngine.Debug.Log("Click Visit Friend.");

				// Master entries open the visit info directly, and the others open it only while
				// MustVisitMaster is false.
				if (item.is_master > 0)
				{
					BlackBg.Push<UiFriVisitInfo>();
					VmCenter.GetVm<VmFriVIsitInfo>().UpdateVm(item);
				}
				else
				{
					if (DataMng.mFriIndex.data.MustVisitMaster())
					{
						Singleton<UiCenter>.Instance.ShowToast("请先拜访完师傅");
					}
					else
					{
						BlackBg.Push<UiFriVisitInfo>();
						VmCenter.GetVm<VmFriVIsitInfo>().UpdateVm(item);
					}
				}
			};
			
			
		}
		
	}
