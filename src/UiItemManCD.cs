using CL;
using UnityEngine;

	// Generate Id:7a228ab7-8bfd-4762-815f-4e827928de36
	public class UiItemManCD:PoolObj
	{
		public UnityEngine.UI.Image ImgCDCur;
		// Start is called before the first frame update
		void Start()
		{
		    
		}

		// Update is called once per frame
		void Update()
		{
		    
		}

		/// <summary>
		/// p is an Image fill amount in the range 0 to 1, for example 0.25 fills a quarter of the
		/// cooldown.
		/// </summary>
		public void SetPercent(float p)
		{
			ImgCDCur.fillAmount = p;
		}
	}
