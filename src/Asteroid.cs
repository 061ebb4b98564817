/*
 * Mirrors one networked object's shared state onto an asteroid. Start reads the id from the
 * network component and applies the stored scale. Update then copies position and Z rotation each
 * frame. Destructible asteroids swap to damaged sprites as health falls and remove themselves once
 * the shared state goes inactive.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour 
{	
	public float maxHealth;
	public bool isDestructible = false;
	public float orientation;
	public float move_speed;
	public GameObject rotate_center;
	public float 	 rotate_speed;
	public float 	 rotate_radius;
	public bool 	 is_bouncy;
	public Sprite 	 broken;
	public Sprite 	 broken2;
	
	private int object_id;
	
	// Use this for initialization
	void Start () 
	{
		object_id = GetComponent<MadNetworkComponent>().object_id;
		
		if (object_id >= 0) {
			ObjectState state = TheGame.game_state.objects[object_id];
			transform.localScale = state.scale;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		ObjectState state = TheGame.game_state.objects[object_id];
		transform.position = state.position;
		transform.eulerAngles = new Vector3(0, 0, state.orientation);
		if (isDestructible)
		{
			// Both checks run in order, so below 10 the second sprite wins: health 8 sets broken,
			// then broken2.
			if (state.health < 20.0f)
			{
				GetComponent<SpriteRenderer>().sprite = broken;
			}
			if (state.health < 10.0f)
			{
				GetComponent<SpriteRenderer>().sprite = broken2;
			}
			
			if (!state.active) {
				Destroy(gameObject);
			}	
		}
	}
}
