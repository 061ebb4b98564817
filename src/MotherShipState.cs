using UnityEngine;

// The shared state of one mothership.
public class MotherShipState {

	public bool active;
	public bool alive;
	public Vector3 position;
}
