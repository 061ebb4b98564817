/*
 * Tests for the view-side scripts (camera, background, asteroids, spawner, blackhole, bullets, dog
 * scout, explosion, beam and dialogue panel), each building a fresh level with Level.New, adding
 * components, and advancing time with Level.Step. Most tests change an object's networked state
 * between steps and then check the scene: position, sprite, scale, rotation, or whether the object
 * still exists. The Networked and Bullet helpers set up objects that have that state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewTests {

	/// <summary>
	/// Places a named object and attaches MadNetworkComponent, which every test here adds before
	/// calling Level.State on that object.
	/// </summary>
	static GameObject Networked(string name, float x, float y) {
		GameObject obj = Level.Place(name, x, y);
		obj.AddComponent<MadNetworkComponent>();
		return obj;
	}

	[Fact]
	public void CameraFollowsTheShipsAtCappedSpeedAndFreezesWithTheMothership() {
		Level.New();
		Level.Ship(0, 0, 0);
		Level.Step();
		TheGame.game_state.smallships[0].position = new Vector3(10, 0, 0);
		Level.Step();
		// The centre is x 5; the step is capped at move_speed 5 for 0.1 s.
		Assert.Equal(0.5f, TheCamera.Get().transform.position.x, 4);
		Assert.Equal(TheCamera.Get().transform.position, TheGame.game_state.camera_pos);
		// Once the mothership is inactive, the camera no longer moves, even though the ship is
		// still away from it.
		TheGame.game_state.motherships[0].active = false;
		Level.Step();
		Assert.Equal(0.5f, TheCamera.Get().transform.position.x, 4);
	}

	[Fact]
	public void BackgroundScrollsItsTextureAndFollowsTheMainCamera() {
		Level.New();
		Level.Ship(0, 4, 2);
		GameObject background = Level.Place("Background", 0, 0);
		background.transform.position = new Vector3(0, 0, 5);
		Renderer renderer = background.AddComponent<Renderer>();
		background.AddComponent<Background>().speed = 0.5f;
		Level.Step();
		// The camera centres on the ship and the mothership, at (2, 1).
		Assert.Equal(new Vector3(2, 1, 5), background.transform.position);
		// The expected offsets are the camera centre scaled by speed: 2 × 0.5 = 1 and 1 × 0.5 =
		// 0.5.
		Assert.Equal(1, renderer.material.mainTextureOffset.x);
		Assert.Equal(0.5f, renderer.material.mainTextureOffset.y);
	}

	[Fact]
	public void DestructibleAsteroidBreaksWithHealthAndGoesWithItsState() {
		Level.New();
		GameObject asteroid = Networked("Asteroid", 5, 3);
		Asteroid rock = asteroid.AddComponent<Asteroid>();
		rock.maxHealth = 30;
		rock.isDestructible = true;
		rock.broken = new Sprite();
		rock.broken2 = new Sprite();
		SpriteRenderer sprite = asteroid.AddComponent<SpriteRenderer>();
		Level.Step();
		// At full health the asteroid sets no broken sprite.
		Assert.Null(sprite.sprite);
		ObjectState state = Level.State(asteroid);
		// Half of maxHealth 30 selects the first broken sprite, and 5 of 30 selects the second.
		state.health = 15;
		state.position = new Vector3(1, 1, 0);
		Level.Step();
		Assert.Same(rock.broken, sprite.sprite);
		Assert.Equal(new Vector3(1, 1, 0), asteroid.transform.position);
		state.health = 5;
		Level.Step();
		Assert.Same(rock.broken2, sprite.sprite);
		state.active = false;
		Level.Step();
		// A destroyed object compares as false through Unity's bool conversion, which is why the
		// cast is used.
		Assert.False((bool)asteroid);
	}

	[Fact]
	public void SolidAsteroidStaysWhenItsStateGoesInactive() {
		Level.New();
		GameObject asteroid = Networked("Asteroid", 5, 3);
		asteroid.AddComponent<Asteroid>();
		Level.Step();
		Level.State(asteroid).active = false;
		Level.Step();
		// Without isDestructible, an inactive state leaves the asteroid in the scene.
		Assert.True((bool)asteroid);
	}

	[Fact]
	public void AsteroidSpawnIsHiddenAndFollowsItsState() {
		Level.New();
		GameObject spawner = Networked("AsteroidSpawn", -6, 4);
		spawner.AddComponent<AsteroidSpawn>();
		SpriteRenderer sprite = spawner.AddComponent<SpriteRenderer>();
		Level.Step();
		Assert.False(sprite.enabled);
		Level.State(spawner).orientation = 45;
		Level.Step();
		Assert.Equal(45, spawner.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void BlackholeSizesItsRangeSpinsAndGoesWithIt() {
		Level.New();
		Level.Prefab("Prefabs/Generated/GravityRange");
		GameObject hole = Networked("Blackhole", 8, -4);
		hole.AddComponent<Blackhole>().gravity_range = 10;
		Level.Step();
		GameObject range = GameObject.Find("Prefabs/Generated/GravityRange(Clone)");
		Assert.Equal(new Vector3(4, 4, 4), range.transform.localScale);
		Assert.Equal(new Vector3(8, -4, 0), range.transform.position);
		// eulerAngles reports angles from 0 to 360, so a small clockwise turn of 0.9 degrees after
		// one step reads as 359.1.
		Assert.Equal(359.1f, hole.transform.eulerAngles.z, 3);
		Level.State(hole).active = false;
		Level.Step();
		// Deactivating the blackhole removes both the hole and the range object it created.
		Assert.False(hole || range);
	}

	/// <summary>
	/// Builds a level with a Bullet prefab, spawns one at (1, 1) through MadNetwork, and then moves
	/// its state to x 50, off screen. The caller runs the next step.
	/// </summary>
	static GameObject Bullet() {
		Level.New();
		GameObject prefab = Level.Prefab("Prefabs/Generated/Bullet");
		prefab.AddComponent<MadNetworkComponent>();
		prefab.AddComponent<Bullet>();
		prefab.AddComponent<SpriteRenderer>();
		Level.Step();
		GameObject bullet = MadNetwork.Instanciate(TheGame.GrabPrefab("Bullet"), new Vector3(1, 1, 0), Quaternion.identity);
		Level.Step();
		Level.State(bullet).position = new Vector3(50, 0, 0);
		return bullet;
	}

	[Fact]
	public void BulletLeavingTheScreenOnTheAuthorityGoesInactiveAndIsRemoved() {
		GameObject bullet = Bullet();
		// One step on the authority copies the off-screen position and marks the state inactive.
		// Removal only happens on the following step.
		Level.Step();
		Assert.Equal(new Vector3(50, 0, 0), bullet.transform.position);
		Assert.False(Level.State(bullet).active);
		Level.Step();
		Assert.False((bool)bullet);
	}

	[Fact]
	public void BulletLeavingTheScreenElsewhereStaysActive() {
		GameObject bullet = Bullet();
		// Without authority, two steps leave both the state and the object alive.
		MadNetwork.has_authority = false;
		Level.Step(2);
		Assert.True(Level.State(bullet).active);
		Assert.True((bool)bullet);
	}

	[Fact]
	public void DogScoutShowsRangeAndShieldShakesWhenHitAndExplodesWhenInactive() {
		Level.New();
		Level.Prefab("Prefabs/Generated/DogRange");
		GameObject shield = Level.Prefab("Prefabs/Generated/DogShield");
		shield.AddComponent<MadNetworkComponent>();
		shield.AddComponent<Shield>();
		Level.Prefab("Prefabs/Generated/Explosion").AddComponent<Explosion>();
		GameObject prefab = Level.Prefab("Prefabs/DogScout");
		prefab.AddComponent<MadNetworkComponent>();
		DogScout dog = prefab.AddComponent<DogScout>();
		dog.detect_range = 10;
		dog.health = 30;
		dog.has_shield = true;
		Level.Step();
		GameObject scout = MadNetwork.Instanciate(prefab, new Vector3(2, 0, 0), Quaternion.identity);
		ObjectState state = Level.State(scout);
		state.team_id = 1;
		Level.Step();
		GameObject range = GameObject.Find("Prefabs/Generated/DogRange(Clone)");
		GameObject guard = GameObject.Find("Prefabs/Generated/DogShield(Clone)");
		Assert.Equal(new Vector3(4, 4, 4), range.transform.localScale);
		Assert.Equal(1, Level.State(guard).team_id);
		// The shield sits 0.5 along x from the scout at x 2 and takes the scout's team_id.
		Assert.Equal(new Vector3(2.5f, 0, 0), guard.transform.position);
		// Dropping health from 30 to 20 counts as a hit, and the shake moves the scout off x 2.
		state.health = 20;
		Level.Step();
		Assert.NotEqual(2, scout.transform.position.x);
		state.active = false;
		Level.Step();
		// Going inactive removes the scout, its range and its shield, and leaves an explosion in
		// their place.
		Assert.False(scout || range || guard);
		Assert.NotNull(GameObject.Find("Prefabs/Generated/Explosion(Clone)"));
	}

	[Fact]
	public void ExplosionGrowsWithAgeAndGoesAfterTwoSeconds() {
		Level.New();
		Explosion explosion = Level.Prefab("Prefabs/Generated/Explosion").AddComponent<Explosion>();
		explosion.scale = 1;
		explosion.scale_speed = 1;
		GameObject blast = (GameObject)Object.Instantiate(TheGame.GrabPrefab("Explosion"));
		// Ten steps of 0.1 s make one second, so the scale grows to 1 + 1 × 1 = 2.
		Level.Step(10);
		Assert.Equal(2, blast.transform.localScale.x, 3);
		// Eleven more steps bring the age to 2.1 s, past the two-second limit.
		Level.Step(11);
		Assert.False((bool)blast);
	}

	[Fact]
	public void BeamDrawsALineBetweenDistinctEndsWhileActive() {
		Level.New();
		GameObject obj = Level.Place("Beam", 0, 0);
		LineRenderer line = obj.AddComponent<LineRenderer>();
		Beam beam = obj.AddComponent<Beam>();
		beam.active = true;
		beam.endPos = new Vector3(1, 2, 5);
		Level.Step();
		Assert.True(line.enabled);
		// The line's end keeps endPos x and y but is drawn at z -1, not endPos's z of 5.
		Assert.Equal(new Vector3(1, 2, -1), line.GetPosition(1));
		// Making both ends equal turns the line off.
		beam.endPos = beam.startPos;
		Level.Step();
		Assert.False(line.enabled);
	}

	[Fact]
	public void DialogueShowsEachLineInTurnAndSlidesThePanel() {
		Level.New();
		GameObject panel = Level.Place("Panel", 0, 0);
		CatCommaderUI ui = panel.AddComponent<CatCommaderUI>();
		ui.MoveSpeed = 100;
		Text text = panel.AddComponent<Text>();
		QuinnsLevel level = panel.AddComponent<QuinnsLevel>();
		level.Dialogue = new string[] { "one", "two" };
		level.DialogueTime = new float[] { 0.15f, 0.35f };
		level.HideTime = new float[] { 0.25f };
		// After 0.2 s the first DialogueTime of 0.15 has passed, so line one is shown and the
		// panel moves up.
		Level.Step(2);
		Assert.True(ui.MoveUp);
		Assert.Equal("one", text.text);
		// At 0.3 s the HideTime of 0.25 has passed, so the panel slides down.
		Level.Step();
		Assert.False(ui.MoveUp);
		Assert.Equal(-260, panel.transform.position.y);
		// At 0.4 s the second DialogueTime of 0.35 has passed, so line two is shown and the panel
		// rises again.
		Level.Step();
		Assert.True(ui.MoveUp);
		Assert.Equal("two", text.text);
	}
}
