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
	/// Level rewards pop-up, bound to the shared VmMyLevel. LvList loads the UiItemLevel rows on
	/// Start.
	/// </summary>
	public class UiMyLevel : UIPanel
	{
		public const string Name = "UiMyLevel";

		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtMyLevel;
		[SerializeField]
		public LvDataMgr LvList;

		private UiMyLevelData mPrivateData = null;
		private BindingSet<UiMyLevel, VmMyLevel> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyLevelData ?? new UiMyLevelData();
			// The list's prefab carried the pull-to-load-more view of UiItemLevel rows.
			LvList.gameObject.AddComponent<PullToLoadMoreScript>().ItemType = typeof(UiItemLevel);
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
