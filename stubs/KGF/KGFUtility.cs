// Stand-in for the KGF utility package: sets one local position coordinate of a transform.
using UnityEngine;

public static class KGFUtility
{
	public static void SetLPX(Transform t, float x) { Vector3 p = t.localPosition; p.x = x; t.localPosition = p; }
	public static void SetLPY(Transform t, float y) { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; }
	public static void SetLPZ(Transform t, float z) { Vector3 p = t.localPosition; p.z = z; t.localPosition = p; }
}
