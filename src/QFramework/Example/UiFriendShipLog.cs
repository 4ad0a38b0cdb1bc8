/*
 * Shows the friend tribute log panel and wires it to a shared view model. On init the panel binds
 * its close button and two toggles to the VmFriendShipLog instance it gets from VmCenter. Each
 * toggle drives a VM handler and keeps its isOn in sync with the VM's Interactable value. Turning
 * a toggle on sets the VM's type, reopens the log and calls UpdateVm. UpdateVm rewrites the header
 * text and colours on this panel and shows only the tempScrolls entry that matches the type.
 * Closing the panel resets the VM's page values.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using QFramework.Example;
using UnityEngine.EventSystems;

namespace QFramework.Example
{
	public class UiFriendShipLogData : UIPanelData
	{
	}

	public class UiFriendShipLog : UIPanel 
	{
		public Button BtnClose;
		public Text Txt01;
		public Text Txt02;
		public Toggle TogData;
		public Toggle TogFri;
		public Text TxtDate;
		public Text TxtFri;
		public Transform RootTran;

		private BindingSet<UiFriendShipLog, VmFriendShipLog> bindingSet;

		public const string Name = "UiFriendShipLog";

		private UiFriendShipLogData mPrivateData = null;
		
		public List<GameObject> ScrollPrefabs = new List<GameObject>();
		public List<GameObject> tempScrolls = new List<GameObject>();
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		//Vm和UI界面的 绑定
		protected override void OnInit (IUIData uiData = null)
		{
			// Falls back to empty data when no data or another type is passed, so Data is never
			// null after init.
			mData = uiData as UiFriendShipLogData ?? new UiFriendShipLogData();

			bindingSet = this.CreateBindingSet<UiFriendShipLog, VmFriendShipLog>(VmCenter.GetVm<VmFriendShipLog>());

			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			
			bindingSet.Bind(TogData).For(v => v.onValueChanged).To(vm => vm.Tog1.OnTog);
			// This is a second binding on the same toggle: isOn and the VM's Interactable value
			// stay in sync both ways and refresh on onValueChanged.
			bindingSet.Bind(TogData).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.Tog1.Interactable.Value).TwoWay();
			
			bindingSet.Bind(TogFri).For(v => v.onValueChanged).To(vm => vm.Tog2.OnTog);
			bindingSet.Bind(TogFri).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.Tog2.Interactable.Value).TwoWay();
			
			// Bindings take effect only after Build, so it must follow every Bind call.
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
		}

		//被第一次打开时候执行
		protected override void OnShow ()
		{
		}

		//窗口隐藏时执行，一般和关操作一样
		protected override void OnHide()
		{
			base.OnHide();
		}
		
		//界面关闭时候执行
		protected override void OnClose()
		{
			// Resets the shared VM on close so the next opening starts from its initial page
			// state.
			VmCenter.GetVm<VmFriendShipLog>().InitPageValue();
		}
		
		//清空自己界面上的东西
		protected override void ClearUIComponents()
		{	
			mData = null;
		}
		
		public UiFriendShipLogData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriendShipLogData mData
		{
			get
			{
				// Creates the data lazily, so reads after ClearUIComponents get a fresh empty
				// object instead of null.
				return mPrivateData ?? (mPrivateData = new UiFriendShipLogData());
			}
			set
			{
				// Keeps the base class field and the typed field pointing at the same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}

#region VM
//定义里面需要使用的Vm
namespace QFramework.Example
{
	/// <summary>
	/// 好友进贡日志
	/// </summary>
	public class VmFriendShipLog : VmPage
	{
		public VmTog Tog1 = new VmTog(1);
		public VmTog Tog2 = new VmTog(2);

		public VmInt type = new VmInt(0);
		public VmBtn BtnClose = new VmBtn();
		public VmString TxtTip = new VmString();

		public VmFriendShipLog()
		{
			#region 关闭
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable();
				UIKit.ClosePanel<UiFriendShipLog>();
			};
			#endregion
			#region Toggle1
			Tog1.DelOnTog = (bool IsOn) =>
			{
				if (IsOn)
				{
					type.Value= Tog1.Index;
					UiCenter.Instance.ShowFriTributeLog(1);
					UpdateVm();
				}
			};
			#endregion
			#region Toggle2
			Tog2.DelOnTog = (bool IsOn) =>
			{
				if (IsOn)
				{
					if (type.Value== 1)
					{
						type.Value= Tog2.Index;
						UiCenter.Instance.ShowFriTributeLog(2);
						UpdateVm();
					}
				}
			};
			#endregion
		}
		
		/// <summary>
		/// 更改页面 t
		/// </summary>
		public void UpdateVm()
		{
			var ui = UIKit.GetPanel<UiFriendShipLog>();
			switch (type.Value)
			{
				case 1:
					ui.Txt01.text="日期";
					ui.Txt02.text="贡献奖励";
					ui.TxtDate.color=new Color32(74,121,161,255) ;
					ui.TxtFri.color =new Color32(175,175,175,255);
					break;
				case 2:
					ui.Txt01.text="好友";
					ui.Txt02.text="累计贡献";
					ui.TxtDate.color=new Color32(175,175,175,255);
					ui.TxtFri.color =new Color32(74,121,161,255);
					break;
				case 3:
					ui.Txt01.text="好友";
					// TxtTip must hold at least eight characters, e.g. "12345678" becomes
					// "1234/56/78"; shorter text makes Substring throw.
					string date = TxtTip.Value;
					ui.Txt02.text =date.Substring(0,4)+"/"+date.Substring(4,2)+"/"+date.Substring(6,2);
					ui.TxtDate.color=new Color32(175,175,175,255);
					ui.TxtFri.color =new Color32(74,121,161,255);
					break;
				default:
					break;
			}
			
			for (int i = 0; i < ui.tempScrolls.Count; i++)
			{
				if (ui.tempScrolls[i])
				{
					// Only the scroll at index type-1 stays active, e.g. type 2 shows
					// tempScrolls[1] and hides the rest; destroyed or null entries are skipped.
					ui.tempScrolls[i].gameObject.SetActive(type.Value == i+1);
				}
			}
		}
	}
}
#endregion
