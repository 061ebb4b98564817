using UnityEngine;

// Marks a mothership, for regions that react to it.
public class Mothership : MonoBehaviour {
}
