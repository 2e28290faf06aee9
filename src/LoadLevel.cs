/*
 * Holds a static level index, starting at 0, that the drive status prints.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public static int levelIndex = 0;
}
