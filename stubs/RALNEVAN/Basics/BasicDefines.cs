// Stands in for the absent part of the sandbox package: its shared constants.
using UnityEngine;

namespace RALNEVAN.Basics
{
	public class BasicDefines
	{
		/// <summary>
		/// Far below the world: where things are parked out of sight.
		/// </summary>
		public static readonly Vector3 TOO_FAR_POSITION = new Vector3(0, -100000, 0);
	}
}
