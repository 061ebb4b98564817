using UnityEngine;

public class Explosion : MonoBehaviour {

	public float scale;
	public float scale_speed;

	private float lifetime;

	private Vector3 initialScale;

	// Use this for initialization
	void Start () {
		lifetime = 0.0f;
		initialScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		// Scale grows linearly with age; with scale_speed 1 and scale 1 it is doubled after one
		// second, and the object is removed after two seconds.
		lifetime += Time.deltaTime;
		transform.localScale = initialScale * (1.0f + lifetime*scale_speed) * scale;
		if (lifetime > 2.0f) {
			Destroy(gameObject);
		}
	}
}
