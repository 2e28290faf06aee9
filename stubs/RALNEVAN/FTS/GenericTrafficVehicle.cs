// Stands in for the absent part of the sandbox package: a traffic vehicle, driven as a cheap "Impostor" until it is made "Real".
using UnityEngine;

using RALNEVAN.Basics;

namespace RALNEVAN.FTS
{
	public class GenericTrafficVehicle : MonoBehaviour
	{
		private bool isReal = false;

		/// <summary>
		/// Swaps the "Impostor" child for the "Real" one; the reason only labels the call site.
		/// </summary>
		public void MakeItReal(string reason)
		{
			if (this.isReal)
			{
				return;
			}
			this.isReal = true;

			Transform impostor = BasicFunctions.GetTransformInChildsByName(this.transform, "Impostor");
			Transform real = BasicFunctions.GetTransformInChildsByName(this.transform, "Real");
			if (real)
			{
				real.gameObject.SetActive(true);
			}
			if (impostor)
			{
				impostor.gameObject.SetActive(false);
			}
		}

		public bool GetIsReal()
		{
			return this.isReal;
		}
	}
}
