/*
 * Exercises scene 1 and the handoff into it from the showroom. It covers ColorCar painting the
 * chosen vehicle from the saved "car" and "rim" indices, the static RCC_Demo.selectedCarIndex and
 * LoadLevel.levelIndex, and CustomizerState tuning kept on a matching entry and in PlayerPrefs. It
 * also covers F toggling doors and smaller UI behaviours. Drive sets the vehicle index before
 * loading, writes the saved colours before any frame, then runs 600 frames, enough for the fades
 * asserted here to settle. Hexes turns chosen materials into 6-digit RGB strings for comparison.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests
{
	static ColorCar Drive(int car, int savedBody, int savedRims, string name = null)
	{
		RCC_Demo.selectedCarIndex = car;
		Play.Load(1);
		// The rename happens before any frame runs, so the scene's start code already sees the new
		// name.
		if (name != null) Play.Find<RCC_Demo>().selectableVehicles[car].name = name;
		PlayerPrefs.SetInt("car", savedBody);
		PlayerPrefs.SetInt("rim", savedRims);
		Host.Frames(600);
		return Play.Find<ColorCar>();
	}

	static string[] Hexes(Material[] materials, params int[] indices) { return indices.Select(i => ColorUtility.ToHtmlStringRGB(materials[i].color)).ToArray(); }

	/// <summary>
	/// Fixed order front-left, front-right, rear-left, rear-right; the per-wheel assertions rely on
	/// it, e.g. front camber 9 and rear 4 give { 9, 9, 4, 4 }.
	/// </summary>
	static RCC_WheelCollider[] Wheels(RCC_CarControllerV3 car) { return new[] { car.FrontLeftWheelCollider, car.FrontRightWheelCollider, car.RearLeftWheelCollider, car.RearRightWheelCollider }; }

	[Fact]
	public void ColorCarPaintsTheTruckPickedInTheShowroomAndEscapeReloads()
	{
		ColorCar colors = Drive(1, 3, 5);
		// For vehicle 1 the body uses material slots 4 to 6 and the rims slots 3 and 4, painted
		// here from saved indices 3 and 5.
		Assert.Equal(new[] { "FFAE00", "FFAE00", "FFAE00" }, Hexes(colors.car_materials, 4, 5, 6));
		Assert.Equal(new[] { "B98600", "B98600" }, Hexes(colors.car_rims_materials, 3, 4));
		Assert.False(colors.openCarDoorUI.activeSelf);
		colors.carRimColor(2);
		Assert.Equal(new[] { "FFEB04", "FFEB04" }, Hexes(colors.car_rims_materials, 3, 4));
		colors.carColor(4);
		// Both calls store their index at once; the body colour then fades, so after one frame it
		// is not yet the target and after 600 it is.
		Assert.Equal((4, 2), (PlayerPrefs.GetInt("car"), PlayerPrefs.GetInt("rim")));
		Host.Frames(1);
		Assert.NotEqual("000000", Hexes(colors.car_materials, 4)[0]);
		Host.Frames(600);
		Assert.Equal(new[] { "000000", "000000", "000000" }, Hexes(colors.car_materials, 4, 5, 6));
		Host.Press(KeyCode.Escape);
		Host.Frames(1);
		// Unity's bool conversion is false for a destroyed object: Escape reloaded the scene, and
		// exactly one new ColorCar exists.
		Assert.False(colors);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<ColorCar>());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ColorCarPaintsOtherCarsThroughTheirOwnMaterialsAndLeavesTheAtvAlone()
	{
		ColorCar colors = Drive(0, 3, 5);
		Assert.Equal(new[] { "FFAE00", "B98600" }, Hexes(colors.car_materials, 1).Concat(Hexes(colors.car_rims_materials, 1)));
		Assert.True(colors.openCarDoorUI.activeSelf);
		colors = Drive(3, 3, 5);
		// Vehicle 3 leaves every body and rim material white and shows no door UI; renamed to
		// "Sport_atv" it must still raise no errors.
		Assert.All(colors.car_materials.Concat(colors.car_rims_materials), m => Assert.Equal(Color.white, m.color));
		Assert.False(colors.openCarDoorUI.activeSelf);
		Assert.Empty(Host.Errors);
		colors = Drive(3, 3, 5, "Sport_atv");
		Assert.False(colors.openCarDoorUI.activeSelf);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Loads scene 0, steps the manager forward nexts times from its first vehicle and starts level
	/// 1, with two frames for the switch; 2 nexts leave the third of five cars active.
	/// </summary>
	static void PickInTheShowroom(int nexts)
	{
		Play.Load(0);
		Host.Frames(1);
		Manager manager = Play.Find<Manager>();
		for (int i = 0; i < nexts; i++) manager.Next();
		manager.Level1();
		Host.Frames(2);
	}

	[Fact]
	public void ActivateCarShowsTheCarPickedInTheShowroom()
	{
		PickInTheShowroom(2);
		Assert.Equal(new[] { false, false, true, false, false }, Play.Find<ActivateCar>().cars.Select(c => c.activeSelf));
	}

	[Fact]
	public void BackResetsTheLevelIndexAndLoadsSceneOneOnEscape()
	{
		Play.Load(1);
		Host.Frames(1);
		// ColorCar also reacts to Escape, so it is disabled to leave Back alone responding to the
		// key.
		Play.Find<ColorCar>().enabled = false;
		Back back = Play.Find<Back>();
		LoadLevel.levelIndex = 3;
		Play.Tap(KeyCode.Escape);
		Assert.Equal(0, LoadLevel.levelIndex);
		Assert.False(back);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Back>());
	}

	[Fact]
	public void TuningStoresOnTheMatchingEntryAndAppliesTheSavedSettingsToTheCar()
	{
		Play.Load(1);
		RCC_CarControllerV3 car = Play.Find<RCC_Demo>().selectableVehicles[4];
		CustomizerState.customs.Clear();
		// Init runs twice, yet Single still finds one entry, so a repeated Init adds no duplicate;
		// vehicle 4 is the one matching it.
		CustomizerState.Init();
		CustomizerState.Init();
		CustomizerState.CustomSettings entry = CustomizerState.customs.Single();
		Assert.Equal("E36MazDrift_01", entry.name);
		CustomizerState.setFrontCamberAngle(car, 3);
		CustomizerState.setRearCamberAngle(car, 4);
		CustomizerState.setFrontSuspensionsDistances(car, 0.5f);
		CustomizerState.setRearSuspensionsDistances(car, 0.6f);
		CustomizerState.setChangedWheel(car, 2);
		Assert.Equal((3f, 4f, 0.5f, 0.6f, 2), (entry.frontCamberAngle, entry.rearCamberAngle, entry.frontSusspensionDistance, entry.rearSusspensionDistance, entry.changedWheelIndex));
		Assert.Equal((3f, 4f, 0.5f, 0.6f, 2), (PlayerPrefs.GetFloat("frontCamberAngle"), PlayerPrefs.GetFloat("rearCamberAngle"), PlayerPrefs.GetFloat("frontSusspensionDistance"), PlayerPrefs.GetFloat("rearSusspensionDistance"), PlayerPrefs.GetInt("changedWheelIndex")));
		// Kept to check that setSettingsToCar fits a fresh copy of the same wheel rather than
		// keeping this object.
		GameObject fitted = car.FrontLeftWheelCollider.wheelModel;
		Assert.Equal("Wheel2(Clone)", fitted.name);
		// setSettingsToCar reads the PlayerPrefs values, not the entry: front camber becomes 9
		// though the entry holds 3, and applying leaves the stored 9 unchanged.
		PlayerPrefs.SetFloat("frontCamberAngle", 9);
		CustomizerState.setSettingsToCar(car);
		Assert.Equal(new[] { 9f, 9f, 4f, 4f }, Wheels(car).Select(w => w.camber));
		Assert.Equal(new[] { 0.5f, 0.5f, 0.6f, 0.6f }, Wheels(car).Select(w => w.GetComponent<WheelCollider>().suspensionDistance));
		Assert.All(Wheels(car), w => Assert.Equal("Wheel2(Clone)", w.wheelModel.name));
		Assert.NotSame(fitted, car.FrontLeftWheelCollider.wheelModel);
		Assert.Equal(9f, PlayerPrefs.GetFloat("frontCamberAngle"));
		CustomizerState.customs.Clear();
		CustomizerState.Init();
		CustomizerState.setSettingsToCar(car);
		Assert.Equal((9f, 4f, 0.5f, 0.6f), (PlayerPrefs.GetFloat("frontCamberAngle"), PlayerPrefs.GetFloat("rearCamberAngle"), PlayerPrefs.GetFloat("frontSusspensionDistance"), PlayerPrefs.GetFloat("rearSusspensionDistance")));
	}

	[Fact]
	public void TuningLeavesACarThatMatchesNoEntryAloneButStillFitsItsWheel()
	{
		Play.Load(1);
		RCC_CarControllerV3 truck = Play.Find<RCC_Demo>().selectableVehicles[1];
		CustomizerState.customs.Clear();
		CustomizerState.Init();
		PlayerPrefs.SetFloat("frontCamberAngle", 5);
		CustomizerState.setFrontCamberAngle(truck, 3);
		CustomizerState.setRearSuspensionsDistances(truck, 0.6f);
		// For a vehicle with no entry the setters write nothing: the pref set to 5 stays, the rear
		// suspension key is still absent, and the entry keeps its 7.
		Assert.Equal((5f, -1f, 7f), (PlayerPrefs.GetFloat("frontCamberAngle", -1), PlayerPrefs.GetFloat("rearSusspensionDistance", -1), CustomizerState.customs[0].frontCamberAngle));
		CustomizerState.setSettingsToCar(truck);
		Assert.Equal((0f, 0.2f), (truck.FrontLeftWheelCollider.camber, truck.RearLeftWheelCollider.GetComponent<WheelCollider>().suspensionDistance));
		// Wheel fitting is not tied to an entry: index 1 is stored and Wheel1 is fitted on the
		// unmatched truck.
		CustomizerState.setChangedWheel(truck, 1);
		Assert.Equal((1, "Wheel1(Clone)"), (PlayerPrefs.GetInt("changedWheelIndex"), truck.FrontLeftWheelCollider.wheelModel.name));
	}

	[Fact]
	public void FTogglesTheDoorsOnlyWhileThePlayerTouchesThem()
	{
		PickInTheShowroom(4);
		Host.Frames(10);
		Collider player = GameObject.Find("Player").GetComponent<Collider>(), door = GameObject.Find("Door").GetComponent<Collider>();
		// Before any contact, open is true after F. While Player touches Door each press flips it,
		// and after Host.Touch with true, presses stop changing it.
		Play.Tap(KeyCode.F);
		Assert.True(CloseDoorC.open);
		Host.Touch(player, door);
		Play.Tap(KeyCode.F);
		Assert.False(CloseDoorC.open);
		Play.Tap(KeyCode.F);
		Assert.True(CloseDoorC.open);
		Host.Touch(player, door, true);
		Play.Tap(KeyCode.F);
		Assert.True(CloseDoorC.open);
	}

	[Fact]
	public void ChangeTextureSetsTheSkinAndWrapsAtBothEnds()
	{
		Play.Load(1);
		ChangeTexture skin = Play.Find<ChangeTexture>();
		// Previous from the first texture wraps to Texture2 and Next from there wraps to Texture0,
		// so three textures are cycled.
		skin.Previous();
		Assert.Equal("Texture2", skin.boyMaterial.mainTexture.name);
		skin.Next();
		Assert.Equal("Texture0", skin.boyMaterial.mainTexture.name);
		skin.Next();
		Assert.Equal("Texture1", skin.boyMaterial.mainTexture.name);
		skin.setTexture(2);
		Assert.Equal("Texture2", skin.boyMaterial.mainTexture.name);
	}

	[Fact]
	public void ChangeSliderStepsByOne()
	{
		Play.Load(1);
		ChangeSlider buttons = Play.Find<ChangeSlider>();
		buttons.increaseSlider();
		Assert.Equal(1, buttons.slider.value);
		buttons.decreaseSlider();
		Assert.Equal(0, buttons.slider.value);
	}

	[Fact]
	public void BlinkingTextOutlineSwapsColoursEveryInterval()
	{
		Play.Load(1);
		BlinkingTextOutline blink = Play.Find<BlinkingTextOutline>();
		// Samples the outline after 50, 70, 120 and 140 frames in total: white, red, red, white.
		Color[] seen = new[] { 50, 20, 50, 20 }.Select(frames => { Host.Frames(frames); return blink.outlineText.effectColor; }).ToArray();
		Assert.Equal(new[] { Color.white, Color.red, Color.red, Color.white }, seen);
	}

	[Fact]
	public void GoToLinkOpensTheLinkAndSetInactiveHidesThePromotedGame()
	{
		Play.Load(1);
		GoToLink link = Play.Find<GoToLink>();
		StringWriter browser = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(browser);
		// The console is restored in finally so that a throwing call does not leave it redirected
		// for later tests.
		try { link.goToLink(); }
		finally { Console.SetOut(console); }
		Assert.Contains("OpenURL https://example.com/promoted-game", browser.ToString());
		link.setInactive();
		Assert.False(link.promotedGame.activeSelf);
	}
}
