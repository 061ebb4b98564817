/*
 * Keeps an invisible spawn marker in step with its networked object: Start hides the sprite, and
 * each frame the position and Z rotation are copied from the shared object state at the network
 * id.
 */
using UnityEngine;

public class AsteroidSpawn : MonoBehaviour 
{
	public float speed;
	public float cooldown;
	public float cooldown_offset;
	public float lifespan;
	public float scale;
	public bool is_bouncy;
	
	private int object_id;
	
	// Use this for initialization
	void Start () 
	{
		object_id = GetComponent<MadNetworkComponent>().object_id;
		GetComponent<SpriteRenderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		ObjectState state = TheGame.game_state.objects[object_id];
		transform.position = state.position;
		transform.eulerAngles = new Vector3(0, 0, state.orientation);
	}
}
