// The start: plays the Unity player. Loads scene 0, then reads commands from standard input and
// prints one status line after each (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	static void Main(string[] args)
	{
		// An optional first argument is handed to Host.KeepPrefs before anything else runs; with
		// no arguments that step is skipped.
		if (args.Length > 0) Host.KeepPrefs(args[0]);
		// Builders must be registered before the first LoadScene, which asks for build index 0,
		// the one Scenes.Register pairs with Scenes.Showroom.
		Scenes.Register();
		// Any http_proxy variable, even an empty one, makes the network start reachable; the net
		// command can flip it later.
		Application.internetReachability = Environment.GetEnvironmentVariable("http_proxy") != null ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		Host.LoadScene(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Runs of spaces collapse, so "  key   a " gives the words key and a, and a blank line
			// never reaches Run.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A status line follows only a command that did not throw; otherwise the error line
			// replaces it. It shows the inner exception's message because reflection's Invoke
			// wraps whatever the called method throws, and a missing word shows up as an index
			// error.
			try { Run(words); Console.WriteLine(Status()); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "frames": Host.Frames(int.Parse(w[1])); break;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(w[1], true);
				// The key is held for exactly one frame and then released for one, so scripts that
				// poll each frame see both a press and a release.
				Host.Press(key); Host.Frames(1); Host.Release(key); Host.Frames(1);
				break;
			// Words after the method name must be integers; they are boxed as objects for Invoke,
			// and a non-integer word throws before anything is called.
			case "click": Click(w[1], w.Skip(2).Select(v => (object)int.Parse(v)).ToArray()); break;
			case "touch": case "untouch": Host.Touch(Collider(w[1]), Collider(w[2]), w[0] == "untouch"); break;
			case "tune": Tune(w[1], w.Skip(2).ToArray()); break;
			// Setting isOn through the property runs the Toggle's onValueChanged listeners
			// whenever the value changes, as a tap would.
			case "toggle": Toggle toggle = GameObject.Find(w[1]).GetComponent<Toggle>(); toggle.isOn = !toggle.isOn; break;
			case "net": Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
			case "scene": Host.LoadScene(int.Parse(w[1])); break;
			// Names this switch lacks go to Sandbox.Run, which returns false when it has none
			// either; the status line is still printed afterwards.
			default: if (!Sandbox.Run(w)) Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	// What a UI button's OnClick does: call that public method on the first active component that has it.
	static void Click(string method, object[] args)
	{
		// Only enabled components on active objects are searched, in whatever order
		// FindObjectsOfType returns them. GetMethod sees public methods only, so a private handler
		// counts as missing, and a wrong argument count throws from Invoke.
		MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(m => m.enabled && m.GetType().GetMethod(method) != null);
		if (target == null) Console.WriteLine("no active component has " + method);
		else target.GetType().GetMethod(method).Invoke(target, args);
	}

	static Collider Collider(string name) { return GameObject.Find(name).GetComponent<Collider>(); }

	// Calls a CustomizerState method on the drive scene's selected car.
	static void Tune(string method, string[] args)
	{
		MethodInfo m = typeof(CustomizerState).GetMethod(method);
		ParameterInfo[] p = m.GetParameters();
		// The first parameter always receives the selected car, and each later one converts the
		// matching word with the invariant culture, so a float parameter given 0.5 gets 0.5f in
		// any locale. Too few words throw. m is invoked without an instance, so only static
		// CustomizerState methods work.
		object[] values = p.Select((q, i) => i == 0 ? (object)SelectedCar() : Convert.ChangeType(args[i - 1], q.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		m.Invoke(null, values);
	}

	/// <summary>
	/// Uses the first RCC_Demo found and indexes its vehicles with the static selectedCarIndex;
	/// with no RCC_Demo in the scene this throws.
	/// </summary>
	static RCC_CarControllerV3 SelectedCar() { return Object.FindObjectsOfType<RCC_Demo>()[0].selectableVehicles[RCC_Demo.selectedCarIndex]; }

	static string Hex(Material m) { return m ? m.color.ToString() : "-"; }

	static string Status()
	{
		TextWriter output = Console.Out;
		// Console output is discarded while scene state is read, so writes from game code reached
		// through these getters cannot split the status line; the finally block restores it even
		// when reading throws.
		Console.SetOut(TextWriter.Null);
		try
		{
			Manager manager = Object.FindObjectsOfType<Manager>().FirstOrDefault();
			// A Manager marks the showroom and a ColorCar marks the drive scene; anything else,
			// including both sandbox scenes, falls through to Sandbox.Status.
			if (manager) return Showroom(manager);
			ColorCar colors = Object.FindObjectsOfType<ColorCar>().FirstOrDefault();
			return colors ? Drive(colors) : Sandbox.Status();
		}
		finally { Console.SetOut(output); }
	}

	static string Showroom(Manager m)
	{
		GameObject car = m.objects.First(o => o.activeSelf);
		string name = car.name;
		Material body = name.Contains("Truck") ? m.car_materials[4] : m.GetMaterialForCar(name);
		// Trucks take fixed slot 4 for both body and rim, and atv takes rim slot 6, bypassing the
		// per-name lookups; Scenes supplies eight materials, so both slots exist.
		Material rim = name.Contains("Truck") ? m.car_rims_materials[4] : name.Contains("atv") ? m.car_rims_materials[6] : m.GetMaterialForCarRim(name);
		// Children come in the order Scenes.Vehicle creates them (FL, FR, RL, RR), so index 0 is
		// front left and index 2 is rear left.
		WheelCollider[] wheels = car.GetComponentsInChildren<WheelCollider>();
		Gdpr gdpr = Object.FindObjectsOfType<Gdpr>().FirstOrDefault();
		// Placeholders are numbered by argument position, not by where they appear in the text: ui
		// is {16}, the door angle {17} and the outlines {18}/{19}, so a new field takes the next
		// unused number. The stored gdpr value prints as 100 when the preference was never set.
		return string.Format(CultureInfo.InvariantCulture,
			"showroom: vehicle {0} body {1} rim {2} light {3}/{4:0.0} camera {5} ui {16} doors {6} {17:0} suspension {7:0.0}/{8:0.0} palettes {9:0.00}/{10:0.00} outlines {18}/{19} levels {11:0.00} gdpr panel {12} privacy {13} toggle {14} stored {15}",
			name, Hex(body), Hex(rim), m.lightSpot.spotAngle, m.lightSpot.intensity, Camera.main.transform.localPosition,
			CloseDoorC.open ? "open" : "closed", wheels[0].suspensionDistance, wheels[2].suspensionDistance,
			m.colorChassis.GetComponent<CanvasGroup>().alpha, m.colorWheels.GetComponent<CanvasGroup>().alpha, m.levels.GetComponent<CanvasGroup>().alpha,
			gdpr.panelForGdpr.activeSelf, gdpr.privacyButton.activeSelf, gdpr.personalizedToggle.isOn, PlayerPrefs.GetInt("gdpr", 100),
			string.Join(",", new[] { m.hideUIGameObject, m.colorsPane, m.upWeeelsImage }.Concat(m.doorsControlImage.GetComponentsInChildren<Transform>().Select(t => t.gameObject)).Where(g => g.activeInHierarchy).Select(g => g.name)),
			car.GetComponentInChildren<CloseDoorC>().transform.localEulerAngles.y, m.colorChassisText.GetComponent<Outline>().effectColor, m.colorWheelsText.GetComponent<Outline>().effectColor);
	}

	static string Drive(ColorCar c)
	{
		RCC_CarControllerV3 car = SelectedCar();
		string name = car.name;
		Material body = name.Contains("Truck") ? c.car_materials[4] : c.GetMaterialForCar(name);
		Material rim = name.Contains("Truck") ? c.car_rims_materials[3] : c.GetMaterialForCarRim(name);
		GameObject wheel = car.FrontLeftWheelCollider.wheelModel, door = GameObject.Find("Door");
		CustomizerState.CustomSettings tuning = CustomizerState.findCustomSetting(car);
		// Same numbering rule as the showroom line: the active cars are {16}, the door angle {17}
		// and the tuning summary {18}. Rim slot 3 for trucks differs from the showroom's slot 4,
		// and the summary reads none when findCustomSetting returns null.
		return string.Format(CultureInfo.InvariantCulture,
			"drive: car {0} {1} body {2} rim {3} door button {4} active {16} doors {5} {17:0} camber {6}/{7} suspension {8:0.0}/{9:0.0} wheel {10} tuning {18} texture {11} slider {12} outline {13} promoted {14} level {15}",
			RCC_Demo.selectedCarIndex, name, Hex(body), Hex(rim), c.openCarDoorUI.activeSelf, CloseDoorC.open ? "open" : "closed",
			car.FrontLeftWheelCollider.camber, car.RearLeftWheelCollider.camber,
			car.FrontLeftWheelCollider.GetComponent<WheelCollider>().suspensionDistance, car.RearLeftWheelCollider.GetComponent<WheelCollider>().suspensionDistance,
			wheel ? wheel.name : "-", GameObject.Find("Skin").GetComponent<ChangeTexture>().boyMaterial.mainTexture, GameObject.Find("Slider").GetComponent<Slider>().value,
			GameObject.Find("BlinkingText").GetComponent<Outline>().effectColor, GameObject.Find("PromotedGame") != null, LoadLevel.levelIndex,
			string.Join(",", c.GetComponent<ActivateCar>().cars.Where(g => g.activeSelf).Select(g => g.name)), door ? door.transform.localEulerAngles.y : 0,
			tuning == null ? "none" : string.Format(CultureInfo.InvariantCulture, "{0} {1}/{2} {3}/{4} wheel {5}", tuning.name, tuning.frontCamberAngle, tuning.rearCamberAngle, tuning.frontSusspensionDistance, tuning.rearSusspensionDistance, tuning.changedWheelIndex));
	}
}
