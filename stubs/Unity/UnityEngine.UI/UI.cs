// Stand-in for UnityEngine.UI (uGUI): the components keep their state and fire their events; nothing is laid out or drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		static Material s_DefaultGraphicMaterial;

		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;
		[SerializeField] protected Material m_Material;

		public virtual Color color { get => m_Color; set => m_Color = value; }
		public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
		public RectTransform rectTransform => (RectTransform)transform;

		public static Material defaultGraphicMaterial => s_DefaultGraphicMaterial ?? (s_DefaultGraphicMaterial = new Material { name = "Default UI Material" });
		public virtual Material material { get => m_Material ?? defaultGraphicMaterial; set => m_Material = value; }
		public virtual Material materialForRendering => material;
		public virtual Texture mainTexture => Texture2D.Blank;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = "";

		// null is kept as "", as Unity does.
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
	}

	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		[SerializeField] bool m_Interactable = true;

		public bool interactable { get => m_Interactable; set => m_Interactable = value; }

		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
	}

	// A click is simulated with onClick.Invoke().
	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
	}

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;

		public ToggleEvent onValueChanged = new ToggleEvent();

		ToggleGroup m_Group;

		public ToggleGroup group
		{
			get => m_Group;
			set
			{
				// The toggle stays in its old group's members here, unlike Unity, which
				// unregisters it first, so the old group can still turn it off.
				m_Group = value;
				if (value == null) return;
				value.members.Add(this);
				if (m_IsOn) value.TurnOthersOff(this);
			}
		}

		// Setting a new value fires onValueChanged. In a group, turning one on turns the others off, and the last one on stays on.
		public bool isOn
		{
			get => m_IsOn;
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				// This stub has no allowSwitchOff and checks no active state, so the group rule
				// always applies; Unity applies it only with allowSwitchOff false and the group
				// and toggle active.
				if (m_Group != null && (m_IsOn || !m_Group.members.Exists(t => t.m_IsOn)))
				{
					m_IsOn = true;
					m_Group.TurnOthersOff(this);
				}
				onValueChanged.Invoke(m_IsOn);
			}
		}

		/// <summary>
		/// Only the value is stored here; Unity still turns the group's other toggles off, so in
		/// this stub a group can be left with several toggles on.
		/// </summary>
		public void SetIsOnWithoutNotify(bool value) { m_IsOn = value; }
	}

	// Toggles that are one choice: at most one is on, and at Start the first is turned on if none is.
	public class ToggleGroup : UIBehaviour
	{
		internal readonly System.Collections.Generic.List<Toggle> members = new System.Collections.Generic.List<Toggle>();

		internal void TurnOthersOff(Toggle on)
		{
			foreach (Toggle toggle in members.ToArray())
				if (toggle != on) toggle.isOn = false;
		}

		protected override void Start()
		{
			if (members.Count > 0 && !members.Exists(t => t.isOn)) members[0].isOn = true;
		}
	}

	public class InputField : Selectable
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[SerializeField] string m_Text = "";
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();

		// Setting a new text fires onValueChanged; onEndEdit fires when the player ends editing.
		public string text
		{
			get => m_Text;
			set
			{
				value = value ?? "";
				if (m_Text == value) return;
				m_Text = value;
				m_OnValueChanged.Invoke(value);
			}
		}

		public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
		public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] RectTransform m_HandleRect;
		[SerializeField] float m_MinValue;
		[SerializeField] float m_MaxValue = 1f;
		[SerializeField] float m_Value;
		[SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

		public RectTransform handleRect { get => m_HandleRect; set => m_HandleRect = value; }
		public float minValue { get => m_MinValue; set => m_MinValue = value; }
		public float maxValue { get => m_MaxValue; set => m_MaxValue = value; }
		public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

		// Kept between minValue and maxValue; a new value fires onValueChanged.
		public float value
		{
			get => m_Value;
			set
			{
				float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
				if (m_Value == v) return;
				m_Value = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}

	public abstract class LayoutGroup : UIBehaviour { }

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class LayoutRebuilder
	{
		// No layout runs here.
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}
}
