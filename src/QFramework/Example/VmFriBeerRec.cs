/*
 * View model behind UiFriBeerRec. Close calls BlackBg.Pop, and confirm calls
 * WebCenter.ReqFriBeerRec with the confirm button. InitFriBeerRec copies the thumb, level and text
 * of the selected beer's used data into the bound strings.
 */
using UnityEngine.EventSystems;
using System.Linq.Expressions;
using QFramework.Example;
using Loxodon.Framework.Contexts;
using StarkSDKSpace;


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
using CL;


//self mono type:VmFriBeerRec

namespace QFramework.Example
{
public class VmFriBeerRec : VmBase{
		public VmString IconComp = new VmString();
		public VmString TxtLevel = new VmString();
		public VmString TxtTips = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnConfirm = new VmBtn();
		public VmFriBeerRec()
		{
			BtnClose.DelOnBtn = delegate
			{
				BlackBg.Pop();
			};
			BtnConfirm.DelOnBtn = delegate
			{
				WebCenter.ReqFriBeerRec(BtnConfirm);
			};
		}
		public void InitFriBeerRec()
		{
			// VmDlgTipGetFriCoin.curBeerIndex must be a valid index into user_beer_data, and that
			// entry's used_data and xh_data must be non-null before this runs.
			DataXhUsed xh_data = DataMng.mFriIndex.data.user_beer_data[VmDlgTipGetFriCoin.curBeerIndex].used_data.xh_data;
			IconComp.Value = xh_data.thumb;
			TxtLevel.Value = xh_data.level;
			TxtTips.Value = xh_data.str_str;
		}
	}
}
