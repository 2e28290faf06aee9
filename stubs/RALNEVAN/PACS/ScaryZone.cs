// Stands in for the absent part of the sandbox package: a trigger that scares the individuals entering it.
using UnityEngine;

namespace RALNEVAN.PACS
{
	public class ScaryZone : MonoBehaviour
	{
		/// <summary>
		/// What the individuals flee from; the zone itself when unset.
		/// </summary>
		public Transform creator;

		void OnTriggerEnter(Collider col)
		{
			for (Transform t = col.transform; t; t = t.parent)
			{
				GenericIndividual individual = t.GetComponent<GenericIndividual>();
				if (individual)
				{
					individual.Flee(this.creator ? this.creator : this.transform);
					return;
				}
			}
		}
	}
}
