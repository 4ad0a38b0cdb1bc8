// Stand-in for QFramework's UIKit: panels, their data and levels, the UI root and the panel manager.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
	public interface IUIData
	{
	}

	public class UIPanelData : IUIData
	{
	}

	public class QMsg
	{
	}

	public enum UILevel
	{
		AlwayBottom,
		Bg,
		AnimationUnderPage,
		Common,
		AnimationOnPage,
		PopUI,
		Blur,
		Pop
	}

	public abstract class UIPanel : MonoBehaviour
	{
		protected IUIData mUIData;

		public UILevel Level { get; internal set; }

		protected virtual void OnInit(IUIData uiData = null)
		{
		}

		protected virtual void OnOpen(IUIData uiData = null)
		{
		}

		protected virtual void OnShow()
		{
		}

		protected virtual void OnHide()
		{
		}

		protected virtual void OnClose()
		{
		}

		protected virtual void ClearUIComponents()
		{
		}

		protected virtual void ProcessMsg(int eventId, QMsg msg)
		{
		}

		internal void Init(IUIData uiData)
		{
			OnInit(uiData);
		}

		internal void Open(IUIData uiData)
		{
			OnOpen(uiData);
		}

		public void Show()
		{
			gameObject.SetActive(true);
			OnShow();
		}

		public void Hide()
		{
			OnHide();
			gameObject.SetActive(false);
		}

		internal void Close()
		{
			if (gameObject.activeSelf)
			{
				OnHide();
			}
			OnClose();
			ClearUIComponents();
			Destroy(gameObject);
		}
	}

	public static class UIKit
	{
		private static readonly List<UIPanel> mPanels = new List<UIPanel>();

		/// <summary>Every panel created and not closed, in the order they were last opened.</summary>
		public static IReadOnlyList<UIPanel> OpenPanels
		{
			get
			{
				mPanels.RemoveAll(p => p == null);
				return mPanels;
			}
		}

		public static T OpenPanel<T>(UILevel level = UILevel.Common, IUIData uiData = null, string assetBundleName = null, string prefabName = null) where T : UIPanel
		{
			T panel = GetPanel<T>();
			if (panel == null)
			{
				// This stub ignores assetBundleName and prefabName and makes the panel through
				// PrefabStandIn, unlike QFramework's UIKit, which loads the panel's prefab by
				// those names.
				panel = PrefabStandIn.Create<T>(null, UIRoot.Instance.GetLevelRoot(level));
				panel.Level = level;
				mPanels.Add(panel);
				panel.Init(uiData);
			}
			else
			{
				mPanels.Remove(panel);
				mPanels.Add(panel);
				panel.transform.SetAsLastSibling();
			}
			panel.Open(uiData);
			panel.Show();
			return panel;
		}

		public static T GetPanel<T>() where T : UIPanel
		{
			foreach (UIPanel panel in OpenPanels)
			{
				if (panel.GetType() == typeof(T))
				{
					return (T)panel;
				}
			}
			return null;
		}

		public static void HidePanel<T>() where T : UIPanel
		{
			T panel = GetPanel<T>();
			if (panel != null)
			{
				panel.Hide();
			}
		}

		public static void ClosePanel<T>() where T : UIPanel
		{
			ClosePanel(GetPanel<T>());
		}

		public static void ClosePanel(UIPanel panel)
		{
			if (panel == null)
			{
				return;
			}
			mPanels.Remove(panel);
			panel.Close();
		}

		public static void CloseAllPanel()
		{
			foreach (UIPanel panel in new List<UIPanel>(OpenPanels))
			{
				ClosePanel(panel);
			}
		}
	}

	/// <summary>The canvas root that panels are placed under, one layer per group of levels.</summary>
	public class UIRoot : MonoBehaviour
	{
		public RectTransform Bg;
		public RectTransform Common;
		public RectTransform PopUI;
		public Camera UICamera;

		private static UIRoot mInstance;

		public static UIRoot Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = PrefabStandIn.Create<UIRoot>("UIRoot");
				}
				return mInstance;
			}
		}

		internal Transform GetLevelRoot(UILevel level)
		{
			switch (level)
			{
				case UILevel.AlwayBottom:
				case UILevel.Bg:
				case UILevel.AnimationUnderPage:
					return Bg;
				case UILevel.Common:
				case UILevel.AnimationOnPage:
					return Common;
				default:
					return PopUI;
			}
		}
	}
}
