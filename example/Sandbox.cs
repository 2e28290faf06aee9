// The sandbox: build index 2, the game scene the sandbox menu (build index 3) loads, laid out with
// what the sandbox scripts read, and the example's commands for it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RALNEVAN.AdvanceWater;
using RALNEVAN.Basics;
using RALNEVAN.FTS;
using RALNEVAN.OneClickMissionCreator;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;
using RALNEVAN.RFPSMP2;
using RALNEVAN.SandboxMegaSystem;
using RALNEVAN.SMS;
using RALNEVAN.SpecialInput;

public static class Sandbox
{
	static GameObject Make(string name, Transform parent = null, bool active = true) { return Scenes.Make(name, parent, active); }

	/// <summary>
	/// The weapon's name is upper-cased, so Pistol becomes PISTOL; damage and price are stored as
	/// given.
	/// </summary>
	static GenericWeapon Weapon(string name, Transform parent, float damage, int price)
	{
		GenericWeapon weapon = Make(name, parent).AddComponent<GenericWeapon>();
		weapon.weaponName = name.ToUpper();
		weapon.Damage = damage;
		weapon.price = price;
		return weapon;
	}

	/// <summary>
	/// The RightHand child matches the bone name that Game adds to boneNamesToAddKillers. The
	/// renderer is what Status checks when it prints a person as hidden.
	/// </summary>
	static PedestrianIndividual Pedestrian(string name, Transform path, Vector3 position)
	{
		PedestrianIndividual individual = Make(name, path).AddComponent<PedestrianIndividual>();
		individual.transform.position = position;
		individual.gameObject.AddComponent<BoxCollider>();
		individual.gameObject.AddComponent<MeshRenderer>();
		Make("RightHand", individual.transform);
		return individual;
	}

	/// <summary>
	/// 3 is the build index Scenes.Register pairs with Menu.
	/// </summary>
	static void Connector() { Make("SceneConnector").AddComponent<SceneConnector>().menuSceneIndex = 3; }

	public static void Menu()
	{
		Make("Main Camera").AddComponent<Camera>();
		Make("Menu").AddComponent<SimpleMenuHandler>();
		Connector();
	}

