// Stands in for the absent part of the sandbox package: a trigger that keeps the vehicles near its own.
using System.Collections.Generic;

using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	public class VehicleDetector : MonoBehaviour
	{
		[HideInInspector]
		public List<ManageableVehicle> nearVehicles = new List<ManageableVehicle>();

		void OnTriggerEnter(Collider col)
		{
			ManageableVehicle vehicle = BasicFunctions.GetParentManageableVehicle(col.transform);
			if (vehicle && vehicle != BasicFunctions.GetParentManageableVehicle(this.transform) && !this.nearVehicles.Contains(vehicle))
			{
				this.nearVehicles.Add(vehicle);
			}
		}

		void OnTriggerExit(Collider col)
		{
			this.nearVehicles.Remove(BasicFunctions.GetParentManageableVehicle(col.transform));
		}
	}
}
