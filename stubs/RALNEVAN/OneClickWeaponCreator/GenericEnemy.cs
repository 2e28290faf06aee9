// Stands in for the absent part of the sandbox package: the base of the enemies that can be shot, killed and resurrected.
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class GenericEnemy : MonoBehaviour
	{
		/// <summary>
		/// A manual enemy keeps no life here: its subclass handles the damage of each shot.
		/// </summary>
		public bool manualEnemy = false;

		public string hudName = "ENEMY";

		public float life = 100.0f;

		private float initialLife;
		private bool dead = false;

		void Awake()
		{
			this.initialLife = this.life;
		}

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

			if (!this.manualEnemy)
			{
				this.life -= lifeDamage;
				if (this.life <= 0.0f)
				{
					this.Kill(actualWeapon, origin, point, strikeSpeed, false);
				}
			}
		}

		public void Kill(GenericWeaponBase actualWeapon, Vector3 origin, Vector3 point, float strikeSpeed, bool forceEnemyExplosion)
		{
			if (this.dead)
			{
				return;
			}

			this.dead = true;
			this.life = 0.0f;
			this.KillExtended(actualWeapon, origin, point, strikeSpeed, forceEnemyExplosion);
		}

		public void Resurrect()
		{
			this.dead = false;
			this.life = this.initialLife;
			this.ResurrectExtended();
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
