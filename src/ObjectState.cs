using UnityEngine;

// The shared state of one networked object, which its view follows.
public class ObjectState {

	public Vector3 position;
	public float orientation;
	public Vector3 scale;
	public float health;
	public bool active;
	public float detect_range;
	public string custom_value_1;
	public int team_id;
	public float lifetime;
}
