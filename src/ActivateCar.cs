/*
 * Turns on the car at RCC_Demo.selectedCarIndex when the scene starts.
 */
using UnityEngine;

public class ActivateCar : MonoBehaviour {

	public GameObject[] cars;
	public static int activatedCar = 0;

	void Start () {
		cars [RCC_Demo.selectedCarIndex].SetActive (true);
	}
}
