// Stands in for the absent part of the sandbox package: a vehicle the player can get into and out of.
using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	public class ManageableVehicle : MonoBehaviour
	{
		public bool isATrafficVehicle = false;

		/// <summary>
		/// The chance, in percent, that it is a runner.
		/// </summary>
		public float probabilityToBeARunner = 0.0f;

		void Start()
		{
			this.StartExtended();
		}

		/// <summary>
		/// The player gets in (true) or out (false); the zone only labels the call site.
		/// </summary>
		public void SetInsideVehicle(bool s, string zone)
		{
			this.SetInsideVehicleExtended(s, zone);

			if (VehicleHandler.Singleton && (s || VehicleHandler.Singleton.actualVehicle == this))
			{
				VehicleHandler.Singleton.actualVehicle = s ? this : null;
			}
		}

		/// <summary>
		/// A spot on the ground two and a half units to its left, where the driver gets out.
		/// </summary>
		public Vector3 GetAvailablePosition()
		{
			return this.transform.position + this.transform.rotation * new Vector3(-2.5f, 0, 0);
		}

		protected virtual void StartExtended()
		{
		}

		protected virtual void SetInsideVehicleExtended(bool s, string zone)
		{
		}
	}
}