	/// <summary>
	/// Builds index 2. Pistol is added before Rifle, so weaponList[0], which the shoot command
	/// uses, is the pistol with damage 20.
	/// </summary>
	public static void Game()
	{
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<WeAreTheMainCamera>();
		camera.AddComponent<MiniMapInformer>();
		MainCharacter player = Make("MainCharacter").AddComponent<MainCharacter>();
		player.gameObject.AddComponent<BoxCollider>();
		player.weaponList.Add(Weapon("Pistol", player.transform, 20, 100).gameObject);
		player.weaponList.Add(Weapon("Rifle", player.transform, 50, 500).gameObject);
		Connector();
		Make("MissionHandler").AddComponent<MissionHandler>();
		Make("VehicleHandler").AddComponent<VehicleHandler>();
		Make("BasicMessage", Make("HUD").AddComponent<MainHUD>().transform).AddComponent<Text>();

		Transform shop = Make("ShopCanvas").AddComponent<ShopMenuHandler>().transform;
		Transform menuBase = Make("ShopMenuBase", shop).transform;
		// The shop menu starts parked at TOO_FAR_POSITION; Status reads the first line of
		// ActualWeaponDescription and whether ShopMenuBuyButton still exists.
		menuBase.localPosition = RALNEVAN.Basics.BasicDefines.TOO_FAR_POSITION;
		foreach (string text in new[] { "ActualWeaponDescription", "ActualWeaponPrice", "ActualAvailableMoney" })
			Make(text, menuBase).AddComponent<Text>();
		Make("ShopMenuBuyButton", menuBase);

		GameObject map = Make("MiniMap");
		map.AddComponent<RectTransform>();
		map.AddComponent<MiniMapHandler>();
		// MinimapBase gets a 200 by 200 rect, and Indicators gets the RectTransform that
		// IndicatorsHandler.ActualRect looks up.
		Make("MinimapBase", map.transform).AddComponent<MinimapBase>().gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
		Make("Indicators", map.transform).AddComponent<IndicatorsHandler>().gameObject.AddComponent<RectTransform>();
		MiniMapIndicator landmark = Make("Landmark").AddComponent<MiniMapIndicator>();
		landmark.transform.position = new Vector3(0, 0, 1750);
		landmark.indicatorTexture = new Sprite { name = "LandmarkIcon" };

		IndividualHandlerExtended people = Make("Pedestrians").AddComponent<IndividualHandlerExtended>();
		people.MainCharacterIsAScaryZoneWhenShoots = true;
		people.boneNamesToAddKillers.Add("RightHand");
		IndividualPath path = Make("Path1", people.transform).AddComponent<IndividualPath>();
		Pedestrian("Pedestrian1", path.transform, new Vector3(5, 0, 5));
		Pedestrian("Pedestrian2", path.transform, new Vector3(-5, 0, 5));
		// Police1 is the only pedestrian with a minimap indicator, and it uses the PoliceIcon
		// sprite.
		Pedestrian("Police1", path.transform, new Vector3(0, 0, 20)).gameObject.AddComponent<MiniMapIndicator>().indicatorTexture = new Sprite { name = "PoliceIcon" };
		Pedestrian("Police2", path.transform, new Vector3(0, 0, 30));
		Make("RendererSwitch").AddComponent<IndividualRendererHandler>().individualPathList.Add(path);

		PoliceHandler police = Make("PoliceHandler").AddComponent<PoliceHandler>();
		// Two star sprites are added, NoStars first and then OneStar; Status prints whichever
		// sprite PoliceStarsBG currently shows.
		police.starsSpriteList.AddRange(new[] { new Sprite { name = "NoStars" }, new Sprite { name = "OneStar" } });
		Make("PoliceStarsBG", Make("PoliceStarsContainer").transform).AddComponent<Image>();

		// Money is first passed through Host.Prefab and only then given its pickup component and
		// trigger collider; the handler refers to that component.
		GameObject money = Host.Prefab(Make("Money"));
		money.AddComponent<CatchableItem>().itemType = CatchableItem.cCatchableItem.money;
		money.AddComponent<BoxCollider>().isTrigger = true;
		CatchableItemsHandler items = Make("CatchableItems").AddComponent<CatchableItemsHandler>();
		items.CatchableItemMoney = money.GetComponent<CatchableItem>();
		items.probabilityToThrowSomething = 100;

		TrafficVehicleHandlerExtended traffic = Make("Traffic").AddComponent<TrafficVehicleHandlerExtended>();
		traffic.probabilityToGetRunnerCars = 25;
		// TrafficCar must stay Traffic's first child because Status reads GetChild(0). It holds an
		// Impostor body that starts active and a Real body that starts inactive, each with a
		// CarBody collider, and only the real collider is sized 2 by 1.5 by 4.
		GameObject car = Make("TrafficCar", traffic.transform);
		car.transform.position = new Vector3(10, 0, 0);
		car.AddComponent<CarTrafficVehicle>();
		car.AddComponent<Rigidbody>();
		Make("CarBody", Make("Impostor", car.transform).transform).AddComponent<BoxCollider>();
		Make("CarBody", Make("Real", car.transform, false).transform).AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		Make("VehicleKiller").AddComponent<TrafficVehicleKiller>().gameObject.AddComponent<BoxCollider>().isTrigger = true;

		Make("Props").AddComponent<RestorablePhysicObjectsHandler>();
		// No Rigidbody is added here, so Status prints the barrel's constraints only after some
		// other code adds one.
		GameObject barrel = Make("Barrel");
		barrel.transform.position = new Vector3(3, 0, 3);
		barrel.AddComponent<RestorablePhysicObject>();
		barrel.AddComponent<BoxCollider>();

		GameObject water = Make("Water");
		water.AddComponent<AdvancedWater_WaterBase>().sharedMaterial = new Material { name = "Water" };
		water.AddComponent<AdvancedWater_GerstnerDisplace>();
		Transform sun = Make("Sun").transform;
		// Pitching the sun 90 degrees about x points it straight down. The specular part receives
		// this transform, and Light reads _WorldLightDir back from the water's shared material.
		sun.rotation = Quaternion.Euler(90, 0, 0);
		water.AddComponent<AdvancedWater_SpecularLighting>().specularLight = sun;

		Make("SubScenes").AddComponent<SubSceneHandler>();
		SubScene village = Make("VillageArea").AddComponent<SubScene>();
		village.transform.position = new Vector3(0, 0, 300);
		// The village area sits 300 along z with a Village prefab; Status reports whether an
		// active object named Village exists.
		village.subScenePrefab = Host.Prefab(Make("Village"));
	}

