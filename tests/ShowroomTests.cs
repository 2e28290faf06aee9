/*
 * Tests the showroom's Manager in scene 0. It covers browsing one vehicle at a time with camera,
 * light and UI set per vehicle, and body colours that fade while rim colours apply at once. It
 * also covers palettes, doors, wheel heights and starting a level. Showroom loads the scene and
 * can rename the first vehicle before the first frame, which the "PBR" cases use to check that
 * painting raises no errors. Shown uses Single, so each call also asserts that exactly one vehicle
 * is active.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests
{
	static Manager Showroom(string firstVehicle = null)
	{
		Play.Load(0);
		if (firstVehicle != null) Play.Find<Manager>().objects[0].name = firstVehicle;
		Host.Frames(1);
		return Play.Find<Manager>();
	}

	static string[] Hexes(Material[] materials, params int[] indices) { return indices.Select(i => ColorUtility.ToHtmlStringRGB(materials[i].color)).ToArray(); }

	static string Shown(Manager manager) { return manager.objects.Single(o => o.activeSelf).name; }

	static bool[] DoorImages(Manager manager) { return Enumerable.Range(0, 3).Select(i => manager.doorsControlImage.transform.GetChild(i).gameObject.activeSelf).ToArray(); }

	[Fact]
	public void NextAndPreviousShowOneVehicleFramedForItsKind()
	{
		Manager manager = Showroom();
		// Intensity is lowered first to show that Next sets it back to 1.
		manager.lightSpot.intensity = 0.4f;
		manager.Next();
		Assert.Equal("Truck", Shown(manager));
		Assert.Equal(new Vector3(-7, 4, 6), Camera.main.transform.localPosition);
		Assert.False(manager.hideUIGameObject.activeSelf);
		Assert.True(manager.colorsPane.activeSelf && manager.doorsControlImage.activeSelf && manager.upWeeelsImage.activeSelf);
		Assert.Equal(new[] { false, true, true }, DoorImages(manager));
		// The spot angle is 11 at once, 13 a frame later and 75 after 40 more.
		Assert.Equal((11f, 1f), (manager.lightSpot.spotAngle, manager.lightSpot.intensity));
		Host.Frames(1);
		Assert.Equal(13, manager.lightSpot.spotAngle);
		Host.Frames(40);
		Assert.Equal(75, manager.lightSpot.spotAngle);
		manager.Previous();
		Assert.Equal("Lambo", Shown(manager));
		Assert.Equal(new Vector3(0, 2, -8), Camera.main.transform.localPosition);
		Assert.True(manager.hideUIGameObject.activeSelf && DoorImages(manager)[0]);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BrowsingWrapsAtBothEndsAndFramesVansAndUncolourableVehicles()
	{
		Manager manager = Showroom();
		// Previous from the first vehicle wraps to the last, Muscle, and Next wraps back to Lambo.
		manager.Previous();
		Assert.Equal("Muscle", Shown(manager));
		manager.Next();
		Assert.Equal("Lambo", Shown(manager));
		manager.Previous();
		manager.Previous();
		Assert.Equal("atv", Shown(manager));
		Assert.False(manager.colorsPane.activeSelf || manager.doorsControlImage.activeSelf || manager.upWeeelsImage.activeSelf);
		Assert.True(manager.hideUIGameObject.activeSelf);
		manager.Previous();
		// The vehicle before atv gets its own camera spot, (-3.9, 3, 2.4), and hides
		// hideUIGameObject.
		Assert.Equal(new Vector3(-3.9f, 3, 2.4f), Camera.main.transform.localPosition);
		Assert.False(manager.hideUIGameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CarColorStoresTheIndexAndFadesTheBodyUntilItMatches()
	{
		Manager manager = Showroom();
		manager.carColor(5);
		Assert.Equal(5, PlayerPrefs.GetInt("car"));
		Host.Frames(1);
		// The index is stored at once while the colour fades: not yet the target after one frame,
		// reached by 900.
		Assert.NotEqual("00635F", Hexes(manager.car_materials, 0)[0]);
		Host.Frames(900);
		Assert.Equal("00635F", Hexes(manager.car_materials, 0)[0]);
		manager.Next();
		Host.Frames(900);
		// The stored colour carries to the next vehicle, whose body slots are 4 to 6.
		Assert.Equal(new[] { "00635F", "00635F", "00635F" }, Hexes(manager.car_materials, 4, 5, 6));
		Assert.Empty(Host.Errors);
		Showroom("PBR").carColor(3);
		Host.Frames(2);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StartRepaintsTheSavedColoursAndPaintsTwoForTheBodyAndOneForTheRimsWhenNoneIsSaved()
	{
		// Runs with saved (6, 4), with (0, 0) and with nothing written (-1 skips each write); the
		// last run shows the defaults.
		foreach ((int car, int rim, string body, string rims) in new[] { (6, 4, "4B0043", "000000"), (0, 0, "0000FF", "0000FF"), (-1, -1, "5C6200", "00FF00") })
		{
			Play.Load(0);
			if (car >= 0) PlayerPrefs.SetInt("car", car);
			if (rim >= 0) PlayerPrefs.SetInt("rim", rim);
			Host.Frames(600);
			Manager manager = Play.Find<Manager>();
			Assert.Equal(new[] { body, rims }, Hexes(manager.car_materials, 0).Concat(Hexes(manager.car_rims_materials, 0)));
		}
		// After the run with nothing written, the prefs hold car 2 and rim 1.
		Assert.Equal((2, 1), (PlayerPrefs.GetInt("car"), PlayerPrefs.GetInt("rim")));
	}

	[Fact]
	public void CarRimColorStoresTheIndexAndPaintsTheRimsAtOnce()
	{
		Manager manager = Showroom();
		manager.carRimColor(3);
		Assert.Equal(3, PlayerPrefs.GetInt("rim"));
		Assert.Equal("FF0000", Hexes(manager.car_rims_materials, 0)[0]);
		manager.Next();
		manager.carRimColor(5);
		// Rim slot 0 keeps the earlier colour while the second vehicle uses slots 4 and 5 and the
		// fourth uses 6 and 7.
		Assert.Equal(new[] { "FF0000", "B98600", "B98600" }, Hexes(manager.car_rims_materials, 0, 4, 5));
		manager.Next();
		manager.Next();
		manager.carRimColor(7);
		Assert.Equal(new[] { "00FFF4", "00FFF4" }, Hexes(manager.car_rims_materials, 6, 7));
		Assert.Equal(7, PlayerPrefs.GetInt("rim"));
		Assert.Empty(Host.Errors);
		Showroom("PBR").carRimColor(4);
		Assert.Equal(4, PlayerPrefs.GetInt("rim"));
	}

	[Fact]
	public void PalettesFadeInAndOutWithAtMostOneOpen()
	{
		Manager manager = Showroom();
		CanvasGroup body = manager.colorChassis.GetComponent<CanvasGroup>(), rims = manager.colorWheels.GetComponent<CanvasGroup>();
		Outline bodyOutline = manager.colorChassisText.GetComponent<Outline>(), rimOutline = manager.colorWheelsText.GetComponent<Outline>();
		manager.toggleColorChassis();
		Host.Frames(30);
		// Alpha is halfway after 30 frames and full, with a green outline, after 70.
		Assert.InRange(body.alpha, 0.4f, 0.6f);
		Host.Frames(40);
		Assert.Equal((1f, Color.green), (body.alpha, bodyOutline.effectColor));
		manager.toggleColorWheels();
		Host.Frames(70);
		// Opening the rim palette closes the body one, so at most one is open; toggling it again
		// closes it.
		Assert.Equal((0f, 1f), (body.alpha, rims.alpha));
		Assert.Equal((Color.white, Color.green), (bodyOutline.effectColor, rimOutline.effectColor));
		manager.toggleColorWheels();
		Host.Frames(70);
		Assert.Equal((0f, Color.white), (rims.alpha, rimOutline.effectColor));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DoorsSwingOpenAfterLoadingAndToggleDoorsEasesThemShut()
	{
		// open is static, so it is reset before loading; it stays false for 4 frames and is true
		// 300 frames later with the door at 70° about y.
		CloseDoorC.open = false;
		Manager manager = Showroom();
		Transform door = manager.objects[0].GetComponentInChildren<CloseDoorC>().transform;
		Host.Frames(4);
		Assert.False(CloseDoorC.open);
		Host.Frames(300);
		Assert.True(CloseDoorC.open);
		Assert.True(door.localRotation == Quaternion.Euler(0, 70, 0));
		manager.toggleDoors();
		// toggleDoors flips open at once while the door eases back: between 30° and 65° after 10
		// frames, shut after 300.
		Assert.False(CloseDoorC.open);
		Host.Frames(10);
		Assert.InRange(door.localEulerAngles.y, 30, 65);
		Host.Frames(300);
		Assert.True(door.localRotation == Quaternion.identity);
	}

	[Fact]
	public void WheelTogglesRaiseALoweredAxleAndLowerARaisedOne()
	{
		Manager manager = Showroom();
		WheelCollider[] wheels = manager.objects[0].GetComponentsInChildren<WheelCollider>();
		// Rounded to 3 places so the float distances compare exactly.
		Func<double[]> heights = () => wheels.Select(w => Math.Round(w.suspensionDistance, 3)).ToArray();
		manager.toggleUpFrontWheels();
		// The front toggle sets the first two colliders. Raising the front while the rear is down
		// gives 1.0 and 0.2, the rear toggle then raises the rear too, and a front toggle on
		// raised wheels lowers them to 0.2.
		Assert.Equal(new[] { 1.0, 1.0, 0.2, 0.2 }, heights());
		manager.toggleUpBackWheels();
		Assert.Equal(new[] { 1.0, 1.0, 1.0, 1.0 }, heights());
		manager.toggleUpFrontWheels();
		Assert.Equal(new[] { 0.2, 0.2, 1.0, 1.0 }, heights());
	}

	[Fact]
	public void StartGGFadesTheLevelsAndEachLevelDrivesTheShownVehicle()
	{
		Manager manager = Showroom();
		CanvasGroup levels = manager.levels.GetComponent<CanvasGroup>();
		manager.StartGG();
		Host.Frames(70);
		// StartGG fades the levels in over 70 frames and a second call fades them out.
		Assert.Equal(1, levels.alpha);
		manager.StartGG();
		Host.Frames(70);
		Assert.Equal(0, levels.alpha);
		foreach (Action<Manager> level in new Action<Manager>[] { m => m.Level1(), m => m.Level4() })
		{
			manager = Showroom();
			manager.Next();
			manager.Next();
			RCC_Demo.selectedCarIndex = 0;
			level(manager);
			// Both levels store the shown vehicle's index, 2 after two Next calls, over the 0 set
			// just before; a frame later the showroom is gone and one RCC_Demo exists.
			Assert.Equal(2, RCC_Demo.selectedCarIndex);
			Host.Frames(1);
			Assert.False(manager);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<RCC_Demo>());
		}
	}
}
