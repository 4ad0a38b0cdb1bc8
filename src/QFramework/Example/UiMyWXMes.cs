/*
 * View model and panel for editing a name and ID number pair stored in DataMng.mInfoGetMoney.
 * InitVm copies the stored values into the view model, preferring the user's real name when
 * ModelUser has one, and reads is_edit to decide whether the fields can be edited and whether the
 * save button is shown. OnInit binds the panel's inputs and button to the VmMyWXMes returned by
 * VmCenter, so clicking save runs the constructor's handler, which validates the input, writes it
 * back into DataMng and pops the navigation stack.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.ViewModels;
using QFramework.Example;

namespace QFramework.Example
{
    public class VmMyWXMes : VmBase
    {
        //定义Loxodon框架中的属性,用于依赖项属性绑定(必须用Vm开头，读写属性)
        public VmBtn BtnSave = new VmBtn();
        public VmString TxtName = new VmString();
        public VmString TxtIDNum = new VmString();
        public VmBool IsInteract = new VmBool(true);
        public VmBool IsCanSave = new VmBool(true);
        //构造时，添加事件
        public VmMyWXMes()
        {
            BtnSave.DelOnBtn = () =>
            {
                UnityEngine.Debug.Log("保存微信信息");
                // If either field is null or empty, show a toast, set the button interactable
                // again and return without touching the stored account.
                if (TxtName.Value.IsNullOrEmpty() || TxtIDNum.Value.IsNullOrEmpty())
                {
                    Singleton<UiCenter>.Instance.ShowToast("请填写微信信息");
                    BtnSave.Interactable.Value = true;
                    return;
                }
                // Writes go straight into the in-memory account object held by DataMng.
                DataMng.mInfoGetMoney.data.user_weixin_account.name = TxtName.Value;
                DataMng.mInfoGetMoney.data.user_weixin_account.idcard_no = TxtIDNum.Value;
                Singleton<UiCenter>.Instance.ShowToast("保存成功");
                BtnSave.Interactable.Value = true;
                Navigation.Pop();
            };
        }
        //生命周期函数
        public void InitVm()
        {
            //如果用户姓名不为空，显示实名，否则显示微信账户的姓名
            TxtName.Value = MonoSingleton<ModelUser>.Instance.UserRealname.IsNotNullAndEmpty() ? MonoSingleton<ModelUser>.Instance.UserRealname
               : DataMng.mInfoGetMoney.data.user_weixin_account.name;
            TxtIDNum.Value = DataMng.mInfoGetMoney.data.user_weixin_account.idcard_no;
            // When is_edit is false, both inputs become non-interactable and the save button's
            // GameObject is deactivated through the bindings in OnInit.
            IsInteract.Value = DataMng.mInfoGetMoney.data.user_weixin_account.is_edit;
            IsCanSave.Value = DataMng.mInfoGetMoney.data.user_weixin_account.is_edit;
        }    
    }
}
//UI类
namespace QFramework.Example
{
	public partial class UiMyWXMes : UIPanel
	{
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiMyWXMesData ?? new UiMyWXMesData();
		    
		    #region BindUi代码
		    //初始化BindingSet
            BsMyWXMes = this.CreateBindingSet(global::VmCenter.GetVm<VmMyWXMes>());
            //下面是双向绑定
            BsMyWXMes.Bind(InputNameField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtName.Value);
            BsMyWXMes.Bind(InputIDNumField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtIDNum.Value);
            
            BsMyWXMes.Bind(InputNameField).For(v => v.interactable).To(vm => vm.IsInteract.Value);
            BsMyWXMes.Bind(InputIDNumField).For(v => v.interactable).To(vm => vm.IsInteract.Value);         
            BsMyWXMes.Bind(BtnSave).For(v => v.interactable).To(vm => vm.BtnSave.Interactable.Value);
            BsMyWXMes.Bind(BtnSave).For(v => v.onClick).To(vm => vm.BtnSave.OnBtn);
            BsMyWXMes.Bind(BtnSave.gameObject).For(v => v.activeSelf).To(vm => vm.IsCanSave.Value);
            
            //执行绑定
            BsMyWXMes.Build();	    
		    #endregion
		    
        }
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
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
    }
}
