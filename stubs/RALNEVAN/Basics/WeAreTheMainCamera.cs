// Stands in for the absent part of the sandbox package: the marker of the camera that really renders the game.
using UnityEngine;

namespace RALNEVAN.Basics
{
	public class WeAreTheMainCamera : MonoBehaviour
	{
		public static Camera RealCamera = null;

		void Awake()
		{
			RealCamera = this.GetComponent<Camera>();
		}

		void OnDestroy()
		{
			if (RealCamera == this.GetComponent<Camera>())
			{
				RealCamera = null;
			}
		}
	}
}
