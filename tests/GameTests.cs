/*
 * Runs levels from Level.New through their first 0.1 s frames and checks what MadNetwork,
 * TheCamera, Region, MadLevel and TheGame do with the shared GameState. The tests cover
 * registration at start, region triggers, scout spawning, ships restored from their state, the end
 * of a lost level and prefab lookup.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {

	[Fact]
	public void LevelStartRegistersTheLevelAsTheAuthorityAndCentresTheCameraInItsBound() {
		Level.New();
		Level.Ship(0, 30, 0);
		GameObject asteroid = Level.Place("Asteroid", 5, 3);
		asteroid.AddComponent<MadNetworkComponent>();
		asteroid.AddComponent<Asteroid>().maxHealth = 30;
		StringWriter log = new StringWriter();
		// Console output is captured to read the count the level logs; only the asteroid carries a
		// MadNetworkComponent.
		Console.SetOut(log);
		Level.Step();
		Assert.True(MadNetwork.has_authority);
		Assert.Contains("Objects in level: 1", log.ToString());
		Assert.Equal(30, Level.State(asteroid).health);
		Assert.True(TheGame.game_state.smallships[0].alive);
		Assert.True(TheGame.game_state.motherships[0].alive);
		// The ships' centre is x 15; a view 5 wide each side stops at the bound's edge, x 10.
		Assert.Equal(new Vector3(5, 0, 0), TheCamera.Get().transform.position);
	}

	[Fact]
	public void StartRegistersShipsOfPlayersOnlyAndEachMothershipInTurn() {
		Level.New();
		Level.Ship(1, 2, 3).transform.eulerAngles = new Vector3(0, 0, 90);
		// Player 2's ship stays inactive while player 1's takes its position and 90 degree
		// heading. This second mothership goes in slot 1, after the one Level.New placed first.
		Level.Ship(2, 0, 0);
		Level.Place("Mothership2", 4, 4, "Mothership");
		Level.Step();
		SmallShipState ship = TheGame.game_state.smallships[1];
		Assert.True(ship.active && ship.alive);
		Assert.Equal(new Vector3(2, 3, 0), ship.position);
		Assert.Equal(90, ship.orientation);
		Assert.False(TheGame.game_state.smallships[2].active);
		Assert.Equal(new Vector3(4, 4, 0), TheGame.game_state.motherships[1].position);
	}

	[Fact]
	public void RegionSpawnMakesMadLevelSpawnTwentyScoutsOnce() {
		Level.New();
		GameObject ship = Level.Ship(0, 0, 0);
		GameObject region = Level.Place("RegionSpawn", 0, 0);
		Region spawn = region.AddComponent<Region>();
		// trigger_type stays at smallship, the first RegionType, and ship 0 at the origin overlaps
		// the 2 by 2 region on the first frame.
		spawn.trigger_once_only = true;
		region.AddComponent<Collider2D>().size = new Vector2(2, 2);
		region.AddComponent<SpriteRenderer>().sprite = new Sprite();
		Level.Place("Level", 0, 0).AddComponent<MadLevel>();
		GameObject scout = Level.Prefab("Prefabs/DogScout");
		scout.AddComponent<MadNetworkComponent>();
		scout.AddComponent<DogScout>().detect_range = 10;
		Level.Step();
		Assert.Null(region.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(20, TheGame.game_state.nb_objects);
		// Each of the twenty scouts holds a detect range of 99, not the prefab's 10.
		Assert.All(TheGame.game_state.objects[..20], state => Assert.Equal(99, state.detect_range));
		TheGame.game_state.objects[0].scale = new Vector3(2, 2, 2);
		ship.transform.position = new Vector3(9, 9, 0);
		// A change to a scout's state shows on its object the next frame. Moving the ship out and
		// back restarts the overlap, which the once-only region ignores.
		Level.Step();
		Assert.Equal(new Vector3(2, 2, 2), GameObject.Find("Prefabs/DogScout(Clone)").transform.localScale);
		ship.transform.position = Vector3.zero;
		Level.Step();
		Assert.Equal(20, TheGame.game_state.nb_objects);
	}

	[Fact]
	public void RegionFiresForItsTypeOnTheAuthorityOnly() {
		Level.New();
		GameObject region = Level.Place("Region", 0, 0);
		Region watch = region.AddComponent<Region>();
		watch.trigger_type = RegionType.mothership;
		region.AddComponent<Collider2D>();
		region.AddComponent<SpriteRenderer>();
		int fired = 0;
		watch.OnTriggerEnter = triggerer => fired++;
		// The mothership from Level.New has no collider, so a mothership region cannot fire. Under
		// all, each firing needs the ship to leave and come back.
		GameObject ship = Level.Ship(0, 0, 0);
		Level.Step();
		Assert.Equal(0, fired);
		watch.trigger_type = RegionType.all;
		ship.transform.position = new Vector3(9, 9, 0);
		Level.Step();
		ship.transform.position = Vector3.zero;
		Level.Step();
		Assert.Equal(1, fired);
		// Without authority the same re-entry fires nothing.
		MadNetwork.has_authority = false;
		ship.transform.position = new Vector3(9, 9, 0);
		Level.Step();
		ship.transform.position = Vector3.zero;
		Level.Step();
		Assert.Equal(1, fired);
	}

	[Fact]
	public void LevelEndsThreeSecondsAfterTheMothershipDiesAndShipsComeBackAlive() {
		Level.New();
		GameObject ship = Level.Ship(0, 0, 0);
		Level.Step();
		ship.SetActive(false);
		SmallShipState state = TheGame.game_state.smallships[0];
		state.position = new Vector3(3, 1, 0);
		state.orientation = 90;
		// The inactive ship is brought back from its state: active at (3, 1), facing 90 degrees.
		Level.Step();
		Assert.True(ship.activeSelf);
		Assert.Equal(new Vector3(3, 1, 0), ship.transform.position);
		Assert.Equal(90, ship.transform.eulerAngles.z, 3);
		TheGame.game_state.motherships[0].alive = false;
		// 29 frames are 2.9 s after the mothership dies, too soon; two more make 3.1 s.
		Level.Step(29);
		Assert.Null(Application.loadedLevelName);
		Level.Step(2);
		Assert.Equal("LosingScreen", Application.loadedLevelName);
		Input.held.Add(KeyCode.Escape);
		Level.Step();
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void GrabPrefabLoadsEachPathOnceAndKnowsNoOtherName() {
		Level.New();
		GameObject first = Level.Prefab("Prefabs/Generated/Explosion");
		Assert.Same(first, TheGame.GrabPrefab("Explosion"));
		Level.Prefab("Prefabs/Generated/Explosion");
		// Registering the path again replaces the asset in Resources, yet the first object comes
		// back, so GrabPrefab keeps its first load.
		Assert.Same(first, TheGame.GrabPrefab("Explosion"));
		Assert.Null(TheGame.GrabPrefab("Nothing"));
	}
}
