using UnityEngine;

// Marks an object shared through the network.
public class MadNetworkComponent : MonoBehaviour {

	// The object's slot in TheGame.game_state.objects; negative means no slot.
	public int object_id = -1;
}
