// The engine's part of starting a level, as Unity would from a scene: builds one level, registers the
// prefabs (blank placeholders), then runs one 0.1 s frame for each line of standard input, the line
// naming the KeyCodes held in that frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program {

	static GameObject Place(string name, float x, float y, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.position = new Vector3(x, y, 0);
		return obj;
	}

	/// <summary>
	/// Resources.Register takes the new object back out of the scene, so the prefab never runs;
	/// only copies made by Instantiate join it.
	/// </summary>
	static GameObject Prefab(string path) {
		GameObject prefab = new GameObject(path);
		Resources.Register(path, prefab);
		return prefab;
	}

	// keys: up, left, right, down, fire, drag, then abilities 1 to 4.
	static void Ship(int player_id, float x, params KeyCode[] keys) {
		// The Smallship tag is what MadNetwork.StartGame searches for, and the SmallShip player_id
		// picks the SmallShipState it fills; only ids below nb_players are registered. keys needs
		// at least ten codes.
		GameObject ship = Place("Smallship" + player_id, x, 0, "Smallship");
		ship.AddComponent<SmallShip>().player_id = player_id;
		ship.AddComponent<Collider2D>();
		PlayerControl control = ship.AddComponent<PlayerControl>();
		control.player_id = player_id;
		control.UpKey = keys[0];
		control.LeftKey = keys[1];
		control.RightKey = keys[2];
		control.DownKey = keys[3];
		control.FireKey = keys[4];
		control.DragKey = keys[5];
		control.Ability1Key = keys[6];
		control.Ability2Key = keys[7];
		control.Ability3Key = keys[8];
		control.Ability4Key = keys[9];
	}

	/// <summary>
	/// Lists the nonzero control_ fields of a ship state by reflection. Substring(8) drops the
	/// eight-letter control_ prefix, so control_fire at 1 prints as fire=1. The float cast holds
	/// because every control_ field of SmallShipState is a float.
	/// </summary>
	static string Controls(SmallShipState state) {
		return "ship " + state.player_id + " [" + string.Join(" ", typeof(SmallShipState).GetFields()
			.Where(f => f.Name.StartsWith("control_") && (float)f.GetValue(state) != 0)
			.Select(f => f.Name.Substring(8) + "=" + f.GetValue(state))) + "] ";
	}

	static void Main() {
		GameObject game = Place("TheGame", 0, 0);
		game.AddComponent<MadNetwork>();
		game.AddComponent<TheGame>().objects_limit = 64;
		GameObject camera = Place("Main Camera", 0, 0, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<TheCamera>();
		GameObject bound = Place("CameraBound", 0, 0);
		// Centred on the origin, the bound spans x -20 to 20 and y -15 to 15.
		bound.AddComponent<Collider2D>().size = new Vector2(40, 30);
		bound.AddComponent<TheCameraBound>();
		GameObject background = Place("Background", 0, 0);
		background.AddComponent<Renderer>();
		background.AddComponent<Background>().speed = 0.1f;

		Place("Mothership", 0, -3, "Mothership").AddComponent<Mothership>();
		Ship(0, -2, KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.Space,
			KeyCode.Return, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.V);
		Ship(1, 2, KeyCode.W, KeyCode.A, KeyCode.D, KeyCode.S, KeyCode.F,
			KeyCode.E, KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4);
		// Ship 0 at x -2 has a 1 by 1 collider (x -2.5 to -1.5) inside this 2 by 2 region (x -3 to
		// -1), so the first frame already sends OnTriggerEnter2D to both.
		GameObject region = Place("RegionSpawn", -2, 0);
		Region spawn = region.AddComponent<Region>();
		spawn.trigger_type = RegionType.smallship;
		spawn.trigger_once_only = true;
		region.AddComponent<Collider2D>().size = new Vector2(2, 2);
		region.AddComponent<SpriteRenderer>().sprite = new Sprite();
		Place("Level", 0, 0).AddComponent<MadLevel>();

		GameObject panel = Place("CatCommander", 0, 0);
		CatCommaderUI ui = panel.AddComponent<CatCommaderUI>();
		ui.MoveSpeed = 65;
		Text text = panel.AddComponent<Text>();
		QuinnsLevel dialogue = panel.AddComponent<QuinnsLevel>();
		dialogue.Dialogue = new string[] { "Scouts incoming, stay near the mothership.", "Clear them out." };
		dialogue.DialogueTime = new float[] { 0.2f, 1.5f };
		dialogue.HideTime = new float[] { 1.2f, 2.5f };

		// The MadNetworkComponent makes MadNetwork register the asteroid, with maxHealth copied as
		// its health.
		GameObject asteroid = Place("Asteroid", 5, 3);
		asteroid.AddComponent<MadNetworkComponent>();
		Asteroid rock = asteroid.AddComponent<Asteroid>();
		rock.maxHealth = 30;
		rock.isDestructible = true;
		rock.broken = new Sprite();
		rock.broken2 = new Sprite();
		asteroid.AddComponent<SpriteRenderer>();
		GameObject spawner = Place("AsteroidSpawn", -6, 4);
		spawner.AddComponent<MadNetworkComponent>();
		spawner.AddComponent<AsteroidSpawn>();
		spawner.AddComponent<SpriteRenderer>();
		GameObject hole = Place("Blackhole", 8, -4);
		hole.AddComponent<MadNetworkComponent>();
		hole.AddComponent<Blackhole>().gravity_range = 10;

		// Copies made through MadNetwork.Instanciate are registered because of the
		// MadNetworkComponent; Register records has_shield as custom_value_1 "shield".
		GameObject scout = Prefab("Prefabs/DogScout");
		scout.AddComponent<MadNetworkComponent>();
		DogScout dog = scout.AddComponent<DogScout>();
		dog.health = 30;
		dog.detect_range = 10;
		dog.has_shield = true;
		scout.AddComponent<SpriteRenderer>();
		Prefab("Prefabs/Generated/DogRange");
		GameObject shield = Prefab("Prefabs/Generated/DogShield");
		shield.AddComponent<MadNetworkComponent>();
		shield.AddComponent<Shield>();
		Explosion explosion = Prefab("Prefabs/Generated/Explosion").AddComponent<Explosion>();
		explosion.scale = 1;
		explosion.scale_speed = 1;
		Prefab("Prefabs/Generated/GravityRange");

		string line;
		// One frame per input line until end of input; an empty line gives a frame with no key
		// held.
		for (int frame = 1; (line = Console.ReadLine()) != null; ++frame) {
			// Held keys are replaced each frame, while GetKeyDown still compares with the frame
			// before, so a key named on two lines in a row counts as pressed once.
			Input.held.Clear();
			foreach (string name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				// Case is ignored, so space reads as Space; a number such as 3 also parses, as the
				// KeyCode of that value.
				if (Enum.TryParse(name, true, out KeyCode key)) {
					Input.held.Add(key);
				} else {
					Console.WriteLine("unknown key " + name);
				}
			}
			Scene.Frame(0.1f);
			Vector3 view = camera.transform.position;
			Console.WriteLine($"frame {frame}: " + string.Concat(TheGame.game_state.smallships.Where(s => s.active).Select(Controls))
				+ $"| camera ({view.x:0.00}, {view.y:0.00}) | objects {TheGame.game_state.nb_objects}"
				+ $" | \"{text.text}\" panel {(ui.MoveUp ? "up" : "down")}");
			if (Application.loadedLevelName != null) {
				Console.WriteLine("The level asks for " + Application.loadedLevelName + "; stopping.");
				return;
			}
		}
	}
}
