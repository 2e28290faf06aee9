/*
 * Checks world systems of scene 2 and the menu of scene 3. It covers water shader keywords and
 * light direction, minimap icon placement, turning, visibility and removal, and sub-scene loading
 * by camera distance. It also covers the menu's play button and the weapon shop with its cash.
 * Button presses and releases a named virtual input with a frame after each, as Play.Tap does for
 * keys.
 */
using RALNEVAN.AdvanceWater;
using RALNEVAN.Basics;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.RFPSMP2;
using RALNEVAN.SandboxMegaSystem;
using RALNEVAN.SpecialInput;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SandboxWorldTests
{
	static void Button(string name)
	{
		RALNEVANCrossPlatformInputManager.PressButton(name);
		Host.Frames(1);
		RALNEVANCrossPlatformInputManager.ReleaseButton(name);
		Host.Frames(1);
	}

	static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	[Fact]
	public void WaterSwitchesDisplacementWithItsStateAndPassesTheLightDirection()
	{
		Play.Load(2);
		Host.Frames(1);
		AdvancedWater_GerstnerDisplace displace = Play.Find<AdvancedWater_GerstnerDisplace>();
		// The displacement keywords are global shader state and follow the component's enabled
		// flag at once: disabling sets OFF and clears ON, enabling clears OFF.
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
		displace.enabled = false;
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
		Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
		displace.enabled = true;
		Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
		GameObject.Find("Sun").transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frames(1);
		Vector4 light = displace.GetComponent<AdvancedWater_WaterBase>().sharedMaterial.GetVector("_WorldLightDir");
		// A sun turned 90° about y faces +x, which the material's _WorldLightDir shows after a
		// frame; Unity's == on Vector3 allows a small tolerance.
		Assert.True(new Vector3(light.x, light.y, light.z) == new Vector3(1, 0, 0));
	}

	[Fact]
	public void DisplacementWokenDisabledTurnsTheKeywordOff()
	{
		Play.Load(2);
		Host.Frames(1);
		// The component is disabled before the object is activated, so it wakes up disabled.
		GameObject pond = Scenes.Make("Pond", null, false);
		pond.AddComponent<AdvancedWater_Displace>().enabled = false;
		pond.SetActive(true);
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
		Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
	}

	[Fact]
	public void MinimapPlacesIconsByDistanceTurnsWithThePlayerAndDropsDestroyedOnes()
	{
		Play.Load(2);
		Host.Frames(2);
		MiniMapHandler map = Play.Find<MiniMapHandler>();
		GameObject landmark = GameObject.Find("Landmark");
		MiniMapIndicator indicator = landmark.GetComponent<MiniMapIndicator>();
		Image icon = indicator.Indicator;
		Assert.Equal(map.IndicatorsHandler.ActualRect, icon.transform.parent);
		Assert.Equal(new Vector3(0, 44.5f, 0), icon.rectTransform.localPosition);
		// Destroy takes effect at the frame's end; after a frame the icon is destroyed too
		// (Unity's == null) and the indicator has left the list.
		Object.Destroy(landmark);
		Host.Frames(1);
		Assert.True(icon == null);
		Assert.DoesNotContain(indicator, map.indicatorList);
		Camera.main.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frames(1);
		Assert.Equal(Camera.main.transform, map.playerTransform);
		// The map's z rotation follows the camera's 90° yaw, compared to 3 decimal places.
		Assert.Equal(90, map.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void MinimapHidesFarAndInactiveIndicatorsAndDropsOnesWithoutAHandler()
	{
		Play.Load(2);
		Host.Frames(2);
		MiniMapIndicator landmark = GameObject.Find("Landmark").GetComponent<MiniMapIndicator>();
		// Visible with the camera at z -1750 and hidden at -1751; isActive false hides it even
		// back at the origin.
		Camera.main.transform.position = new Vector3(0, 0, -1750);
		Host.Frames(1);
		Assert.True(landmark.IsIndicatorVisible());
		Camera.main.transform.position = new Vector3(0, 0, -1751);
		Host.Frames(1);
		Assert.False(landmark.IsIndicatorVisible());
		Camera.main.transform.position = Vector3.zero;
		landmark.isActive = false;
		Host.Frames(1);
		Assert.False(landmark.IsIndicatorVisible());
		// In scene 3 a newly made indicator is expected to remove its own object within a frame.
		Play.Load(3);
		Scenes.Make("Stray").AddComponent<MiniMapIndicator>();
		Host.Frames(1);
		Assert.Null(GameObject.Find("Stray"));
	}

	[Fact]
	public void SubSceneLoadsItsPrefabWithinLoadingDistanceAndDropsItAtThatDistance()
	{
		Play.Load(2);
		Host.Frames(1);
		SubScene area = Play.Find<SubScene>();
		Assert.Contains(area, SubSceneHandler.Singleton.subSceneList);
		Assert.Equal(area.transform, GameObject.Find("Village").transform.parent);
		// At z -200 the prefab is dropped; at -199 it is still missing after one frame and present
		// after two.
		Camera.main.transform.position = new Vector3(0, 0, -200);
		Host.Frames(1);
		Assert.Null(GameObject.Find("Village"));
		Camera.main.transform.position = new Vector3(0, 0, -199);
		Host.Frames(1);
		Assert.Null(GameObject.Find("Village"));
		Host.Frames(1);
		Assert.NotNull(GameObject.Find("Village"));
	}

	[Fact]
	public void MenuPlayButtonLoadsTheSandbox()
	{
		Play.Load(3);
		Host.Frames(1);
		Button("PlayTheGameButton");
		Assert.Empty(Object.FindObjectsOfType<SimpleMenuHandler>());
		Assert.True(MainCharacter.Singleton != null);
	}

	[Fact]
	public void WeaponShopBrowsesSellsAndKeepsTheCash()
	{
		// SHOP_MODE is static and is cleared before loading; the config singleton is dropped and
		// reloaded so the cash can be set to 600.
		GenericSceneConfiguration.SHOP_MODE = false;
		Play.Load(2);
		ConfigSaver.Singleton = null;
		ConfigSaver.LoadIfNotExists();
		ConfigSaver.Singleton.parameters.actualTotalCash = 600;
		Button("GoToShopMenu");
		Assert.True(GenericSceneConfiguration.SHOP_MODE);
		Assert.Equal(Vector3.zero, GameObject.Find("ShopMenuBase").transform.localPosition);
		Assert.StartsWith("NAME: PISTOL\n\nDAMAGE: 20\nMAX BULLETS: 30\n", Text("ActualWeaponDescription"));
		Play.Tap(KeyCode.D);
		Assert.StartsWith("NAME: RIFLE", Text("ActualWeaponDescription"));
		Assert.Equal("PRICE: 500", Text("ActualWeaponPrice"));
		Assert.Equal("ACTUAL CASH: 600$", Text("ActualAvailableMoney"));
		Button("ShopMenuBuyButton");
		Host.Frames(1);
		// After buying the rifle for 500 the price line notes the bullets held and the buy button
		// is gone; going back to the pistol brings the button back.
		Assert.Equal("(YOU ALREADY HAVE 30 BULLETS FOR THIS WEAPON)\nPRICE: 500", Text("ActualWeaponPrice"));
		Assert.Null(GameObject.Find("ShopMenuBuyButton"));
		Button("ShopMenuToLeft");
		Host.Frames(1);
		Assert.StartsWith("NAME: PISTOL", Text("ActualWeaponDescription"));
		Assert.NotNull(GameObject.Find("ShopMenuBuyButton"));
		Button("ShopMenuBackToMenu");
		Assert.False(GenericSceneConfiguration.SHOP_MODE);
		Assert.NotEmpty(Object.FindObjectsOfType<SimpleMenuHandler>());
		// Dropping the singleton forces a reload, and the 100$ shown is 600 − 500, so the purchase
		// was kept.
		ConfigSaver.Singleton = null;
		Button("PlayTheGameButton");
		Button("GoToShopMenu");
		Assert.Equal("ACTUAL CASH: 100$", Text("ActualAvailableMoney"));
		Button("ShopMenuContinueToGame");
		Assert.False(GenericSceneConfiguration.SHOP_MODE);
		// Continuing to the game leaves shop mode and parks the shop menu at TOO_FAR_POSITION.
		Assert.Equal(BasicDefines.TOO_FAR_POSITION, GameObject.Find("ShopMenuBase").transform.localPosition);
	}
}
