// The game's scenes laid out in code, with only the objects and inspector values its scripts read.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Maps build indices to builders: 0 is the showroom, 1 the drive scene, 2 the sandbox game and
	/// 3 the sandbox menu.
	/// </summary>
	public static void Register()
	{
		Host.Register(0, Showroom);
		Host.Register(1, Drive);
		Host.Register(2, Sandbox.Game);
		Host.Register(3, Sandbox.Menu);
	}

	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Passing false to SetParent keeps the new object's identity local transform under its
		// parent. Activeness is set after parenting, and a child of an inactive parent stays
		// inactive in the hierarchy either way.
		if (parent) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	static Material[] Materials(int count)
	{
		// Names run from Material0 to Material{count-1}; callers ask for eight, so the fixed slots
		// 3, 4 and 6 used by Program exist.
		return Enumerable.Range(0, count).Select(i => new Material { name = "Material" + i }).ToArray();
	}

	static RCC_CarControllerV3 Vehicle(string name, bool active)
	{
		RCC_CarControllerV3 car = Make(name, null, active).AddComponent<RCC_CarControllerV3>();
		// Wheels are created in the order FL, FR, RL, RR, which Program relies on when it reads
		// wheels 0 and 2; each starts with suspension 0.2.
		RCC_WheelCollider[] wheels = new[] { "FL", "FR", "RL", "RR" }.Select(n => Make(n, car.transform).AddComponent<RCC_WheelCollider>()).ToArray();
		foreach (RCC_WheelCollider wheel in wheels) wheel.gameObject.AddComponent<WheelCollider>().suspensionDistance = 0.2f;
		car.FrontLeftWheelCollider = wheels[0]; car.FrontRightWheelCollider = wheels[1];
		car.RearLeftWheelCollider = wheels[2]; car.RearRightWheelCollider = wheels[3];
		CloseDoorC door = Make("Door", car.transform).AddComponent<CloseDoorC>();
		// The door swings 70 degrees about y and carries a trigger collider.
		door.DoorOpenAngle_x = 0; door.DoorOpenAngle_y = 70; door.DoorOpenAngle_z = 0;
		door.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return car;
	}

	static GameObject Palette(string name, out Text text)
	{
		GameObject palette = Make(name);
		// Palettes start fully transparent. Their text is a separate root object rather than a
		// child, and it is outlined in white.
		palette.AddComponent<CanvasGroup>().alpha = 0;
		text = Make(name + "Text").AddComponent<Text>();
		text.gameObject.AddComponent<Outline>().effectColor = Color.white;
		return palette;
	}

	public static void Showroom()
	{
		Make("Main Camera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 2, -8);
		Manager manager = Make("Manager").AddComponent<Manager>();
		// Only Lambo, the first entry, starts active, so it is the vehicle Program reports.
		manager.objects = new[] { "Lambo", "Truck", "Police_VAN", "atv", "Muscle" }.Select((n, i) => Vehicle(n, i == 0).gameObject).ToArray();
		manager.car_materials = Materials(8);
		manager.car_rims_materials = Materials(8);
		manager.lightSpot = Make("Spot Light").AddComponent<Light>();
		manager.lightSpot.spotAngle = 75;
		manager.colorChassis = Palette("BodyPalette", out manager.colorChassisText);
		manager.colorWheels = Palette("RimPalette", out manager.colorWheelsText);
		manager.hideUIGameObject = Make("HideUI");
		manager.doorsControlImage = Make("DoorsImage");
		// Of the three door images, only DoorsImage0 starts active.
		for (int i = 0; i < 3; i++) Make("DoorsImage" + i, manager.doorsControlImage.transform, i == 0);
		manager.upWeeelsImage = Make("WheelsImage");
		manager.colorsPane = Make("ColorsPane");
		manager.levels = Make("Levels");
		manager.levels.AddComponent<CanvasGroup>().alpha = 0;
		Gdpr gdpr = Make("Gdpr").AddComponent<Gdpr>();
		gdpr.personalizedToggle = Make("PersonalizedToggle", gdpr.transform).AddComponent<Toggle>();
		gdpr.privacyButton = Make("PrivacyButton");
		// The GDPR panel starts hidden.
		gdpr.panelForGdpr = Make("GdprPanel", null, false);
	}

	public static void Drive()
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject demo = Make("RCC_Demo");
		RCC_Demo rcc = demo.AddComponent<RCC_Demo>();
		// All five vehicles start inactive, and ActivateCar receives the same objects.
		rcc.selectableVehicles = new[] { "LamboMotorLive", "Truck", "Police_VAN", "atv", "E36MazDrift_01" }.Select(n => Vehicle(n, false)).ToArray();
		ColorCar colors = demo.AddComponent<ColorCar>();
		colors.car_materials = Materials(8);
		colors.car_rims_materials = Materials(8);
		colors.openCarDoorUI = Make("DoorButton");
		demo.AddComponent<ActivateCar>().cars = rcc.selectableVehicles.Select(v => v.gameObject).ToArray();
		Make("Back").AddComponent<Back>();
		Make("Player").AddComponent<BoxCollider>();
		// Three wheel prefabs are placed on the shared RCC_ChangableWheels instance.
		RCC_ChangableWheels.Instance.wheels = Enumerable.Range(0, 3).Select(i => new RCC_ChangableWheels.ChangableWheels { wheel = Host.Prefab(Make("Wheel" + i)) }).ToArray();
		ChangeTexture skin = Make("Skin").AddComponent<ChangeTexture>();
		skin.boyMaterial = new Material { name = "Boy" };
		skin.textures = Enumerable.Range(0, 3).Select(i => new Texture { name = "Texture" + i }).ToArray();
		Slider slider = Make("Slider").AddComponent<Slider>();
		slider.maxValue = 10;
		Make("SliderButtons").AddComponent<ChangeSlider>().slider = slider;
		BlinkingTextOutline blink = Make("BlinkingText").AddComponent<BlinkingTextOutline>();
		blink.outlineText = blink.gameObject.AddComponent<Outline>();
		// color1 and the starting outline are both white, and color2 is red.
		blink.color1 = blink.outlineText.effectColor = Color.white;
		blink.color2 = Color.red;
		blink.blinkingInterval = 1;
		GoToLink link = Make("LinkButton").AddComponent<GoToLink>();
		link.linkToGo = "https://example.com/promoted-game";
		link.promotedGame = Make("PromotedGame");
	}
}
