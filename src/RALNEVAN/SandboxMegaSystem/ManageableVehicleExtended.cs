/*
 * Equips a vehicle at start with the colliders and helpers its Impostor and Real children need.
 * The Impostor child gets a 5-unit trigger sphere and a VehicleDetector, and its CarBody gets a
 * back-reference component. The Real child gets an IgnorePedestriansColliderAdder, and its CarBody
 * gets a VehicleEnemyKiller with an enlarged trigger box. Hits and the driver leaving call
 * GenericTrafficVehicle.MakeItReal when that component exists.
 */
using UnityEngine;
using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.PACS;
using RALNEVAN.FTS;

using RALNEVAN.RFPSMP2;
using RALNEVAN.OneClickWeaponCreator;

using BasicFunctions = RALNEVAN.Basics.BasicFunctions;

namespace RALNEVAN.SandboxMegaSystem
{
	public class ManageableVehicleExtended : RALNEVAN.RFPSMP2.ManageableVehicle
	{
		private GenericTrafficVehicle actualTrafficVehicle;

		protected override void StartExtended()
		{
			this.actualTrafficVehicle = this.gameObject.GetComponent<GenericTrafficVehicle>();

			// Requires children named Impostor and Real, each with a CarBody below it.
			Transform impostorMVBT = BasicFunctions.GetTransformInChildsByName(this.transform, "Impostor");
			Transform realMVBT = BasicFunctions.GetTransformInChildsByName(this.transform, "Real");

			// Most additions are guarded by existence checks. The
			// ManageableVehicleExtendedSpecialChild, however, is added on every run.
			if (!realMVBT.gameObject.GetComponent<RALNEVAN.PACS.IgnorePedestriansColliderAdder>())
			{
				realMVBT.gameObject.AddComponent<RALNEVAN.PACS.IgnorePedestriansColliderAdder>();
			}

			if (!impostorMVBT.GetComponent<SphereCollider>())
			{
				SphereCollider actualSphereCollider = impostorMVBT.gameObject.AddComponent<SphereCollider>();
				actualSphereCollider.isTrigger = true;
				actualSphereCollider.radius = 5;
			}

			if (!impostorMVBT.GetComponent<VehicleDetector>())
			{
				impostorMVBT.gameObject.AddComponent<VehicleDetector>();
			}

			Transform actualSpecialChild = BasicFunctions.GetTransformInChildsByName(impostorMVBT, "CarBody");
			ManageableVehicleExtendedSpecialChild actualManageableVehicleExtendedSpecialChild = actualSpecialChild.gameObject.AddComponent<ManageableVehicleExtendedSpecialChild>();
			actualManageableVehicleExtendedSpecialChild.actualManageableVehicleExtended = this;

			Transform actualEnemyKillerElementTransform = BasicFunctions.GetTransformInChildsByName(realMVBT, "CarBody");
			if (!actualEnemyKillerElementTransform.GetComponent<VehicleEnemyKiller>())
			{
				actualEnemyKillerElementTransform.gameObject.AddComponent<VehicleEnemyKiller>();
				// The existing BoxCollider is read before the trigger is added; afterwards
				// GetComponent could return either box. Example: size (2,1.5,4) becomes a trigger
				// of (3,2.25,6).
				BoxCollider BoxColliderEnemy = actualEnemyKillerElementTransform.GetComponent<BoxCollider>();
				BoxCollider VehicleEnemyKillerBoxCollider = actualEnemyKillerElementTransform.gameObject.AddComponent<BoxCollider>();
				VehicleEnemyKillerBoxCollider.isTrigger = true;
				VehicleEnemyKillerBoxCollider.size = 1.5f * BoxColliderEnemy.size;
			}
		}

		/// <summary>
		/// Any hit, whatever its damage, calls MakeItReal; only the zone reaches the log message.
		/// </summary>
		public void ReceiveHit(Vector3 origin, Vector3 direction, float damage, float speed, string zone)
		{
			if (this.actualTrafficVehicle)
			{
				this.actualTrafficVehicle.MakeItReal("ManageableVehicleExtended -> ReceiveHit in zone " + zone);
			}
		}

		protected override void SetInsideVehicleExtended(bool s, string zone)
		{
			// Only leaving (s false) calls MakeItReal; entering does nothing here.
			if (this.actualTrafficVehicle && s == false)
			{
				this.actualTrafficVehicle.MakeItReal("ManageableVehicleExtended -> ReceiveHit A");
			}
		}
	}
}
