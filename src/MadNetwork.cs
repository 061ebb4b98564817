using UnityEngine;

// Sits beside TheGame; registers the level's objects in the game state.
public class MadNetwork : MonoBehaviour {

	// Only the authority fires region events and retires bullets.
	static public bool has_authority = false;

	public void InitGame(int objects_limit) {
		has_authority = false;
	}

	/// <summary>
	/// This machine starts the game as the authority and registers the level as it stands.
	/// </summary>
	public void StartGame() {
		has_authority = true;
		GameState game_state = TheGame.game_state;
		foreach (GameObject smallship in GameObject.FindGameObjectsWithTag("Smallship")) {
			int id = smallship.GetComponent<SmallShip>().player_id;
			if (id < game_state.nb_players) {
				SmallShipState state = game_state.smallships[id];
				state.active = true;
				state.alive = true;
				state.position = smallship.transform.position;
				state.orientation = smallship.transform.eulerAngles.z;
			}
		}
		int mothership_id = 0;
		foreach (GameObject mothership in GameObject.FindGameObjectsWithTag("Mothership")) {
			MotherShipState state = game_state.motherships[mothership_id++];
			state.active = true;
			state.alive = true;
			state.position = mothership.transform.position;
		}
		foreach (MadNetworkComponent component in FindObjectsOfType<MadNetworkComponent>()) {
			Register(component.gameObject);
		}
	}

	static public GameObject Instanciate(GameObject prefab, Vector3 position, Quaternion rotation) {
		GameObject obj = (GameObject)Instantiate(prefab, position, rotation);
		if (obj.GetComponent<MadNetworkComponent>()) {
			Register(obj);
		}
		return obj;
	}

	// Gives the object the next slot of the game state, filled from the object and its components.
	static void Register(GameObject obj) {
		GameState game_state = TheGame.game_state;
		ObjectState state = new ObjectState();
		state.position = obj.transform.position;
		state.orientation = obj.transform.eulerAngles.z;
		state.scale = obj.transform.localScale;
		state.active = obj.activeSelf;
		Asteroid asteroid = obj.GetComponent<Asteroid>();
		if (asteroid) {
			state.health = asteroid.maxHealth;
		}
		DogScout dogscout = obj.GetComponent<DogScout>();
		if (dogscout) {
			state.health = dogscout.health;
			state.detect_range = dogscout.detect_range;
			if (dogscout.has_shield) {
				state.custom_value_1 = "shield";
			}
		}
		Blackhole blackhole = obj.GetComponent<Blackhole>();
		if (blackhole) {
			state.detect_range = blackhole.gravity_range;
		}
		Shield shield = obj.GetComponent<Shield>();
		if (shield) {
			state.team_id = shield.team_id;
		}
		obj.GetComponent<MadNetworkComponent>().object_id = game_state.nb_objects;
		game_state.objects[game_state.nb_objects++] = state;
	}
}
