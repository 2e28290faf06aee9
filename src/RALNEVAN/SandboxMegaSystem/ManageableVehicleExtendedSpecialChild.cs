using UnityEngine;

namespace RALNEVAN.SandboxMegaSystem
{
	/// <summary>
	/// Sits on the impostor's CarBody and hands each hit on to its vehicle.
	/// </summary>
	public class ManageableVehicleExtendedSpecialChild : MonoBehaviour
	{
		[HideInInspector]
		public ManageableVehicleExtended actualManageableVehicleExtended;

		public void ReceiveHit(Vector3 origin, Vector3 direction, float damage, float speed, string zone)
		{
			if (this.actualManageableVehicleExtended)
			{
				this.actualManageableVehicleExtended.ReceiveHit(origin, direction, damage, speed, zone);
			}
		}
	}
}
