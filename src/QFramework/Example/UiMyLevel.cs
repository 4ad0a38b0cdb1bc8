using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using SuperScrollView;
using QFramework;

namespace QFramework.Example
{
	public class UiMyLevelData : UIPanelData
	{
	}

	/// <summary>
	/// Level rewards pop-up, bound to the shared VmMyLevel. LvList, the scroll object, loads the
	/// UiItemLevel rows on Start.
	/// </summary>
	public class UiMyLevel : UIPanel
	{
		public const string Name = "UiMyLevel";

		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtMyLevel;
		public GameObject LvList;

		private UiMyLevelData mPrivateData = null;
		private BindingSet<UiMyLevel, VmMyLevel> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyLevelData ?? new UiMyLevelData();
			// The prefab held the scroll object with its loader and rows.
			LvList = PullToLoadMoreScript.CreateScrollPrefab(typeof(LvDataMgr), typeof(UiItemLevel), transform);
			LvList.SetActive(true);
			bindingSet = this.CreateBindingSet<UiMyLevel, VmMyLevel>(VmCenter.GetVm<VmMyLevel>());
			bindingSet.Bind(TxtMyLevel).For(v => v.text).To(vm => vm.TxtMyLevel.Value);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Build();
		}

		/// <summary>
		/// The header's level comes from the cached level list, fetched once.
		/// </summary>
		protected override void OnOpen(IUIData uiData = null)
		{
			Singleton<UiCenter>.Instance.ReqMyLevelList();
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

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			TxtMyLevel = null;
			LvList = null;
			mData = null;
		}

		public UiMyLevelData Data
		{
			get { return mData; }
		}

		UiMyLevelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyLevelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
