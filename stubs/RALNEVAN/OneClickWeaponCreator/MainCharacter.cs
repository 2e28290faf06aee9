// Stands in for the absent part of the sandbox package: the player's character with the weapons it carries.
using System.Collections.Generic;

using UnityEngine;

using RALNEVAN.Generic;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class MainCharacter : GenericMainCharacter
	{
		public static MainCharacter Singleton
		{
			get
			{
				return GenericSingleton as MainCharacter;
			}
		}

		/// <summary>
		/// The weapon objects, each with a GenericWeapon.
		/// </summary>
		public List<GameObject> weaponList = new List<GameObject>();
	}
}
