/*
 * A trigger that removes any manageable vehicle entering it, if that vehicle is active. If the
 * player has to leave that vehicle, the main character is first moved to the vehicle's available
 * position. The vehicle is then sent to TOO_FAR_POSITION and deactivated.
 */
using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.RFPSMP2;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.Generic;

namespace RALNEVAN.SMS
{
	public class TrafficVehicleKiller : MonoBehaviour
	{
		void OnTriggerEnter(Collider col)
		{
			// Resolves the vehicle from whichever of its colliders entered.
			ManageableVehicle actualManageableVehicle = RALNEVAN.RFPSMP2.BasicFunctions.GetParentManageableVehicle(col.transform);

			if(actualManageableVehicle && actualManageableVehicle.gameObject.activeSelf == true)
			{
				if (VehicleHandler.Singleton && GenericMainCharacter.GenericSingleton && VehicleHandler.Singleton.CheckIfWeHaveToLeaveThisVehicle(actualManageableVehicle))
				{
					// The player is moved before the vehicle is teleported, so
					// GetAvailablePosition is read at the trigger location.
					MainCharacter.Singleton.transform.position = actualManageableVehicle.GetAvailablePosition();
				}

				actualManageableVehicle.transform.position = RALNEVAN.Basics.BasicDefines.TOO_FAR_POSITION;

				if (actualManageableVehicle.GetComponent<Rigidbody>())
				{
					actualManageableVehicle.GetComponent<Rigidbody>().inertiaTensor = actualManageableVehicle.GetComponent<Rigidbody>().inertiaTensor + 0.01f * Vector3.one;
				}

				actualManageableVehicle.gameObject.SetActive(false);
			}
		}
	}
}
