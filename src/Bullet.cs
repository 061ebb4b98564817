/*
 * Follows a networked bullet's shared position and orientation while it is active, and destroys
 * the bullet once it is inactive. Only the machine with authority marks a bullet inactive when it
 * leaves every camera's view.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	private int object_id;

	// Use this for initialization
	void Start () {
		object_id = gameObject.GetComponent<MadNetworkComponent>().object_id;
	}
	
	// Update is called once per frame
	void Update () 
	{
		ObjectState state = TheGame.game_state.objects[object_id];
		if (state.active) {
			transform.position = state.position;
			transform.eulerAngles = new Vector3(0, 0, state.orientation);
		} else {

			Destroy(gameObject);
			transform.position = new Vector3 (99990.0f, 99990.0f, 0);
		}
	}

	void OnBecameInvisible() {
		if (MadNetwork.has_authority) {
			TheGame.game_state.objects[object_id].active = false;
		}
	}
}
