/*
 * Unity panel for gifting friend coins: OnInit binds its inputs, profile preview, balance, tip and
 * buttons to the VmFriCoinGive fetched from VmCenter, so checks and requests run in the view
 * model. A banner ad is shown when the panel opens and hidden when it hides.
 */
using System.Linq.Expressions;
using DG.Tweening;
using Framework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Enums;
using QFramework;
using QFramework.Example;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiFriCoinGive : UIPanel
	{		
		private BindingSet<UiFriCoinGive, VmFriCoinGive> bsFriCoinGive;
		public const string Name = "UiFriCoinGive";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public InputField InputId;
		[SerializeField] public CL.AsyncSpriteLoader HeadIcon;
		[SerializeField] public Text TxtUserName;
		[SerializeField] public InputField InputNum;
		[SerializeField] public Text TxtCoinNum;
		[SerializeField] public Text TxtTip;
		[SerializeField] public Button BtnOK;

		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiFriCoinGiveData ?? new UiFriCoinGiveData();

			bsFriCoinGive = this.CreateBindingSet<UiFriCoinGive, VmFriCoinGive>(VmCenter.GetVm<VmFriCoinGive>());
			bsFriCoinGive.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);

			bsFriCoinGive.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsFriCoinGive.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);

			// Two-way binding: typed text is written to TxtInputId only when editing ends, and
			// changes to TxtInputId update the field.
			bsFriCoinGive.Bind(InputId).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInputId.Value);
			// A second binding on the same event passes the entered text to mEndEdit, which looks
			// up the friend.
			bsFriCoinGive.Bind(InputId).For(v => v.onEndEdit).To(vm => vm.mEndEdit);
			bsFriCoinGive.Bind(InputNum).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInputNum.Value);
			bsFriCoinGive.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadUrl.Value);
			bsFriCoinGive.Bind(TxtUserName).For(v => v.text).To(vm => vm.UserName.Value);
			// IsShowInfo toggles only the avatar's GameObject; the user name text has no
			// visibility binding.
			bsFriCoinGive.Bind(HeadIcon.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowInfo.Value);
			bsFriCoinGive.Bind(TxtCoinNum).For(v => v.text).To(vm => vm.TxtCoinNum.Value);
			bsFriCoinGive.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bsFriCoinGive.Build();
			
		}

		protected override void OnOpen (IUIData uiData = null)
		{
			AdsMgr.Instance.ShowBanner();
		}

		protected override void OnShow ()
		{
		}

		protected override void OnHide ()
		{
			// Pairs with ShowBanner in OnOpen so the banner does not stay up after the panel is
			// hidden.
			AdsMgr.Instance.HideBanner();
		}

		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			TxtTitle = null;
			BtnClose = null;
			InputId = null;
			HeadIcon = null;
			TxtUserName = null;
			InputNum = null;
			TxtCoinNum = null;
			TxtTip = null;
			BtnOK = null;	
			mData = null;
		}

		public UiFriCoinGiveData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// Data is created on demand and never null; ClearUIComponents resets it so the next read
		/// starts empty.
		/// </summary>
		UiFriCoinGiveData mData { get { return mPrivateData ?? (mPrivateData = new UiFriCoinGiveData()); } 
			set { mUIData = value; mPrivateData = value; } }
		UiFriCoinGiveData mPrivateData = null;

	}
}
