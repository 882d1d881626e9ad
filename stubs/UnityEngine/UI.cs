// Stand-in for Unity's UI components (UnityEngine.UI): plain holders of an image and a text.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}

// Stand-in for UnityEngine.SceneManagement: the scripts name the namespace and load scenes through
// Application, so it holds nothing they call.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
