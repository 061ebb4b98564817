using UnityEngine;

public class Region : MonoBehaviour
{
	// Type of things to handle it
	public RegionType trigger_type;
	// Should it trigger only once?
	public bool trigger_once_only;

	// Callbacks
	public RegionDelegate OnTriggerEnter;

	public delegate void RegionDelegate(GameObject triggerer);

	private bool has_triggered;

	// Use this for initialization
	void Start () {
		// The sprite is cleared at start, so the region is visible only in the editor.
		gameObject.GetComponent<SpriteRenderer>().sprite = null;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D coll) 
	{
		// Only the authority machine fires region events, so spawns are not duplicated on clients.
		if (!MadNetwork.has_authority) { return; }
		// An event got triggered on the authority machine
		if ( (
			     (trigger_type == RegionType.smallship) 
		     && (coll.gameObject.GetComponent<SmallShip>()) )
		    || ( (trigger_type == RegionType.mothership)
		     && (coll.gameObject.GetComponent<Mothership>()) )
		    || ( (trigger_type == RegionType.all)
		     && 
		     (coll.gameObject.GetComponent<SmallShip>()
		      || coll.gameObject.GetComponent<Mothership>())))
		{
			// has_triggered is set on every match, but it matters only when trigger_once_only is
			// true.
			if ( (!trigger_once_only) || (!has_triggered)) {
				has_triggered = true;
				if (OnTriggerEnter != null) {
					OnTriggerEnter(coll.gameObject);
				}
			}
		}
	}
}
