/*
 * List row for a level reward. BindVm only creates the binding set for VmItemLevel and binds
 * nothing, so SetItemData fills the row directly from the ItemLevel it receives. The level and
 * reward number go into both the normal and the Cant text copies, the status sets the button and
 * overlay state, and the click listener is replaced so it requests that reward through WebCenter.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Log;


	// Generate Id:6bddbfec-4368-4cd9-8a1a-cb37c5b2abdf
	public class UiItemLevel : UIElement
	{
		public Text TxtLevelNum;
		public Text txtLeveNumCant;
		public CL.AsyncSpriteLoader IconReward;
		public CL.AsyncSpriteLoader IconRewardCant;
		public Text TxtRewardNum;
		public Text TxtRewardNumCant;
		public Button BtnGetReward;
		public Transform TranCantGet;
		
		private BindingSet<UiItemLevel, VmItemLevel> bsItemLv;
		
		/// <summary>
		/// Stays -1 until SetItemData stores the row index.
		/// </summary>
		private int mItemDataIndex = -1;
		
		public override string ComponentName
		{
			get { return "UiItemLevel";}
		}

		public override void BindVm(VmBase viewmodel)
		{
			base.BindVm(viewmodel);

			bsItemLv = this.CreateBindingSet<UiItemLevel,VmItemLevel>(viewmodel as VmItemLevel);
		}
		
		public override void SetItemData(ItemBase itemData, int itemIndex)
		{
			base.SetItemData(itemData, itemIndex);
			ItemLevel details = itemData as ItemLevel;
			mItemDataIndex = itemIndex;

			this.TxtLevelNum.text = this.txtLeveNumCant.text = string.Format("{0}", details.level);
			this.TxtRewardNum.text = this.TxtRewardNumCant.text= string.Format("{0}", details.number);
			
			// For example, status 5 falls to the default case, so the button is disabled and the
			// TranCantGet overlay is shown.
			switch (details.status)
			{
				case 1: // can get reward
				{
					BtnGetReward.interactable = true;
					TranCantGet.transform.gameObject.SetActive(false);
					break;
				}
				case 2: // had got reward
				{
					BtnGetReward.interactable = false;
					TranCantGet.transform.gameObject.SetActive(false);
					break;
				}
				case 0: // not get ready
				default:
				{
					BtnGetReward.interactable= false;
					TranCantGet.transform.gameObject.SetActive(true);
					break;
				}
			}

			// SetItemData can run again on the same row; without this, each call would add another
			// listener and one click would send a request for every earlier item as well.
			BtnGetReward.onClick.RemoveAllListeners();
			BtnGetReward.onClick.AddListener(() =>
			{
				Debug.Log("Get Level Reward.");
				// The details captured here are the ones from this call, sent along with the
				// button.
				Singleton<WebCenter>.Instance.AsyncGetLevelReward(BtnGetReward,details);
			});
		}	         
	}
