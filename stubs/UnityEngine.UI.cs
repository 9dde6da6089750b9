// Stand-in of the game engine's UI (UnityEngine.UI), not the engine: no drawing, only the state that
// the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : MonoBehaviour
	{
		/// <summary>Stand-in only: the alpha it last faded to.</summary>
		public float m_Alpha = 1.0f;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { m_Alpha = alpha; }
	}

	public class Button : Behaviour { }
}

// Only named in the scripts' using lines; a namespace is seen by other assemblies through a type.
namespace UnityEngine.EventSystems
{
	internal class EventSystem { }
}
