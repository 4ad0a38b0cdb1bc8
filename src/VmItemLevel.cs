/*
 * View model for a level reward row. SetItem stores the ItemLevel and turns its level, reward
 * number and status into observable values for the reward button and the not-ready flag. CantGetGo
 * starts true, so the not-ready state holds before any SetItem.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using QFramework;

	// Generate Id:5c176d5d-28af-44ea-926c-65a048cc8882
	public class VmItemLevel : VmBase
	{
		public ItemLevel itemLv;
		public VmString TxtLevelNum = new VmString();
		public VmString IconReward = new VmString();
		public VmString TxtRewardNum = new VmString();
		public VmBtn BtnGetReward = new VmBtn();
		public VmBool CantGetGo = new VmBool(true);

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			itemLv = val as ItemLevel;
			TxtLevelNum.Value = itemLv.level.ToString();
			TxtRewardNum.Value = itemLv.number.ToString();

			switch (itemLv.status)
			{
				case 1: // can get reward
				{
					BtnGetReward.Interactable.Value = true;
					CantGetGo.Value = false;
					break;
				}
				case 2: // had got reward
				{
					BtnGetReward.Interactable.Value = false;
					CantGetGo.Value = false;
					break;
				}
				case 0: // not get ready
				default:
				{
					BtnGetReward.Interactable.Value = false;
					CantGetGo.Value = true;
					break;
				}
			}

			// This delegate only logs; UiItemLevel sends the reward request from its own listener.
			BtnGetReward.DelOnBtn = () =>
			{
				Debug.Log("Get Level Reward.");
			};
		}
	}
