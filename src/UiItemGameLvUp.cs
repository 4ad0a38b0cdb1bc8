/*
 * Level badge over a booth that shows the level text and up to three stars, and on click opens the
 * booth upgrade view for the DataBooth last passed to SetData.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using QFramework.Example;
using CL;
using DG.Tweening;

	// Generate Id:7c39f457-47ed-4bde-b0e0-8db5bcfa7936
	public class UiItemGameLvUp:PoolObj
	{
		public Text Txt;
		public Button Btn;
		public GameObject GoStar01;
		public GameObject GoStar02;
		public GameObject GoStar03;
		
		private DataBooth mData;

		protected override void Awake()
		{
			base.Awake();
			
			Btn.onClick.AddListener(() =>
			{
				MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
				VmCenter.GetVm<VmBoothUpLevel>().ShowBoothUpLevel(mData);
			});
		}

		public void SetLv(int lv)
		{
			Txt.text = "Lv." + lv;
		}
		
		public void SetStar(int star)
		{
			// Stars fill cumulatively: star 2 shows the first two, 0 or less hides all three, and
			// anything above 3 shows all three.
			GoStar01.SetActive(star >= 1);
			GoStar02.SetActive(star >= 2);
			GoStar03.SetActive(star >= 3);
		}
		
		public void SetData(DataBooth data)
		{
			mData = data;
		}	
	}
