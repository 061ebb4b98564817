using UnityEngine;

// The shared state of one player's small ship, with the controls its player sets.
public class SmallShipState {

	public int player_id;
	public bool active;
	public bool alive;
	public Vector3 position;
	public float orientation;
	public float control_rotation;
	public float control_power;
	public float control_fire;
	public float control_boost;
	public float control_beam;
	public float control_ability_1;
	public float control_ability_2;
	public float control_ability_3;
	public float control_ability_4;
}
