using UnityEngine;

// A shield; team_id is the team it belongs to.
public class Shield : MonoBehaviour {

	public int team_id;
}
