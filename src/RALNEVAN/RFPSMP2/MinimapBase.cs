/*
 * Supplies the minimap's usable radius from its own RectTransform, and looks the component up
 * lazily once.
 */
using UnityEngine;

namespace RALNEVAN.RFPSMP2
{

	public class MinimapBase : MonoBehaviour
	{
		private RectTransform actualRect;

		private RectTransform ActualRect
		{
			get
			{
				if (!this.actualRect)
				{
					this.actualRect = GetComponent<RectTransform>();
				}
				return this.actualRect;
			}
		}

		public float GetMapRadius()
		{
			var corners = new Vector3[4];
			this.ActualRect.GetLocalCorners(corners);

			float radius;
			// Corner 0 is the bottom-left corner relative to the pivot, and the smaller of its
			// absolute x and y is taken. Example: a 200x150 rect with a centred pivot gives
			// (-100,-75), so the radius is 75.
			if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
			{
				radius = Mathf.Abs(corners[0].x);
			}
			else
			{
				radius = Mathf.Abs(corners[0].y);
			}
			return radius;
		}
	}
}
