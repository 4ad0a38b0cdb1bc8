/*
 * Unity panel whose close and confirm buttons, icon sprite name and level and tips texts are bound
 * to the shared VmFriBeerRec view model. OnInit stores the panel data and builds the bindings, and
 * the open, show, hide and close hooks do nothing. TxtTitle and TxtBtn are serialized and cleared
 * but never bound, so their text comes from the prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;
using System.Linq.Expressions;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Tables.Sources;
using Loxodon.Framework.Services;



using QFramework;
using QAssetBundle;
using QFramework.Example;

using UnityEngine.UI.Extensions;
using TMPro;
namespace QFramework.Example
{
	using CL;
	//mono  type:UiFriBeerRec Name:VmFriBeerRec
	public class UiFriBeerRec : UIPanel
	{
		
		/// <summary>
		/// 全局唯一的面板名字
		/// </summary>
		public const string Name = "UiFriBeerRec";
		
		//the mono ui compoents
		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader IconComp;
		[SerializeField] public Text TxtLevel;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnConfirm;
		[SerializeField] public TextMeshProUGUI TxtBtn;

		private BindingSet<UiFriBeerRec, VmFriBeerRec> bsFriBeerRec;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiFriBeerRecData ?? new UiFriBeerRecData();
			// The view model comes from VmCenter, not from the panel data, so the panel shows
			// whatever the shared instance holds, such as the values InitFriBeerRec sets.
			bsFriBeerRec = this.CreateBindingSet<UiFriBeerRec, VmFriBeerRec>(VmCenter.GetVm<VmFriBeerRec>());
			bsFriBeerRec.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Confirm's interactable follows the view model's flag, so any code holding that VmBtn
			// controls whether the button can be pressed.
			bsFriBeerRec.Bind(BtnConfirm).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);
			bsFriBeerRec.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			bsFriBeerRec.Bind(IconComp).For(v => v.SpriteName).To(vm => vm.IconComp.Value);
			bsFriBeerRec.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
			bsFriBeerRec.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// Build comes after every Bind call, because the bindings take effect only once it
			// runs.
			bsFriBeerRec.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
		}
		
		protected override void OnClose()
		{
		}
		
		/// <summary>
		/// Setting mData to null goes through the setter, so it also clears the base mUIData.
		/// </summary>
		protected override void ClearUIComponents()
		{	
			//auto generate by QFramework
			TxtTitle = null;
			BtnClose = null;
			IconComp = null;
			TxtLevel = null;
			TxtTips = null;
			BtnConfirm = null;
			TxtBtn = null;
			
			mData = null;
		}
		
		public UiFriBeerRecData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriBeerRecData mData
		{
			get
			{
				// The getter never returns null: after ClearUIComponents it lazily creates fresh
				// empty data.
				return mPrivateData ?? (mPrivateData = new UiFriBeerRecData());
			}
			set
			{
				// The setter keeps the base mUIData and the private cache pointing at the same
				// object.
				mUIData = value;
				mPrivateData = value;
			}
		}

		private UiFriBeerRecData mPrivateData = null;
	}
}
