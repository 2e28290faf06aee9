/*
 * Each frame, copies the pedestrian's GetAttacking state into the globalAllow flag of the
 * EnemyKillerElement on the same bone. MecanimPedestrian sets both references when it adds this
 * component.
 */
using UnityEngine;

using RALNEVAN.Generic;
using RALNEVAN.PACS;

using RALNEVAN.OneClickWeaponCreator;

namespace RALNEVAN.SMS
{
	public class KillerPedestrianBone : MonoBehaviour
	{
		[HideInInspector]
		public GenericIndividual actualPedestrianIndividual;

		[HideInInspector]
		public EnemyKillerElement actualEnemyKillerElement;

		void Update()
		{
			if (this.actualPedestrianIndividual && this.actualEnemyKillerElement)
			{
				this.actualEnemyKillerElement.globalAllow = this.actualPedestrianIndividual.GetAttacking();
			}
		}
	}
}
