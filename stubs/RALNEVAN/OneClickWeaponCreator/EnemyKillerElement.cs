// Stands in for the absent part of the sandbox package: a part of an enemy whose trigger hurts the player.
using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.Generic;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class EnemyKillerElement : MonoBehaviour
	{
		/// <summary>
		/// While false the trigger hurts nobody.
		/// </summary>
		public bool globalAllow = true;

		public float damage = 10.0f;

		void OnTriggerEnter(Collider col)
		{
			if (this.globalAllow && BasicFunctions.GetIsMainCharacter(col.name))
			{
				GenericMainCharacter.GenericSingleton.ReceiveDamage(this.damage);
			}
		}
	}
}
