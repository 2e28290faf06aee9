// Stands in for the absent part of the sandbox package: the base of the enemies that can be shot and killed.
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class GenericEnemy : MonoBehaviour
	{
		public bool manualEnemy = false;

		public string hudName = "ENEMY";

		private bool dead = false;

		void Start()
		{
			this.StartExtended();
		}

		void Update()
		{
			this.UpdateSoundsExtended();
			this.UpdateCharacterStatesByCharacterStateExtended();
		}

		public void GetShooted(GenericWeaponBase actualWeapon, Vector3 origin, Vector3 point, float strikeSpeed, float lifeDamage)
		{
			if (this.dead)
			{
				return;
			}

			this.GetShootedExtendedEvenMore(actualWeapon, origin, point, strikeSpeed, lifeDamage);
		}

		public void Kill(GenericWeaponBase actualWeapon, Vector3 origin, Vector3 point, float strikeSpeed, bool forceEnemyExplosion)
		{
			if (this.dead)
			{
				return;
			}

			this.dead = true;
			this.KillExtended(actualWeapon, origin, point, strikeSpeed, forceEnemyExplosion);
		}

		protected virtual void StartExtended()
		{
		}

		protected virtual void UpdateSoundsExtended()
		{
		}

		protected virtual void UpdateCharacterStatesByCharacterStateExtended()
		{
		}

		protected virtual void GetShootedExtendedEvenMore(GenericWeaponBase actualWeapon, Vector3 o, Vector3 p, float strikeSpeed, float lifeDamage)
		{
		}

		protected virtual void KillExtended(GenericWeaponBase actualWeapon, Vector3 o, Vector3 p, float strikeSpeed, bool forceEnemyExplosion)
		{
		}

		protected virtual void ResurrectExtended()
		{
		}
	}
}
