// Stands in for the Unity engine (part: UnityEngine.UI Graphic, Image, Text, Scrollbar, Button; state only, nothing drawn).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value { get; set; }
	}

	public class Button : MonoBehaviour { }
}