	static GameObject Find(string name) { return GameObject.Find(name); }

	// Sandbox commands: button NAME (not while its on-screen button is hidden), shoot [NAME], hit NAME, collide A B, enter NAME, leave NAME,
	// move/turn NAME X Y Z (position / Euler angles; NAME may hold spaces), enable NAME TYPE on|off, destroy NAME,
	// message NAME METHOD [TEXT] (GameObject.SendMessage, as Unity calls private methods by name), parts PATH (an object's components).
	public static bool Run(string[] w)
	{
		switch (w[0])
		{
			case "button":
				// Locate also finds inactive objects, so an on-screen button that exists but is
				// hidden blocks the press, while a name with no such object is pressed anyway.
				Transform onScreen = Locate(w[1]);
				if (onScreen && !onScreen.gameObject.activeInHierarchy) { System.Console.WriteLine(w[1] + " is hidden"); return true; }
				// The button is held down for one frame and released on the next, as with the key
				// command.
				RALNEVANCrossPlatformInputManager.PressButton(w[1]);
				Host.Frames(1);
				RALNEVANCrossPlatformInputManager.ReleaseButton(w[1]);
				Host.Frames(1);
				return true;
			case "shoot":
				// Shoot always fires. When a name is given, the target also receives a direct hit
				// from weaponList[0], passing the player's and the target's positions and that
				// weapon's damage.
				MainCharacter.Singleton.Shoot();
				if (w.Length > 1)
				{
					GenericWeapon weapon = MainCharacter.Singleton.weaponList[0].GetComponent<GenericWeapon>();
					Find(w[1]).GetComponent<GenericEnemy>().GetShooted(weapon, MainCharacter.Singleton.transform.position, Find(w[1]).transform.position, 1, weapon.damage);
				}
				return true;
			case "hit":
				ManageableVehicleExtendedSpecialChild body = Find(w[1]).GetComponent<ManageableVehicleExtendedSpecialChild>();
				// The hit always uses origin zero, direction forward, damage 10, speed 1 and zone
				// example; the child passes it on only when its vehicle is set and otherwise drops
				// it silently.
				if (body) body.ReceiveHit(Vector3.zero, Vector3.forward, 10, 1, "example");
				else System.Console.WriteLine(w[1] + " hands no hit on");
				return true;
			case "parts": System.Console.WriteLine(Parts(w[1])); return true;
			case "collide": Host.Collide(Find(w[1]).GetComponent<Collider>(), Find(w[2]).GetComponent<Collider>()); return true;
			case "enter": case "leave": Find(w[1]).GetComponent<ManageableVehicle>().SetInsideVehicle(w[0] == "enter", "example"); return true;
			case "move": case "turn":
				// The last three words form the vector, and everything between the command and
				// them is the name, joined with single spaces: move Spot Light 0 5 0 moves Spot
				// Light to (0, 5, 0).
				Vector3 v = new Vector3(float.Parse(w[^3]), float.Parse(w[^2]), float.Parse(w[^1]));
				Transform moved = Find(string.Join(" ", w[1..^3])).transform;
				if (w[0] == "move") moved.position = v; else moved.rotation = Quaternion.Euler(v.x, v.y, v.z);
				return true;
			// Picks the first Behaviour on the object or its active children whose type name
			// matches exactly. Any state word other than on disables it, and no match throws.
			case "enable": Find(w[1]).GetComponentsInChildren<Behaviour>().First(b => b.GetType().Name == w[2]).enabled = w[3] == "on"; return true;
			case "destroy": Object.Destroy(Find(w[1])); return true;
			// Only one word of text is passed because the line was split on spaces; when there is
			// no word, the message goes out with a null argument.
			case "message": Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); return true;
		}
		// False tells Program that the command is unknown here as well.
		return false;
	}

	// The object at a path such as TrafficCar/Real/CarBody, inactive ones included.
	static Transform Locate(string path)
	{
		Transform t = null;
		foreach (string name in path.Split('/'))
			t = t ? RALNEVAN.Basics.BasicFunctions.GetTransformInChildsByName(t, name) : Object.FindObjectsOfType<Transform>().Where(r => !r.parent).Select(r => r.name == name ? r : RALNEVAN.Basics.BasicFunctions.GetTransformInChildsByName(r, name)).FirstOrDefault(r => r);
		return t;
	}

	// The components of that object.
	static string Parts(string path)
	{
		// Throws when the path matches nothing. Only components on that exact object are listed,
		// inactive ones included and Transform left out, so the filter removes the children's
		// components.
		Transform t = Locate(path);
		return path + (t.gameObject.activeInHierarchy ? "" : " (inactive)") + ": " + string.Join(", ", t.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == t.gameObject && !(c is Transform)).Select(Part));
	}

	static string Part(Component c)
	{
		// A component can match several of the checks below, and their details are appended in the
		// order written.
		string name = c.GetType().Name;
		if (c is Collider k) name += (k.isTrigger ? " trigger" : "") + (c is BoxCollider b ? " " + b.size : c is SphereCollider s ? " radius " + s.radius : "");
		if (c is ManageableVehicle m) name += " traffic " + m.isATrafficVehicle + " runner " + m.probabilityToBeARunner;
		if (c is EnemyKillerElement e) name += " allow " + e.globalAllow;
		if (c is DecalAndParticleType d) name += " " + d.decalType + "/" + d.particleType;
		if (c is ManageableVehicleExtendedSpecialChild h) name += " of " + (h.actualManageableVehicleExtended ? h.actualManageableVehicleExtended.name : "none");
		return name;
	}

	/// <summary>
	/// Drops the w component of the material's _WorldLightDir vector.
	/// </summary>
	static Vector3 Light() { Vector4 v = Find("Water").GetComponent<AdvancedWater_WaterBase>().sharedMaterial.GetVector("_WorldLightDir"); return new Vector3(v.x, v.y, v.z); }

	public static string Status()
	{
		// The menu scene is recognised by its SimpleMenuHandler. Without a MainCharacter the
		// status is empty, so Program prints a blank line.
		if (Object.FindObjectsOfType<SimpleMenuHandler>().Length > 0) return "sandbox menu";
		if (!MainCharacter.Singleton) return "";
		// ConfigSaver has to be loaded before its Singleton parameters can supply the cash.
		ConfigSaver.LoadIfNotExists();
		// Destroyed people are skipped. Each person shows at most one state, with dead checked
		// before fleeing and fleeing before attacking, and then hidden when its renderer is off.
		string people = string.Join(",", IndividualHandler.GenericIndividualList.Where(i => i).Select(i => i.name + (i.GetIsDead() ? " dead" : i.GetFleeing() ? " fleeing" : i.GetAttacking() ? " attacking" : "") + (i.GetComponent<Renderer>().enabled ? "" : " hidden")));
		Transform car = Find("Traffic").transform.GetChild(0), barrel = Find("Barrel").transform;
		// Only the first indicator returned is reported, as its image's local position; the icon
		// reads hidden when that image is missing or inactive.
		Image icon = Object.FindObjectsOfType<MiniMapIndicator>().Select(i => i.Indicator).FirstOrDefault();
		return "sandbox: cash " + ConfigSaver.Singleton.parameters.actualTotalCash + " shop " + GenericSceneConfiguration.SHOP_MODE
			+ " weapon " + Find("ActualWeaponDescription").GetComponent<Text>().text.Split('\n')[0] + " buy " + (Find("ShopMenuBuyButton") != null)
			+ " message '" + MainHUD.Singleton.GetBasicMessage() + "' life " + MainCharacter.Singleton.life + " people " + people
			+ " stars " + Find("PoliceStarsBG").GetComponent<Image>().sprite + " pickups " + Object.FindObjectsOfType<CatchableItem>().Length
			+ " traffic " + (car.GetComponent<GenericTrafficVehicle>().GetIsReal() ? "real" : "impostor") + (car.gameObject.activeSelf ? "" : " off") + " at " + car.position
			+ " driver " + (VehicleHandler.Singleton.actualVehicle ? "in" : "out") + " player at " + MainCharacter.Singleton.transform.position
			+ " barrel " + barrel.GetComponent<Rigidbody>()?.constraints + " at " + barrel.position + " village " + (Find("Village") != null)
			+ " displacement " + Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") + " icon " + (icon && icon.gameObject.activeSelf ? icon.rectTransform.localPosition.ToString() : "hidden")
			+ " icons " + string.Join(",", Find("MiniMap").GetComponent<MiniMapHandler>().indicatorList.Select(i => i.name)) + " map " + Find("MiniMap").transform.eulerAngles.z + " light " + Light();
	}
}
