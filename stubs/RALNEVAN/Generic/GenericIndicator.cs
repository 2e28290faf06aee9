// Stands in for the absent part of the sandbox package: the base of the minimap's indicators.
using UnityEngine;

namespace RALNEVAN.Generic
{
	public class GenericIndicator : MonoBehaviour
	{
		/// <summary>
		/// While false the indicator is hidden.
		/// </summary>
		public bool isActive = true;
	}
}
