/*
 * Booth marker that can show a temporary talk board. GetOne shows a random line from the booth
 * type's talk_list for a delay of 5000, unless the board is already visible or the list is empty.
 * A click opens the ad prompt only when CountAi is zero or less. SetData must run first because
 * both text methods read mData.type.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using QFramework.Example;
using System;
using CL;
using DG.Tweening;

	// Generate Id:d11bd4b1-6af3-46d9-a133-c2b7cd08284d
	public class UiItemGameTanFan:PoolObj
	{
		public Button BtnClick;
		public GameObject GoBoard;
		public Text TxtTanFan;
		
		private DataBooth mData;
		
		protected override void Awake()
		{
			base.Awake();
			BtnClick.onClick.AddListener(() =>
			{
				MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
				if (DataMng.mUserData.CountAi <= 0)
				{
					VmCenter.GetVm<VmDlgWatchAdsForAi>().ShowOnBooth();
				}
			});
		}
		
		public void SetData(DataBooth data)
		{
			mData = data;
		}
		
		public void SetTxt()
		{
			TxtTanFan.text =
				DataMng.mGlobalParams.data.booth_level[mData.type].talk_list[
					UnityEngine.Random.Range(0, DataMng.mGlobalParams.data.booth_level[mData.type].talk_list.Length)];
		}
		
		public void GetOne()
		{
			// The activeInHierarchy check stops a second call from replacing the text while an
			// earlier hide is still scheduled.
			if(!GoBoard.activeInHierarchy && DataMng.mGlobalParams.data.booth_level[mData.type].talk_list.Length > 0)
			{
				SetTxt();
				GoBoard.SetActive(true);
				MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
				{
					GoBoard.SetActive(false);
				}, 5000);	
			}
		}

	}
