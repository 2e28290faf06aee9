// Stands in for the absent part of the sandbox package: the part of a vehicle whose trigger kills the enemies it runs into.
using UnityEngine;

namespace RALNEVAN.OneClickWeaponCreator
{
	public class VehicleEnemyKiller : MonoBehaviour
	{
		void OnTriggerEnter(Collider col)
		{
			for (Transform t = col.transform; t; t = t.parent)
			{
				GenericEnemy enemy = t.GetComponent<GenericEnemy>();
				if (enemy)
				{
					enemy.Kill(null, this.transform.position, col.transform.position, 0.0f, false);
					return;
				}
			}
		}
	}
}
