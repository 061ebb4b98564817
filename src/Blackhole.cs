/*
 * Drives a black hole's visuals from shared state. Start spawns a gravity-range effect sized from
 * the object's detect range. Update copies position and scale, spins it slowly, and destroys both
 * the effect and itself when the state goes inactive.
 */
using UnityEngine;

public class Blackhole : MonoBehaviour {
	public float gravity_power;
	public float gravity_range;
	public float mothership_damage;
	
	private int object_id;
	private GameObject gravity_range_fx;
	
	void Start () {
		object_id = GetComponent<MadNetworkComponent>().object_id;
		
		if (object_id >= 0) {
			ObjectState state = TheGame.game_state.objects[object_id];
			gravity_range_fx = GameObject.Instantiate(TheGame.GrabPrefab("GravityRange")) as GameObject;
			gravity_range_fx.transform.position = transform.position;
			// Scale is detect_range times 0.4 on every axis, so a range of 10 gives scale 4.
			gravity_range_fx.transform.localScale = (state.detect_range * 0.4f) * new Vector3(1,1,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		ObjectState state = TheGame.game_state.objects[object_id];
		transform.position = state.position;
		transform.localScale = state.scale;
		// Rotates -9 degrees per second about Z (-90 times 0.1).
		transform.Rotate(Vector3.forward * -90 * Time.deltaTime * 0.1f);
		
		if (!state.active) {
			Destroy(gravity_range_fx);
			Destroy(gameObject);
		}
	}
}
