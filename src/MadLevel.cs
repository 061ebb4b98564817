using UnityEngine;

public class MadLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find("RegionSpawn").GetComponent<Region>().OnTriggerEnter = OnSpawnEnter;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Spawns 20 scouts around the region, 8 units to each side and 5 above and below.
	/// </summary>
	void OnSpawnEnter(GameObject triggerer) {
		Vector3 spawn_range_pos = GameObject.Find("RegionSpawn").transform.position;
		GameObject dogscout = TheGame.GrabPrefab("DogScout");
		// This writes the range onto the shared prefab, so every later instance of it uses 99 as
		// well.
		dogscout.GetComponent<DogScout>().detect_range = 99.0f;
		for (int i=0; i < 6; ++i) {
			float x_pos = spawn_range_pos.x-8.0f;
			// (i-6)/4.0f is float division, so i=0..5 gives offsets -1.5 up to -0.25.
			float y_pos = spawn_range_pos.y + (i-6) / 4.0f;
			Vector3 scout_pos = new Vector3(x_pos,y_pos,0.0f);
			MadNetwork.Instanciate(dogscout,scout_pos,Quaternion.AngleAxis(0.0f,Vector3.zero));
		}
		for (int i=0; i < 6; ++i) {
			float x_pos = spawn_range_pos.x + 8.0f;
			float y_pos = spawn_range_pos.y + (i-6) / 4.0f;
			Vector3 scout_pos = new Vector3(x_pos,y_pos,0.0f);
			MadNetwork.Instanciate(dogscout,scout_pos,Quaternion.AngleAxis(0.0f,Vector3.zero));
		}
		for (int i=0; i < 4; ++i) {
			// With i=0..3 the offsets are -1.5 up to -0.75, so these four sit left of centre.
			float x_pos = spawn_range_pos.x + (i-6) / 4.0f;
			float y_pos = spawn_range_pos.y-5.0f;
			Vector3 scout_pos = new Vector3(x_pos,y_pos,0.0f);
			MadNetwork.Instanciate(dogscout,scout_pos,Quaternion.AngleAxis(0.0f,Vector3.zero));
		}
		for (int i=0; i < 4; ++i) {
			float x_pos = spawn_range_pos.x + (i-6) / 4.0f;
			float y_pos = spawn_range_pos.y+5.0f;
			Vector3 scout_pos = new Vector3(x_pos,y_pos,0.0f);
			MadNetwork.Instanciate(dogscout,scout_pos,Quaternion.AngleAxis(0.0f,Vector3.zero));
		}
	}
}
