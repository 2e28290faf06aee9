// Stands in for the absent part of the sandbox package: the handler of the traffic vehicles under it.
using System.Collections.Generic;

using UnityEngine;

namespace RALNEVAN.FTS
{
	public class TrafficVehicleHandler : MonoBehaviour
	{
		/// <summary>
		/// Its traffic vehicles: those under it when it wakes.
		/// </summary>
		[HideInInspector]
		public List<GenericTrafficVehicle> genericObjectList = new List<GenericTrafficVehicle>();

		/// <summary>
		/// The chance, in percent, that a traffic car is a runner.
		/// </summary>
		public float probabilityToGetRunnerCars = 10.0f;

		void Awake()
		{
			this.genericObjectList.AddRange(this.GetComponentsInChildren<GenericTrafficVehicle>(true));
		}

		void Update()
		{
			this.UpdateExtended();
		}

		protected virtual void UpdateExtended()
		{
		}
	}
}
