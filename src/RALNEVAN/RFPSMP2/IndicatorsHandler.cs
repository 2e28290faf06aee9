using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	/// <summary>
	/// The minimap's indicator layer: each MiniMapIndicator puts its image under this rect.
	/// </summary>
	public class IndicatorsHandler : MonoBehaviour
	{
		private RectTransform actualRect;

		public RectTransform ActualRect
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
	}
}
