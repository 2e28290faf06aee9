// Stands in for the absent part of the sandbox package: the base of the weapons, with the damage one shot does.
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class GenericWeaponBase : MonoBehaviour
	{
		public float damage = 25.0f;
	}
}
