/*
 * Mirrors one entry of the shared game state onto a scene object. Start looks up the entry by the
 * network component's id, applies its scale and may add a range marker and a network-spawned
 * shield. Update copies position and facing from the state each frame, keeps both attachments with
 * it, shakes briefly on health loss, and tears everything down once the state goes inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class DogScout : MonoBehaviour {


	public float acceleration;
	public float max_speed;

	public float rotate_speed;

	public float intertia_slowdown;

	public float detect_range;
	public float shoot_range;

	public float shoot_accuracy_error;
	public float shoot_bullet_speed;
	public float shoot_coldown;

	public float health;

	public bool has_shield;

	private int object_id;

	private GameObject shield;
	private GameObject range_vision;

	private float prev_health;
	private float hit_anim_timer;

	// Use this for initialization
	void Start () {
		object_id = GetComponent<MadNetworkComponent>().object_id;

		// A negative id skips all setup, so no marker or shield is created.
		if (object_id >= 0) {
			ObjectState state = TheGame.game_state.objects[object_id];
			transform.localScale = state.scale;

			if (state.detect_range < 30) {
				range_vision = Instantiate (TheGame.GrabPrefab ("DogRange")) as GameObject;
				range_vision.transform.position = transform.position;
				// Marker scale is detect_range times 0.4, so a range of 10 gives a scale of 4.
				range_vision.transform.localScale = state.detect_range * 0.4f * (new Vector3 (1, 1, 1));
			}

			if (state.custom_value_1 == "shield") {
				GameObject shieldBull = TheGame.GrabPrefab ("DogShield");
				shieldBull.GetComponent<Shield> ().team_id = state.team_id;
				shield = MadNetwork.Instanciate (shieldBull, transform.position, Quaternion.AngleAxis (0, Vector3.forward));
			}

		}



	}

	// Update is called once per frame
	void Update () {

		ObjectState state = TheGame.game_state.objects[object_id];
		state.lifetime += Time.deltaTime;

		transform.position = state.position;
		transform.eulerAngles = new Vector3 (0, 0, state.orientation);

		if (shield != null) {
			shield.transform.position = transform.position;
			shield.transform.rotation = transform.rotation;
			// Applied after copying rotation, this puts the shield 0.5 units along the dog's own x
			// axis.
			shield.transform.Translate (0.5f, 0, 0);
		}

		if (!state.active) {

			if (shield != null) {
				Destroy(shield);
			}

			GameObject expl = (GameObject)Instantiate (TheGame.GrabPrefab ("Explosion"), transform.position, Quaternion.identity);
			expl.transform.localScale = expl.transform.localScale * 0.5f;

			if (range_vision != null) {
				Destroy(range_vision);
			}

			// Destroy takes effect at the end of the frame, so the rest of Update still runs this
			// frame.
			Destroy(gameObject);
		}

		if (range_vision != null) {
			range_vision.transform.position = transform.position;
		}

		// While a shake is running, further health drops don't restart it.
		if (hit_anim_timer <= 0 && state.health < prev_health) {
			hit_anim_timer = 0.5f;
		}
		prev_health = state.health;
		if (hit_anim_timer > 0) {
			hit_anim_timer -= Time.deltaTime;

			// At 16π radians per second the sine repeats every 1/8 s, giving four sways of up to
			// 0.02 units over the 0.5 s timer.
			float magnitude = Mathf.Sin(hit_anim_timer*16*Mathf.PI)*0.02f;
			transform.position = state.position + new Vector3(magnitude, 0, 0);
		}

	}
}
