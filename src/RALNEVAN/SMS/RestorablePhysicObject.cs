/*
 * Holds a prop frozen in place until a vehicle hits it. The hit frees the prop for physics and
 * queues it in RestorablePhysicObjectsHandler. Restore later puts it back at its starting pose and
 * freezes it again. Start records that pose and ensures a Rigidbody, adding one with mass 50 if
 * none exists.
 */
using UnityEngine;

using RALNEVAN.Basics;
using RALNEVAN.Generic;

using RALNEVAN.SpecialInput;
using RALNEVAN.OneClickMissionCreator;

namespace RALNEVAN.SMS
{
	public class RestorablePhysicObject : MonoBehaviour
	{
		private Rigidbody actualRigidbody;
		private Vector3 basePosition = Vector3.zero;
		private Quaternion baseRotation = Quaternion.identity;

		void Start()
		{
			this.basePosition = this.transform.position;
			this.baseRotation = this.transform.rotation;

			this.actualRigidbody = this.gameObject.GetComponent<Rigidbody>();
			if (!this.actualRigidbody)
			{
				this.actualRigidbody = this.gameObject.AddComponent<Rigidbody>();
				this.actualRigidbody.mass = 50;
			}

			this.actualRigidbody.isKinematic = false;

			// The body stays non-kinematic with every axis frozen, so clearing the constraints is
			// enough to release it.
			this.actualRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		}

		void OnCollisionEnter(Collision col)
		{
			// Only collisions for which a GenericVehicleController is found through the hit
			// transform release the prop.
			if (BasicFunctions.GetParentGenericVehicleController(col.transform))
			{
				this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				// Each vehicle hit adds another entry, so a prop struck repeatedly can be listed
				// more than once.
				RestorablePhysicObjectsHandler.toBeRestoredPhysicObjectsList.Add(this);

				this.actualRigidbody.constraints = RigidbodyConstraints.None;
			}
		}

		/// <summary>
		/// Returns to the pose captured in Start and freezes every position and rotation axis
		/// again.
		/// </summary>
		public void Restore()
		{
			this.transform.position = this.basePosition;
			this.transform.rotation = this.baseRotation;

			this.actualRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		}
	}
}
