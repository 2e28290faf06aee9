// Stands in for the absent part of the sandbox package: the mark of an obstacle that traffic has to respect.
using UnityEngine;

namespace RALNEVAN.Generic
{
	public class GenericObstacleBase : MonoBehaviour
	{
	}
}
