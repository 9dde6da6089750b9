// Stand-in of the touch-input library's CFInput, not the library: each axis answers the value that the
// host's input last set, 0 until set.
using System.Collections.Generic;

public static class CFInput
{
	static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

	public static float GetAxis(string axisName)
	{
		float value;
		s_Axes.TryGetValue(axisName, out value);
		return value;
	}

	/// <summary>Stand-in only: the host's input.</summary>
	public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }
}
