/*
 * Moves the camera toward the average position of the live ships, clamped so the view stays inside
 * the bounds collider. Init reads those bounds from TheCameraBound and snaps straight to the
 * target; TheGame.StartGame calls it. Update eases toward the target each frame and writes the
 * result to the game state only while the first mothership is active. Get returns the GameObject
 * stored in Awake.
 */
using UnityEngine;

public class TheCamera : MonoBehaviour {

	private static GameObject instance;

	/// <summary>
	/// Camera travel speed in units per second when the target is more than one unit away.
	/// </summary>
	private float move_speed = 5.0f;
	private Vector3 top_corner = new Vector3(20, 20, 0);
	private Vector3 bottom_corner = new Vector3(-20, -20, 0);

	void Awake() {
		instance = gameObject;
	}

	/// <summary>
	/// The ±20 default bounds stay in use when the bound object has no Collider2D.
	/// </summary>
	public void Init() {
		Collider2D collider = TheCameraBound.Get().GetComponent<Collider2D>();
		if ( collider ) {
			bottom_corner = collider.bounds.min;
			top_corner = collider.bounds.max;
		}
		Vector3 target_pos = FindTargetPos();
		transform.position = new Vector3(target_pos.x, target_pos.y, transform.position.z);
	}

	// Update is called once per frame
	void Update () {
		MotherShipState mother = TheGame.game_state.motherships[0];
		Vector3 target_pos = FindTargetPos();
		Vector3 delta_pos = target_pos - transform.position;
		// Cap the speed
		if (delta_pos.magnitude > 1.0f) {
			// Offsets longer than one unit are normalised, so the camera moves at most move_speed
			// units per second and slows proportionally when closer.
			delta_pos.Normalize();
		}
		Vector3 final_pos = transform.position + delta_pos * move_speed * Time.deltaTime;
		// While the first mothership is inactive, the camera holds its position.
		if (mother.active) {
			transform.position = new Vector3(final_pos.x, final_pos.y, transform.position.z);
			// Update camera position on the game state
			TheGame.game_state.camera_pos = transform.position;
		}
	}

	private Vector3 FindTargetPos() {
		MotherShipState mother = TheGame.game_state.motherships[0];
		int player_count = 0;
		Vector3 center = Vector3.zero;
		foreach (SmallShipState smallship in TheGame.game_state.smallships ) {
			if (smallship.alive) {
				center += smallship.position;
				player_count++;
			}
		}
		// Include the mothership while alive, or when no smallships are alive
		if (mother.alive || player_count == 0) {
			center += mother.position;
			player_count++;
		}
		// Center the camera on all the objects
		Vector3 target_pos = center / player_count;
		// Check if it extends outside the bounds
		Camera camera = gameObject.GetComponent<Camera>();
		// Calculate camera bounds
		float orthoSize = camera.orthographicSize;
		// The half-width of the view is the orthographic size times the aspect: size 5 at aspect
		// 16/9 gives about 8.9.
		float horzExtent = orthoSize * camera.aspect;
		Vector3 cameraMin = new Vector3(target_pos.x - horzExtent, target_pos.y - orthoSize, 0);
		Vector3 cameraMax = new Vector3(target_pos.x + horzExtent, target_pos.y + orthoSize, 0);
		float camera_extend_x = 0;
		float camera_extend_y = 0;
		// Any overshoot past a bound is subtracted from the target, which shifts the view back
		// inside. A cameraMin.x of -25 with a bottom bound of -20 gives -5, moving the target 5
		// units right. If the view is wider than the bounds, the max side is checked last and
		// wins.
		if (cameraMin.x < bottom_corner.x) {
			camera_extend_x = cameraMin.x - bottom_corner.x;
		}
		if (cameraMax.x > top_corner.x) {
			camera_extend_x = cameraMax.x - top_corner.x;
		}
		if (cameraMin.y < bottom_corner.y) {
			camera_extend_y = cameraMin.y - bottom_corner.y;
		}
		if (cameraMax.y > top_corner.y) {
			camera_extend_y = cameraMax.y - top_corner.y;
		}
		target_pos.Set(target_pos.x - camera_extend_x, target_pos.y - camera_extend_y, target_pos.z);

		return target_pos;
	}

	static public GameObject Get() {
		return instance;
	}
}
