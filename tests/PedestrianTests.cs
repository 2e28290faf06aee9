// Pedestrians, money pickups, police, IgnorePedestriansColliderAdder and IndividualRendererHandler in the example's sandbox.
using System.Linq;
using RALNEVAN.Generic;
using RALNEVAN.OneClickWeaponCreator;
using RALNEVAN.PACS;
using RALNEVAN.SandboxMegaSystem;
using RALNEVAN.SMS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PedestrianTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static GenericIndividual Individual(string name) { return Find(name).GetComponent<GenericIndividual>(); }
	static Collider Player() { return MainCharacter.Singleton.GetComponent<Collider>(); }
	/// <summary>
	/// Loads the saved config first if none is loaded, then reads the total cash it holds.
	/// </summary>
	static int Cash() { ConfigSaver.LoadIfNotExists(); return ConfigSaver.Singleton.parameters.actualTotalCash; }

	// The sandbox after its first updates, as the example's `scene 2` and `frames 3` leave it.
	static void Sandbox()
	{
		Play.Load(2);
		Host.Frames(3);
	}

	// The example's `shoot NAME`, with the given weapon (none: 100 damage).
	static void Shoot(string name, GenericWeaponBase weapon = null)
	{
		// The character's own Shoot runs first (it moves the scary zone, as a later test shows).
		// The hit is then delivered straight to the named enemy, from the character's position to
		// the target's.
		MainCharacter.Singleton.Shoot();
		Find(name).GetComponent<GenericEnemy>().GetShooted(weapon, MainCharacter.Singleton.transform.position, Find(name).transform.position, 1, 0);
	}

	[Fact]
	public void FirstUpdateGivesEachPedestrianKillerBones()
	{
		Sandbox();
		GameObject pedestrian = Find("Pedestrian1");
		// Same, not Equal: the pedestrian holds the handler's very array of bone names.
		Assert.Same(Find("Pedestrians").GetComponent<IndividualHandlerExtended>().boneNamesToAddKillers, pedestrian.GetComponent<MecanimPedestrian>().boneNamesToAddKillers);
		Assert.NotNull(pedestrian.GetComponent<GenericObstacleBase>());
		Assert.Equal("PEDESTRIAN", Individual("Pedestrian1").hudName);
		// The first update adds a killer bone on RightHand with a trigger sphere, its killer
		// element and a link back to its individual.
		KillerPedestrianBone bone = pedestrian.GetComponentInChildren<KillerPedestrianBone>();
		Assert.Equal("RightHand", bone.name);
		Assert.True(bone.GetComponent<SphereCollider>().isTrigger);
		Assert.Same(bone.GetComponent<EnemyKillerElement>(), bone.actualEnemyKillerElement);
		Assert.Same(Individual("Pedestrian1"), bone.actualPedestrianIndividual);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KillerBonesHurtThePlayerOnlyOnceThePedestrianAttacks()
	{
		Sandbox();
		Collider hand = Find("Police2/RightHand").GetComponent<Collider>();
		// Touches before and 60 frames after Police1 is shot do no harm; only once Police2 is
		// attacking does the hand take 10 life, from 100 to 90.
		Host.Touch(hand, Player());
		Shoot("Police1");
		Host.Frames(60);
		Host.Touch(hand, Player());
		Assert.Equal(100, MainCharacter.Singleton.life);
		Host.Frames(480);
		Assert.True(Individual("Police2").GetAttacking());
		Host.Touch(hand, Player());
		Assert.Equal(90, MainCharacter.Singleton.life);
	}

	[Fact]
	public void KillingAPedestrianDropsMoneyAndShowsAMessageForOneSecond()
	{
		Sandbox();
		GenericWeapon pistol = MainCharacter.Singleton.weaponList[0].GetComponent<GenericWeapon>();
		// Four pistol shots leave 20 life and drop nothing; the fifth kills.
		for (int i = 0; i < 4; i++) Shoot("Pedestrian1", pistol);
		Assert.Equal(20, Individual("Pedestrian1").life);
		Assert.Empty(Object.FindObjectsOfType<CatchableItem>());
		Shoot("Pedestrian1", pistol);
		Assert.True(Individual("Pedestrian1").GetIsDead());
		Assert.Equal("YOU HAVE KILLED A PEDESTRIAN!", MainHUD.Singleton.GetBasicMessage());
		// The drop lands at the victim's position plus (0, 2, 2): Pedestrian1 stands at (5, 0, 5),
		// as a later test shows, giving (5, 2, 7).
		Assert.Equal(new Vector3(5, 2, 7), Assert.Single(Object.FindObjectsOfType<CatchableItem>()).transform.position);
		// The message is still up after 58 frames and cleared by 61.
		Host.Frames(58);
		Assert.NotEqual("", MainHUD.Singleton.GetBasicMessage());
		Host.Frames(3);
		Assert.Equal("", MainHUD.Singleton.GetBasicMessage());
		// Kill called directly with no weapon also marks the pedestrian dead.
		Find("Pedestrian2").GetComponent<GenericEnemy>().Kill(null, Vector3.zero, Vector3.zero, 1, false);
		Assert.True(Individual("Pedestrian2").GetIsDead());
	}

	[Fact]
	public void AShotPutsTheScaryZoneOnThePlayerUntil22SecondsAfterIt()
	{
		Sandbox();
		MainCharacter.Singleton.transform.position = new Vector3(-5, 0, 0);
		MainCharacter.Singleton.Shoot();
		Host.Frames(1);
		GameObject zone = Find("MainCharacterScaryZone");
		// One frame after the shot the zone sits on the character with scale 10; it stays active
		// after 22 × 60 frames and is off by 24 × 60.
		Assert.Equal(new Vector3(-5, 0, 0), zone.transform.position);
		Assert.Equal(10 * Vector3.one, zone.transform.localScale);
		Host.Frames(60 * 22);
		Assert.True(zone.activeSelf);
		Host.Frames(60 * 2);
		Assert.False(zone.activeSelf);
	}

	[Fact]
	public void TheMainCharacterTouchingAMoneyPickupPaysAndHidesIt()
	{
		Sandbox();
		// Nine pickups wait under _CATCHABLE_ITEMS, yet FindObjectsOfType, which skips inactive
		// objects, finds none until a kill activates one.
		Assert.Equal(9, Find("_CATCHABLE_ITEMS").transform.childCount);
		int cash = Cash();
		Shoot("Pedestrian1");
		CatchableItem money = Assert.Single(Object.FindObjectsOfType<CatchableItem>());
		// Seeding Random fixes the draw, so this pickup pays exactly 500.
		Random.InitState(8);
		Host.Touch(money.GetComponent<Collider>(), Player());
		Assert.Equal(cash + 500, Cash());
		Assert.False(money.gameObject.activeSelf);
	}

	[Fact]
	public void KillingAPoliceOfficerSetsAStarUntilThePlayerStaysFarAway()
	{
		Sandbox();
		Image stars = Find("PoliceStarsBG").GetComponent<Image>();
		Assert.Equal("NoStars", stars.sprite.name);
		Shoot("Police1");
		Host.Frames(60);
		Assert.Equal("OneStar", stars.sprite.name);
		// Police2 has moved below z 27 while Pedestrian1 stays at (5, 0, 5).
		Assert.True(Find("Police2").transform.position.z < 27);
		Assert.Equal(new Vector3(5, 0, 5), Find("Pedestrian1").transform.position);
		// With the character far away the star survives 570 frames and is gone after 60 more.
		MainCharacter.Singleton.transform.position = new Vector3(0, 0, -60);
		Host.Frames(570);
		Assert.Equal("OneStar", stars.sprite.name);
		Host.Frames(60);
		Assert.Equal("NoStars", stars.sprite.name);
	}

	[Fact]
	public void TheColliderAdderMarksTheRealCarsCollidersOnce()
	{
		Sandbox();
		Find("Impostor/CarBody").GetComponent<ManageableVehicleExtendedSpecialChild>().ReceiveHit(Vector3.zero, Vector3.forward, 10, 1, "test");
		Host.Frames(2);
		GameObject body = Find("Real/CarBody");
		// Two colliders under the real body get a single IgnorePedestriansCollider, and a collider
		// added later gets none, so the marking runs only once.
		Assert.Equal(2, body.GetComponentsInChildren<Collider>().Length);
		Assert.Single(body.GetComponentsInChildren<IgnorePedestriansCollider>());
		GameObject late = new GameObject("Late");
		late.AddComponent<BoxCollider>();
		late.transform.SetParent(Find("Real").transform);
		Host.Frames(1);
		Assert.Null(late.GetComponent<IgnorePedestriansCollider>());
	}

	[Fact]
	public void TheRendererSwitchShowsAndHidesIndividualsBySendMessage()
	{
		Sandbox();
		GameObject rendererSwitch = Find("RendererSwitch");
		Renderer[] bodies = IndividualHandler.GenericIndividualList.Select(i => i.GetComponent<Renderer>()).ToArray();
		// The same message twice hides then shows every individual's renderer; ChangeRenderers
		// instead follows showRenderersOnStarting.
		rendererSwitch.SendMessage("ChangePathRendererByName", "Path1");
		Assert.All(bodies, b => Assert.False(b.enabled));
		Assert.False(Find("Path1").GetComponent<IndividualPath>().characterRenderersEnabled);
		rendererSwitch.SendMessage("ChangePathRendererByName", "Path1");
		Assert.All(bodies, b => Assert.True(b.enabled));
		IndividualHandler.Singleton.showRenderersOnStarting = false;
		rendererSwitch.SendMessage("ChangeRenderers");
		Assert.All(bodies, b => Assert.False(b.enabled));
		IndividualHandler.Singleton.showRenderersOnStarting = true;
		rendererSwitch.SendMessage("ChangeRenderers");
		Assert.All(bodies, b => Assert.True(b.enabled));
	}

	[Fact]
	public void MoneyPaysByTheDrawAndOnlyToTheMainCharacter()
	{
		Sandbox();
		CatchableItem money = Find("_CATCHABLE_ITEMS").transform.GetChild(0).GetComponent<CatchableItem>();
		money.gameObject.SetActive(true);
		// Touched by a pedestrian rather than the main character, the pickup stays active.
		Host.Touch(money.GetComponent<Collider>(), Find("Pedestrian1").GetComponent<Collider>());
		Assert.True(money.gameObject.activeSelf);
		// Draws 38, 42 and 72 of 0..99 fall on both sides of the 40 and 70 steps.
		foreach ((int seed, int pay) in new[] { (7, 100), (9, 200), (0, 300) })
		{
			int cash = Cash();
			// Collecting hides the pickup, so it is reactivated before each draw.
			money.gameObject.SetActive(true);
			Random.InitState(seed);
			Host.Touch(money.GetComponent<Collider>(), Player());
			Assert.Equal(cash + pay, Cash());
		}
	}

	[Fact]
	public void DropsFollowTheChanceAndTheTenthReusesTheFirstPickup()
	{
		Sandbox();
		CatchableItemsHandler items = CatchableItemsHandler.Singleton;
		GameObject victim = Find("Pedestrian1");
		// Chance 0 drops nothing and chance 100 drops every time. Nine drops use all pooled
		// pickups, so the tenth moves child 0 to the victim's (40, 0, 0) plus (0, 2, 2).
		items.probabilityToThrowSomething = 0;
		items.ThrowNewCatchableItemMoney(victim);
		Assert.Empty(Object.FindObjectsOfType<CatchableItem>());
		items.probabilityToThrowSomething = 100;
		for (int i = 0; i < 9; i++) items.ThrowNewCatchableItemMoney(victim);
		Assert.Equal(9, Object.FindObjectsOfType<CatchableItem>().Length);
		victim.transform.position = new Vector3(40, 0, 0);
		items.ThrowNewCatchableItemMoney(victim);
		Assert.Equal(new Vector3(40, 2, 2), Find("_CATCHABLE_ITEMS").transform.GetChild(0).position);
	}

	[Fact]
	public void StarsStayWhileThePlayerComesBackAndNoneForAPedestrian()
	{
		Sandbox();
		Image stars = Find("PoliceStarsBG").GetComponent<Image>();
		Shoot("Pedestrian1");
		// A pedestrian's death adds no star.
		Host.Frames(1);
		Assert.Equal("NoStars", stars.sprite.name);
		Shoot("Police1");
		Host.Frames(1);
		MainCharacter.Singleton.transform.position = new Vector3(0, 0, -60);
		// The character spends 300 frames far away, one frame at z -59, then 570 more: 871 in all,
		// more than the 630 that cleared the star in the earlier test. The star still stays, so
		// the frame at -59 restarts the count.
		Host.Frames(300);
		MainCharacter.Singleton.transform.position = new Vector3(0, 0, -59);
		Host.Frames(1);
		MainCharacter.Singleton.transform.position = new Vector3(0, 0, -60);
		Host.Frames(570);
		Assert.Equal("OneStar", stars.sprite.name);
	}
}
