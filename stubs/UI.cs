// Stand-in for the part of Unity's UI API that the game scripts call. Not Unity; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color32 color = new Color32(255, 255, 255, 255);
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
