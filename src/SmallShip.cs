using UnityEngine;

// Marks a small ship; player_id picks its SmallShipState.
public class SmallShip : MonoBehaviour {

	public int player_id;
}
