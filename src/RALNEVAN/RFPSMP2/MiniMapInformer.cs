/*
 * Each frame, points the minimap handler's playerTransform at the main camera when both exist.
 */
using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	public class MiniMapInformer : MonoBehaviour
	{
		void Update()
		{
			if (MiniMapHandler.Singleton && Camera.main)
			{
				MiniMapHandler.Singleton.playerTransform = Camera.main.transform;
			}
		}
	}
}
