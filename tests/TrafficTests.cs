/*
 * Tests for traffic cars, run as xUnit facts. Each test loads scene 2 through Play, advances
 * frames with Host, then asserts on the objects the scene's setup produced. The areas covered are
 * traffic-vehicle setup, impostor and real forms, the traffic vehicle killer trigger, and props
 * freed by vehicle hits. State outside a single scene load is reached through
 * MainCharacter.Singleton, VehicleHandler.Singleton, Camera.main and the static
 * RestorablePhysicObjectsHandler.toBeRestoredPhysicObjectsList.
 */
using RALNEVAN.FTS;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;
using RALNEVAN.RFPSMP2;
using RALNEVAN.SandboxMegaSystem;
using RALNEVAN.SMS;
using UnityEngine;
using Xunit;
using BasicDefines = RALNEVAN.Basics.BasicDefines;
using BasicFunctions = RALNEVAN.Basics.BasicFunctions;

public class TrafficTests
{
	/// <summary>
	/// Loads scene 2, runs the given number of frames and returns the CarTrafficVehicle found. With
	/// 0 frames the tests see the car before setup has run, so they can add components first or
	/// touch it while it is still unmanaged.
	/// </summary>
	static CarTrafficVehicle Sandbox(int frames)
	{
		Play.Load(2);
		Host.Frames(frames);
		return Play.Find<CarTrafficVehicle>();
	}

	/// <summary>
	/// Walks a slash-separated path one name at a time, searching under the previous match. For
	/// example, "Impostor/CarBody" finds Impostor under the car, then CarBody under Impostor.
	/// </summary>
	static Transform Part(Component car, string path)
	{
		Transform t = car.transform;
		foreach (string name in path.Split('/')) t = BasicFunctions.GetTransformInChildsByName(t, name);
		return t;
	}

	[Fact]
	public void TrafficSetUpMakesEachCarAManagedTrafficVehicle()
	{
		CarTrafficVehicle car = Sandbox(1);

		Assert.True(car.GetComponent<ManageableVehicleExtended>().isATrafficVehicle);
		// Setup writes 25 as the runner probability.
		Assert.Equal(25, car.GetComponent<ManageableVehicle>().probabilityToBeARunner);
		DecalAndParticleType look = car.GetComponent<DecalAndParticleType>();
		Assert.Equal(DecalAndParticleType.DecalType.noDecal, look.decalType);
		Assert.Equal(DecalAndParticleType.ParticleType.metal, look.particleType);
	}

	[Fact]
	public void TrafficSetUpKeepsThePartsACarAlreadyHas()
	{
		CarTrafficVehicle car = Sandbox(0);
		// These components are added before the first frame, so setup finds them already present.
		ManageableVehicleExtended vehicle = car.gameObject.AddComponent<ManageableVehicleExtended>();
		vehicle.probabilityToBeARunner = 80;
		car.gameObject.AddComponent<DecalAndParticleType>();
		Host.Frames(2);

		Assert.Single(car.GetComponentsInChildren<ManageableVehicleExtended>(true));
		Assert.False(vehicle.isATrafficVehicle);
		// The preset 80 is overwritten with 25, but isATrafficVehicle stays false. The existing
		// DecalAndParticleType keeps its own particle type instead of getting metal.
		Assert.Equal(25, vehicle.probabilityToBeARunner);
		Assert.Equal(DecalAndParticleType.ParticleType.normal, car.GetComponent<DecalAndParticleType>().particleType);
	}

