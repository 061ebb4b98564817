using UnityEngine;
using Xunit;

// The stand-in's state is static: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the parts of a level that a test needs, as a scene would, and steps its frames.
static class Level {

	// TheGame with its network, the main camera with its bound, and a mothership at the origin.
	public static void New() {
		Scene.Clear();
		TheGame.prefabs.Clear();
		GameObject game = Place("TheGame", 0, 0);
		game.AddComponent<MadNetwork>();
		game.AddComponent<TheGame>().objects_limit = 40;
		GameObject camera = Place("Camera", 0, 0, "MainCamera");
		camera.AddComponent<Camera>().aspect = 1;
		camera.AddComponent<TheCamera>();
		GameObject bound = Place("Bound", 0, 0);
		bound.AddComponent<Collider2D>().size = new Vector2(20, 20);
		bound.AddComponent<TheCameraBound>();
		Place("Mothership", 0, 0, "Mothership").AddComponent<Mothership>();
	}

	public static GameObject Place(string name, float x, float y, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.position = new Vector3(x, y, 0);
		return obj;
	}

	public static GameObject Ship(int player_id, float x, float y) {
		GameObject ship = Place("Ship" + player_id, x, y, "Smallship");
		ship.AddComponent<SmallShip>().player_id = player_id;
		ship.AddComponent<Collider2D>();
		return ship;
	}

	public static GameObject Prefab(string path) {
		GameObject prefab = new GameObject(path);
		Resources.Register(path, prefab);
		return prefab;
	}

	public static ObjectState State(GameObject obj) {
		return TheGame.game_state.objects[obj.GetComponent<MadNetworkComponent>().object_id];
	}

	public static void Step(int frames = 1) {
		for (int i = 0; i < frames; ++i) {
			Scene.Frame(0.1f);
		}
	}
}
