// Stand-in for TextMesh Pro's UI text (TMP_Text, TextMeshProUGUI): keeps its text and face colour; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		[SerializeField] protected string m_text = "";
		[SerializeField] Color32 m_faceColor = new Color32(255, 255, 255, 255);

		public virtual string text { get => m_text; set => m_text = value; }
		public Color32 faceColor { get => m_faceColor; set => m_faceColor = value; }
	}

	public class TextMeshProUGUI : TMP_Text { }
}
