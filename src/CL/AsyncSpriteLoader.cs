using UnityEngine;
using UnityEngine.UI;

namespace CL
{
	/// <summary>
	/// Shows a picture given by name or URL. There is no art here: it keeps the name and, when it sits
	/// on an Image, gives that Image a blank sprite.
	/// </summary>
	public class AsyncSpriteLoader : MonoBehaviour
	{
		private string mSpriteName;

		public string SpriteName
		{
			get { return mSpriteName; }
			set
			{
				mSpriteName = value;
				Image image = GetComponent<Image>();
				if (image != null)
				{
					image.sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
				}
			}
		}
	}
}
