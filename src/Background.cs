/*
 * Scrolls a background with the main camera. Each frame it follows the camera in X and Y while
 * keeping its own depth, and shifts the texture offset by camera position times speed.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	public float speed;
	private GameObject main_camera;

	// Use this for initialization
	void Start () {
		main_camera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		Camera camera = main_camera.GetComponent<Camera>();
		// With speed 0.1 and the camera at (50, 20), the texture offset is (5, 2).
		Vector2 offset = new Vector2(camera.transform.position.x * speed, camera.transform.position.y * speed);
		gameObject.GetComponent<Renderer>().material.mainTextureOffset = offset;
		transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, transform.position.z);
	}
}
