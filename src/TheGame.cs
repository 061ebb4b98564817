/*
 * Holds the game session in statics: the GameState, the MadNetwork component, the player count and
 * level names, and a cache of loaded prefabs. Awake builds the state and network with
 * objects_limit. Start indexes the scene's small ships by player id and then starts or joins the
 * game. Update reactivates small ships whose state is alive, loads the losing screen three seconds
 * after the first mothership dies, and returns to the title on Escape.
 */
using UnityEngine;
using System.Collections.Generic;

public class TheGame : MonoBehaviour {

	static public TheGame Instance;
	static public GameState game_state;
	static public MadNetwork network;
	static public bool is_new = true;
	static public int team_id = 0;
	static public int nb_players = 2;
	static public string level_name = string.Empty;
	static public string next_level_name = string.Empty;

	static public Dictionary<string,GameObject> prefabs = new Dictionary<string, GameObject>();

	public int objects_limit;
	private float change_level_timer;
	/// <summary>
	/// Replaced in Start by the tagged motherships found in the scene.
	/// </summary>
	private GameObject[] motherships = new GameObject[2];
	/// <summary>
	/// Indexed by player_id, so valid ids are 0 to 7.
	/// </summary>
	private GameObject[] smallships = new GameObject[8];

	/// <summary>
	/// The game state and network are built here in Awake, before any component's Start runs and
	/// reads TheGame.game_state.
	/// </summary>
	void Awake() {
		Instance = this;
		game_state = new GameState(objects_limit);
		game_state.nb_players = nb_players;
		network = gameObject.GetComponent<MadNetwork>();
		network.InitGame(objects_limit);
	}

	// Use this for initialization
	void Start () {
		
		motherships = GameObject.FindGameObjectsWithTag("Mothership");
		GameObject[] smallship_array = GameObject.FindGameObjectsWithTag("Smallship");
		foreach (GameObject smallship in smallship_array) {
			int id = smallship.GetComponent<SmallShip>().player_id;
			// Each ship's slot is its player_id, so two ships with the same id leave only the last
			// one found.
			smallships[id] = smallship;
		}
		
		if (TheGame.is_new) {
			StartGame();
		} else {
			JoinGame();
		}

		Debug.Log("Objects in level: " + game_state.nb_objects);
	}
	
	// Update is called once per frame
	void Update () {
		foreach (SmallShipState state in game_state.smallships) {
			if (state.active) {
				GameObject smallship = smallships[state.player_id];
				// Only ships that are hidden but alive in the state are turned back on and placed
				// at their state position and heading.
				if (smallship && !smallship.activeSelf && state.alive) {
					smallship.SetActive(true);
					smallship.transform.position = state.position;
					smallship.transform.eulerAngles = new Vector3(0, 0, state.orientation);
				}
			}
		}

		// Check for losing level
		if (!game_state.motherships[0].alive) {
			// Counts time since the first mothership died, and the losing scene loads once it
			// passes three seconds.
			change_level_timer += Time.deltaTime;
			if (change_level_timer > 3.0f) {
				Application.LoadLevel("LosingScreen");
			}
		}

		if (Input.GetKeyDown("escape")) {
			Application.LoadLevel("TitleScreen");
		}
	}

	public void StartGame() {
		network.StartGame();
		TheCamera.Get().GetComponent<TheCamera>().Init();
	}

	public void JoinGame() {

	}

	/// <summary>
	/// Unknown names return null. Known names are loaded with Resources.Load on the first request
	/// and cached by path, so later calls return the same object.
	/// </summary>
	static public GameObject GrabPrefab(string object_type) {
		string path = string.Empty;
		if (object_type == "Bullet") { path = "Prefabs/Generated/Bullet"; }
		if (object_type == "Bullet-Enemy") { path = "Prefabs/Generated/Bullet-Enemy"; }
		if (object_type == "Asteroid") { path = "Prefabs/Asteroid"; }
		if (object_type == "AsteroidDestruct") { path = "Prefabs/AsteroidDestruct"; }
		if (object_type == "AsteroidSpawn") { path = "Prefabs/AsteroidSpawn"; }
		if (object_type == "DogScout") { path = "Prefabs/DogScout"; }
		if (object_type == "DogScout-Shield") { path = "Prefabs/DogScout-Shield"; }
		if (object_type == "DogScout-Bully") { path = "Prefabs/DogScout-Bully"; }
		if (object_type == "DogShield") { path = "Prefabs/Generated/DogShield"; }
		if (object_type == "ShipShield") { path = "Prefabs/Generated/ShipShield"; }
		if (object_type == "MotherShield") { path = "Prefabs/Generated/MotherShield"; }
		if (object_type == "DogRange") { path = "Prefabs/Generated/DogRange"; }
		if (object_type == "Explosion") { path = "Prefabs/Generated/Explosion"; }
		if (object_type == "Beam") { path = "Prefabs/Generated/Beam"; }
		if (object_type == "SuperCanon") { path = "Prefabs/Generated/SuperCanonBeam"; }
		if (object_type == "PowerupHealth") { path = "Prefabs/PowerupHealth"; }
		if (object_type == "PowerupEnergy") { path = "Prefabs/PowerupEnergy"; }
		if (object_type == "Blackhole") { path = "Prefabs/Blackhole"; }
		if (object_type == "GravityRange") { path = "Prefabs/Generated/GravityRange"; }
		if (object_type == "PushVisual") { path = "Prefabs/Generated/PushVisual"; }
		if (object_type == "WrackingBallVisual") { path = "Prefabs/Generated/WrackingBallVisual"; }
		if (object_type == "SuperCanonVisual") { path = "Prefabs/Generated/SuperCanonVisual"; }
		// The cache is static, so loaded prefabs stay cached across level loads.
		if (path != string.Empty) {
			if (!prefabs.ContainsKey(path)) {
				prefabs[path] = Resources.Load(path) as GameObject;
			}
			return prefabs[path];
		}
		return null;
	}
}
