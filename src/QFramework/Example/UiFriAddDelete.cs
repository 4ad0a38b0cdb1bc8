/*
 * Unity panel for the add or delete friend dialog: OnInit binds its title, avatar, name, ID and
 * both buttons to the VmFriAddDelete fetched from VmCenter, so that view model's Update methods
 * drive what is shown. Binding happens once, in OnInit; the other lifecycle hooks do nothing.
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
	public class UiFriAddDelete : UIPanel
	{
		private BindingSet<UiFriAddDelete, VmFriAddDelete> bsFriAddDelete;
		public const string Name = "UiFriAddDelete";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public CL.AsyncSpriteLoader HeadIcon;
		[SerializeField] public Text TxtFriName;
		[SerializeField] public Text TxtFriId;
		[SerializeField] public Button BtnOK;

		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiFriAddDeleteData ?? new UiFriAddDeleteData();

			// Changes made to this view model instance reach these controls through the bindings
			// below.
			bsFriAddDelete = this.CreateBindingSet<UiFriAddDelete, VmFriAddDelete>(VmCenter.GetVm<VmFriAddDelete>());
			bsFriAddDelete.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsFriAddDelete.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);

			bsFriAddDelete.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bsFriAddDelete.Bind(TxtFriName).For(v => v.text).To(vm => vm.TxtUserName.Value);
			bsFriAddDelete.Bind(TxtFriId).For(v => v.text).To(vm => vm.TxtUserId.Value);
			// OK's interactable state and its click both come from the view model, so OK stays
			// disabled until an Update method runs.
			bsFriAddDelete.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsFriAddDelete.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// The bindings take effect only once Build is called.
			bsFriAddDelete.Build();
		}

		protected override void OnOpen (IUIData uiData = null)
		{
		}

		protected override void OnShow ()
		{
		}

		protected override void OnHide ()
		{
		}

		protected override void OnClose ()
		{
		}

		protected override void ClearUIComponents ()
		{
			TxtTitle = null;
			BtnClose = null;
			HeadIcon = null;
			TxtFriName = null;
			TxtFriId = null;
			BtnOK = null;
			
			// Clears the stored data; the next read of Data builds a fresh empty
			// UiFriAddDeleteData.
			mData = null;
		}

		public UiFriAddDeleteData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// Reads create an empty data object on demand, so Data never returns null; writes store
		/// the value in both mUIData and the private field.
		/// </summary>
		UiFriAddDeleteData mData { get { return mPrivateData ?? (mPrivateData = new UiFriAddDeleteData()); } 
			set { mUIData = value; mPrivateData = value; } }
		UiFriAddDeleteData mPrivateData = null;


	}
}
