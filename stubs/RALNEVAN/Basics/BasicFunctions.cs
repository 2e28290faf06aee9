// Stands in for the absent part of the sandbox package: its shared helper functions.
using UnityEngine;

using RALNEVAN.FTS;
using RALNEVAN.Generic;
using RALNEVAN.PACS;
using RALNEVAN.RFPSMP2;

namespace RALNEVAN.Basics
{
	public static class BasicFunctions
	{
		/// <summary>
		/// Depth-first search of the descendants (not the transform itself), inactive ones included.
		/// </summary>
		public static Transform GetTransformInChildsByName(Transform parent, string name)
		{
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child.name == name)
				{
					return child;
				}
				Transform found = GetTransformInChildsByName(child, name);
				if (found)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject CreateContainerIfNotExists(string name)
		{
			GameObject container = GameObject.Find(name);
			if (!container)
			{
				container = new GameObject(name);
			}
			return container;
		}

		public static void IgnoreCollisionsWith(Transform t, Collider other, bool ignore)
		{
			if (!other)
			{
				return;
			}
			foreach (Collider c in t.GetComponentsInChildren<Collider>(true))
			{
				Physics.IgnoreCollision(c, other, ignore);
			}
		}

		/// <summary>
		/// True for the name of the main character's object or of any object under it.
		/// </summary>
		public static bool GetIsMainCharacter(string name)
		{
			GenericMainCharacter character = GenericMainCharacter.GenericSingleton;
			if (!character)
			{
				return false;
			}
			return character.name == name || GetTransformInChildsByName(character.transform, name);
		}

		/// <summary>
		/// The vehicle (a ManageableVehicle or a GenericTrafficVehicle) on this transform or its
		/// nearest parent that has one.
		/// </summary>
		public static MonoBehaviour GetParentGenericVehicleController(Transform t)
		{
			for (; t; t = t.parent)
			{
				MonoBehaviour vehicle = t.GetComponent<ManageableVehicle>();
				if (!vehicle)
				{
					vehicle = t.GetComponent<GenericTrafficVehicle>();
				}
				if (vehicle)
				{
					return vehicle;
				}
			}
			return null;
		}

		public static void AddToChildsIgnoreCollisionsWith(Transform t)
		{
			foreach (Collider c in t.GetComponentsInChildren<Collider>(true))
			{
				if (!c.GetComponent<IgnorePedestriansCollider>())
				{
					c.gameObject.AddComponent<IgnorePedestriansCollider>();
				}
			}
		}
	}
}
