/*
 * On its first Update it passes its own transform to a shared helper once, then does nothing more.
 */
using UnityEngine;
using RALNEVAN.Basics;
 

namespace RALNEVAN.PACS
{
	public class IgnorePedestriansColliderAdder : MonoBehaviour
	{
		private bool doIt = true;

		void Update()
		{
			if(doIt)
			{
				doIt = false;
				BasicFunctions.AddToChildsIgnoreCollisionsWith(this.transform);
			}
		}
	}
}
