/*
 * View model for the help center. Toggles 0 to 3 each load the article list of category 13, 14, 15
 * or 16 into mOtherList. UpdateVm fills the hot list and sets the other list to category 13. The
 * service button passes the user's nickname and id to the Android bridge.
 */
using UnityEngine.EventSystems;
using System.Linq.Expressions;
using QFramework.Example;
using Loxodon.Framework.Contexts;
using StarkSDKSpace;

using System.Collections.Generic;

using UnityEngine;

using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.UI;

using TMPro;

using DG.Tweening;
using UniRx;
using Loxodon.Framework.Commands;

using Newtonsoft.Json;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI.Extensions;
using System.Diagnostics;
using CL;


//self mono type:VmMyHelpCenter

namespace QFramework.Example
{
public class VmMyHelpCenter : VmBase{
		public VmList mHotList = new VmList();
		public VmList mOtherList = new VmList();
		public VmBtn BtnCustomService = new VmBtn();
		/// <summary>
		/// Toggle indices 0 to 3 line up with togs in UiMyHelpCenter and with categories 13 to 16
		/// in InitVm.
		/// </summary>
		public List<VmTog> VmTogs = new List<VmTog> {
			new VmTog(0),
			new VmTog(1),
			new VmTog(2),
			new VmTog(3),
		};
		public VmInt CurType = new VmInt(0);
		public VmMyHelpCenter()
		{
			BtnCustomService.DelOnBtn = delegate
			{
				UnityEngine.Debug.Log("人工客服");

				MonoSingleton<BridgeAndroid>.Instance.ContactCustomerService(DataMng.mInfoUser.user.user_nickname,"",DataMng.UserID,"");
				// Interactable is set back to true after the call, so the bound button stays
				// clickable.
				BtnCustomService.Interactable.Value = true;
			};
			InitVm();
		}

		public void InitVm()
		{
			// Only a toggle turning on reloads: when selection moves from one toggle to another,
			// only the newly checked one replaces mOtherList. OtnerHelpDataDic must contain the
			// key, or the lookup throws.
			VmTogs[0].DelOnTog = (isOn)=> {
				if(isOn)
				mOtherList.SetListItem<HelpListData, VmItemHelpQues>(MonoSingleton<DataMng>.Instance.OtnerHelpDataDic[13].actile_list);
				};
			VmTogs[1].DelOnTog = (isOn)=> {
				if(isOn)
				mOtherList.SetListItem<HelpListData, VmItemHelpQues>(MonoSingleton<DataMng>.Instance.OtnerHelpDataDic[14].actile_list);
				};
			VmTogs[2].DelOnTog = (isOn)=> {
				if(isOn)
				mOtherList.SetListItem<HelpListData, VmItemHelpQues>(MonoSingleton<DataMng>.Instance.OtnerHelpDataDic[15].actile_list);
				};
			VmTogs[3].DelOnTog = (isOn)=> {
				if(isOn)
				mOtherList.SetListItem<HelpListData, VmItemHelpQues>(MonoSingleton<DataMng>.Instance.OtnerHelpDataDic[16].actile_list);
				};
		}
		/// <summary>
		/// Call this after DataMng holds the help data; category 13 is the same list that toggle 0
		/// loads.
		/// </summary>
		public void UpdateVm()
		{
			mHotList.SetListItem<HelpListData, VmItemHelpQues>(MonoSingleton<DataMng>.Instance.mHotHelpList);
			mOtherList.SetListItem<HelpListData, VmItemHelpQues>(MonoSingleton<DataMng>.Instance.OtnerHelpDataDic[13].actile_list);
		}
	}
}
