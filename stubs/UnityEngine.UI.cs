// Stand-in for Unity's uGUI (UnityEngine.UI): the fields that the menu script sets; nothing is
// drawn.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
	}
}
