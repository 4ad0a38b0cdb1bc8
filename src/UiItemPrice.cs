/*
 * Pooled label that shows a price; SetPrice looks up the Text on the same object on each call and
 * writes the number.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using DG.Tweening;

	// Generate Id:834d92b9-a7d2-4ec7-a352-1bc52ffc16ad
	public class UiItemPrice:PoolObj
	{
		private Text Txt;
		
		public void SetPrice(long price)
		{
			Txt = GetComponent<Text>();
			Txt.text = price.ToString();
		}
	}
