// Stands in for the Unity engine (part: UnityEngine.UI Graphic, Image, Text, Scrollbar, Button, and the UnityEvent a button calls; state only, nothing drawn).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value { get; set; }
	}

	// Its onClick is wired as the inspector would; the host's tap on it does the event system's part.
	public class Button : MonoBehaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly System.Collections.Generic.List<UnityAction> listeners = new System.Collections.Generic.List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}
