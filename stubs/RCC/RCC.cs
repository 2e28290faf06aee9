// Stand-in for the car controller package: a car with four wheels, each a WheelCollider with a camber and a wheel model.
using UnityEngine;

public class RCC_WheelCollider : MonoBehaviour
{
	public float camber;
	public GameObject wheelModel;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public RCC_WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;
}

public class RCC_Demo : MonoBehaviour
{
	public RCC_CarControllerV3[] selectableVehicles;
	public static int selectedCarIndex;
}

public class RCC_ChangableWheels
{
	public class ChangableWheels { public GameObject wheel; }

	public static RCC_ChangableWheels Instance = new RCC_ChangableWheels();
	public ChangableWheels[] wheels = new ChangableWheels[0];
}

public static class RCC_Customization
{
	public static void SetFrontCambers(RCC_CarControllerV3 car, float camberAngle)
	{
		car.FrontLeftWheelCollider.camber = camberAngle;
		car.FrontRightWheelCollider.camber = camberAngle;
	}

	public static void SetRearCambers(RCC_CarControllerV3 car, float camberAngle)
	{
		car.RearLeftWheelCollider.camber = camberAngle;
		car.RearRightWheelCollider.camber = camberAngle;
	}

	public static void SetFrontSuspensionsDistances(RCC_CarControllerV3 car, float distance)
	{
		car.FrontLeftWheelCollider.GetComponent<WheelCollider>().suspensionDistance = distance;
		car.FrontRightWheelCollider.GetComponent<WheelCollider>().suspensionDistance = distance;
	}

	public static void SetRearSuspensionsDistances(RCC_CarControllerV3 car, float distance)
	{
		car.RearLeftWheelCollider.GetComponent<WheelCollider>().suspensionDistance = distance;
		car.RearRightWheelCollider.GetComponent<WheelCollider>().suspensionDistance = distance;
	}

	// Puts a copy of the wheel model on each wheel in place of the one it had.
	public static void ChangeWheels(RCC_CarControllerV3 car, GameObject wheel)
	{
		foreach (RCC_WheelCollider w in new[] { car.FrontLeftWheelCollider, car.FrontRightWheelCollider, car.RearLeftWheelCollider, car.RearRightWheelCollider })
		{
			if (w.wheelModel)
				Object.Destroy(w.wheelModel);
			w.wheelModel = Object.Instantiate(wheel, w.transform.position, w.transform.rotation);
			w.wheelModel.transform.SetParent(w.transform);
		}
	}
}
