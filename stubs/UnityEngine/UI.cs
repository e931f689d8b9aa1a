// Stand-in for the Unity engine's UI module (UnityEngine.UI) and the namespaces that src/ imports.
// The widgets keep their state as plain fields; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Dropdown : Behaviour
	{
		public int value;
	}
}

namespace UnityEngine.AI
{
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.SceneManagement
{
}
