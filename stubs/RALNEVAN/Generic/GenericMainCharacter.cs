// Stands in for the absent part of the sandbox package: the base of the player's character.
using UnityEngine;

namespace RALNEVAN.Generic
{
	public class GenericMainCharacter : MonoBehaviour
	{
		public static GenericMainCharacter GenericSingleton = null;

		public float life = 100.0f;

		/// <summary>
		/// How long after a shot the character counts as having recently shot.
		/// </summary>
		public float recentShotSeconds = 1.0f;

		private float lastShotTime = float.NegativeInfinity;

		void Awake()
		{
			GenericSingleton = this;
		}

		void OnDestroy()
		{
			if (GenericSingleton == this)
			{
				GenericSingleton = null;
			}
		}

		public void Shoot()
		{
			this.lastShotTime = Time.time;
		}

		public bool GetHaveRecenltyShooteed()
		{
			return Time.time - this.lastShotTime <= this.recentShotSeconds;
		}

		public void ReceiveDamage(float damage)
		{
			this.life = Mathf.Max(0, this.life - damage);
		}
	}
}
