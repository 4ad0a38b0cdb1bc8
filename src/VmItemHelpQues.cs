/*
 * View model for one help question row. SetItem takes a HelpListData, shows its title and builds
 * web page data whose URL is DataMng's WebUrlHead followed by the item id. A click then pushes
 * UiWebPage with that data.
 */
using UnityEngine.EventSystems;
using System.Linq.Expressions;
using QFramework;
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


//self mono type:VmItemHelpQues

public class VmItemHelpQues : VmBase{
		private HelpListData hData;
		private UiWebPageData dataHelp;
		public VmString TxtQues = new VmString();
		public VmString TxtUrl = new VmString();
		public VmBtn BtnClick = new VmBtn();
		public override void SetItem(ItemBase val)
		{
			// The as cast yields null for any other ItemBase type, and reading hData.id would then
			// throw, so callers must pass HelpListData.
			hData = val as HelpListData;
			dataHelp = new UiWebPageData
			{
				urlOrHtml = 0,
				title = "帮助中心",
				strUrl = string.Format("{0}{1}", MonoSingleton<DataMng>.Instance.WebUrlHead, hData.id)
			};
			TxtQues.Value = hData.title;
			// The delegate is replaced on every SetItem, so a reused row opens only the page of
			// its latest item.
			BtnClick.DelOnBtn = delegate
			{
				if (dataHelp != null)
				{
					Navigation.Push<UiWebPage>(dataHelp);
				}
			};
		}
	}
