// Stands in for the absent part of the sandbox package: it knows which vehicle the player sits in.
using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	public class VehicleHandler : MonoBehaviour
	{
		public static VehicleHandler Singleton = null;

		/// <summary>
		/// The vehicle the player sits in, null on foot.
		/// </summary>
		[HideInInspector]
		public ManageableVehicle actualVehicle;

		void Awake()
		{
			Singleton = this;
		}

		void OnDestroy()
		{
			if (Singleton == this)
			{
				Singleton = null;
			}
		}

		/// <summary>
		/// True when the player sits in that vehicle; the player then gets out of it.
		/// </summary>
		public bool CheckIfWeHaveToLeaveThisVehicle(ManageableVehicle vehicle)
		{
			if (!vehicle || this.actualVehicle != vehicle)
			{
				return false;
			}
			vehicle.SetInsideVehicle(false, "VehicleHandler -> CheckIfWeHaveToLeaveThisVehicle");
			return true;
		}
	}
}