	[Fact]
	public void VehicleSetUpFitsImpostorAndRealForms()
	{
		CarTrafficVehicle car = Sandbox(2);

		Assert.NotNull(Part(car, "Real").GetComponent<IgnorePedestriansColliderAdder>());
		// The impostor carries a trigger sphere of radius 5 used for nearby detection.
		SphereCollider near = Part(car, "Impostor").GetComponent<SphereCollider>();
		Assert.True(near.isTrigger);
		Assert.Equal(5, near.radius);
		Assert.NotNull(Part(car, "Impostor").GetComponent<VehicleDetector>());
		Assert.Same(car.GetComponent<ManageableVehicleExtended>(), Part(car, "Impostor/CarBody").GetComponent<ManageableVehicleExtendedSpecialChild>().actualManageableVehicleExtended);
		Transform body = Part(car, "Real/CarBody");
		Assert.NotNull(body.GetComponent<VehicleEnemyKiller>());
		// This assumes the solid box comes first and its trigger copy second. A 2×1×4 box expects
		// a 3×1.5×6 trigger.
		BoxCollider[] boxes = body.GetComponentsInChildren<BoxCollider>(true);
		Assert.True(boxes[1].isTrigger);
		Assert.Equal(1.5f * boxes[0].size, boxes[1].size);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HitOrLeavingMakesTheTrafficCarReal()
	{
		CarTrafficVehicle car = Sandbox(2);
		// A hit on the impostor body is enough to switch the whole car to its real form.
		Part(car, "Impostor/CarBody").GetComponent<ManageableVehicleExtendedSpecialChild>().ReceiveHit(Vector3.zero, Vector3.forward, 10, 1, "test");
		Assert.True(car.GetIsReal());
		Assert.False(Part(car, "Impostor").gameObject.activeSelf);
		Assert.True(Part(car, "Real").gameObject.activeSelf);

		// The scene is reloaded so the second case starts from a fresh impostor car.
		car = Sandbox(2);
		ManageableVehicle vehicle = car.GetComponent<ManageableVehicle>();
		// While someone is inside, the car stays an impostor; leaving the vehicle turns it real.
		vehicle.SetInsideVehicle(true, "test");
		Assert.False(car.GetIsReal());
		vehicle.SetInsideVehicle(false, "test");
		Assert.True(car.GetIsReal());
	}

	[Fact]
	public void VehicleKillerParksTheCarAndPutsItsDriverBeside()
	{
		CarTrafficVehicle car = Sandbox(2);
		car.GetComponent<ManageableVehicle>().SetInsideVehicle(true, "test");
		// The killer touches the impostor body while the player is inside.
		Host.Touch(Play.Find<TrafficVehicleKiller>().GetComponent<Collider>(), Part(car, "Impostor/CarBody").GetComponent<Collider>());

		Assert.False(car.gameObject.activeSelf);
		Assert.Equal(BasicDefines.TOO_FAR_POSITION, car.transform.position);
		Assert.Equal(new Vector3(7.5f, 0, 0), MainCharacter.Singleton.transform.position);
		Assert.Null(VehicleHandler.Singleton.actualVehicle);
	}

	[Fact]
	public void VehicleKillerLeavesAloneWhatIsNoManagedVehicleAndThoseOnFoot()
	{
		// No frames have run, so the car is not yet a managed vehicle and the killer must ignore
		// it.
		CarTrafficVehicle car = Sandbox(0);
		Collider killer = Play.Find<TrafficVehicleKiller>().GetComponent<Collider>();
		Host.Touch(killer, Part(car, "Impostor/CarBody").GetComponent<Collider>());
		Host.Touch(killer, MainCharacter.Singleton.GetComponent<Collider>());
		Assert.True(car.gameObject.activeSelf);
		Assert.True(MainCharacter.Singleton.gameObject.activeSelf);

		// After setup the same touch parks the car. Nobody was inside, so the character stays at
		// the origin.
		Host.Frames(2);
		Host.Touch(killer, Part(car, "Impostor/CarBody").GetComponent<Collider>());
		Assert.False(car.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, MainCharacter.Singleton.transform.position);
	}

	[Fact]
	public void VehicleHitFreesThePropUntilTheCameraIsFarAway()
	{
		CarTrafficVehicle car = Sandbox(1);
		GameObject barrel = Play.Find<RestorablePhysicObject>().gameObject;
		// A vehicle collision clears all constraints. While the camera is close, the moved barrel
		// keeps its new pose.
		Host.Collide(barrel.GetComponent<Collider>(), Part(car, "Impostor/CarBody").GetComponent<Collider>());
		Assert.Equal(RigidbodyConstraints.None, barrel.GetComponent<Rigidbody>().constraints);
		barrel.transform.position = new Vector3(6, 1, 3);
		barrel.transform.rotation = Quaternion.Euler(0, 45, 0);
		Host.Frames(1);
		Assert.Equal(new Vector3(6, 1, 3), barrel.transform.position);

		// With the camera 500 units away, the barrel returns to (3,0,3) with identity rotation, is
		// frozen again and leaves the restore list.
		Camera.main.transform.position = new Vector3(0, 0, 500);
		Host.Frames(1);
		Assert.Equal(new Vector3(3, 0, 3), barrel.transform.position);
		Assert.Equal(Quaternion.identity, barrel.transform.rotation);
		Assert.Equal(RigidbodyConstraints.FreezeAll, barrel.GetComponent<Rigidbody>().constraints);
		Assert.Empty(RestorablePhysicObjectsHandler.toBeRestoredPhysicObjectsList);
	}

	[Fact]
	public void OnlyAVehicleFreesAProp()
	{
		Sandbox(1);
		// The list is static, so entries left by earlier tests are cleared before checking that a
		// character collision adds none.
		RestorablePhysicObjectsHandler.toBeRestoredPhysicObjectsList.Clear();
		GameObject barrel = Play.Find<RestorablePhysicObject>().gameObject;
		Host.Collide(barrel.GetComponent<Collider>(), MainCharacter.Singleton.GetComponent<Collider>());

		Assert.Equal(RigidbodyConstraints.FreezeAll, barrel.GetComponent<Rigidbody>().constraints);
		Assert.Empty(RestorablePhysicObjectsHandler.toBeRestoredPhysicObjectsList);
	}
}
