// Stands in for the absent part of the sandbox package: its vehicle helper functions.
using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	public static class BasicFunctions
	{
		/// <summary>
		/// The ManageableVehicle on this transform or its nearest parent that has one, else null.
		/// </summary>
		public static ManageableVehicle GetParentManageableVehicle(Transform t)
		{
			for (; t; t = t.parent)
			{
				ManageableVehicle vehicle = t.GetComponent<ManageableVehicle>();
				if (vehicle)
				{
					return vehicle;
				}
			}
			return null;
		}
	}
}
