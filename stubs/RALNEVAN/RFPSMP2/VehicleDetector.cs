// Stands in for the absent part of the sandbox package: the mark of a vehicle's detection trigger; nothing here reads what it detects.
using UnityEngine;

namespace RALNEVAN.RFPSMP2
{
	public class VehicleDetector : MonoBehaviour
	{
	}
}
