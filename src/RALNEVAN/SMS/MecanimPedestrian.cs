/*
 * Adapts a GenericIndividual pedestrian to the GenericEnemy hooks. It marks the enemy as manual,
 * shares the HUD name with the individual, and forwards both shots and kills to the individual's
 * ReceiveHit. At start, every bone named in boneNamesToAddKillers that is found under this object
 * gets a trigger sphere, an EnemyKillerElement and a KillerPedestrianBone that links the element
 * to the individual. Names that are not found are skipped.
 */
using System.Collections.Generic;

using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.Generic;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;

namespace RALNEVAN.SMS
{
	public class MecanimPedestrian : GenericEnemy
	{
		private GenericIndividual actualPedestrianIndividual;

		[HideInInspector]
		public List<string> boneNamesToAddKillers = new List<string>();

		protected override void StartExtended()
		{
			// Expects a GenericIndividual on this object, since its hudName is assigned right
			// after.
			this.actualPedestrianIndividual = this.gameObject.GetComponent<GenericIndividual>();

			this.manualEnemy = true;

			this.hudName = "PEDESTRIAN";

			this.actualPedestrianIndividual.hudName = this.hudName;

			for (int i = 0; i < boneNamesToAddKillers.Count; i++)
			{
				Transform actualBone = BasicFunctions.GetTransformInChildsByName(this.transform, boneNamesToAddKillers[i]);

				if (actualBone)
				{
					SphereCollider actualSphereCollider = actualBone.gameObject.AddComponent<SphereCollider>();
					// Set as a trigger so the bone sphere reports overlaps without pushing other
					// bodies.
					actualSphereCollider.isTrigger = true;

					EnemyKillerElement newActualEnemyKillerElement = actualBone.gameObject.AddComponent<EnemyKillerElement>();
					KillerPedestrianBone newKillerPedestrianBone = actualBone.gameObject.AddComponent<KillerPedestrianBone>();
					newKillerPedestrianBone.actualPedestrianIndividual = this.actualPedestrianIndividual;
					newKillerPedestrianBone.actualEnemyKillerElement = newActualEnemyKillerElement;
				}
			}
		}

		protected override void UpdateSoundsExtended()
		{

		}

		protected override void UpdateCharacterStatesByCharacterStateExtended()
		{

		}

		/// <summary>
		/// Without a weapon, damage falls back to 100; otherwise the weapon's damage is used.
		/// </summary>
		protected override void GetShootedExtendedEvenMore(GenericWeaponBase actualWeapon, Vector3 o, Vector3 p, float strikeSpeed, float lifeDamage)
		{
			if (this.actualPedestrianIndividual)
			{
				float damage = 100.0f;

				if (actualWeapon)
				{
					damage = actualWeapon.damage;
				}

				this.actualPedestrianIndividual.ReceiveHit(actualWeapon, o, p, damage, strikeSpeed);
			}
		}

		/// <summary>
		/// A kill takes the same path as a shot: ReceiveHit with the weapon's damage, or 100
		/// without a weapon.
		/// </summary>
		protected override void KillExtended(GenericWeaponBase actualWeapon, Vector3 o, Vector3 p, float strikeSpeed, bool forceEnemyExplosion)
		{
			if (this.actualPedestrianIndividual)
			{
				float damage = 100.0f;

				if (actualWeapon)
				{
					damage = actualWeapon.damage;
				}

				this.actualPedestrianIndividual.ReceiveHit(actualWeapon, o, p, damage, strikeSpeed);
			}
		}

		protected override void ResurrectExtended()
		{

		}
	}
}
