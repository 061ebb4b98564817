/*
 * Maps one player's keyboard and gamepad input onto the control fields of that player's
 * SmallShipState each frame. All controls are reset to zero, and then keys set fixed values. Each
 * stick is turned into a desired heading and compared with the ship's orientation to choose a turn
 * direction. The left stick also sets thrust when it points roughly where the ship faces.
 * Triggers, buttons and a final priority pass on abilities complete the state.
 */
using UnityEngine;

// This component should be on all smallship objects

public class PlayerControl : MonoBehaviour {

	public int player_id;
	public KeyCode UpKey;
	public KeyCode LeftKey;
	public KeyCode RightKey;
	public KeyCode DownKey;
	public KeyCode FireKey;
	public KeyCode DragKey;
	public KeyCode Ability1Key;
	public KeyCode Ability2Key;
	public KeyCode Ability3Key;
	public KeyCode Ability4Key;
	public KeyCode LeftBumper;
	public KeyCode RightBumper;
	public string LeftTrigger;
	public string RightTrigger;
	public string StickX;
	public string StickY;
	public string StickRightX;
	public string StickRightY;
	[Tooltip("X - Push Gun")]
	public KeyCode FireButton;
	[Tooltip("A - Shield")]
	public KeyCode DragButton;
	[Tooltip("B - Wrecking Ball")]
	public KeyCode AbilityButton;
	[Tooltip("Y - Super Canon")]
	public KeyCode SpecialButton;

	// Use this for initialization
	void Start () 
	{
		// Ships for players beyond nb_players are disabled, so Update never runs for those ids.
		if (player_id >= TheGame.nb_players) {
			gameObject.SetActive(false);
			return;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		SmallShipState state = TheGame.game_state.smallships[player_id];
		// Resetting first means a released input reads zero on the next frame, and later checks
		// only raise values.
		state.control_rotation = 0.0f;
		state.control_power = 0.0f;
		state.control_fire = 0.0f;
		state.control_boost = 0.0f;
		state.control_beam = 0.0f;
		state.control_ability_1 = 0.0f;
		state.control_ability_2 = 0.0f;
		state.control_ability_3 = 0.0f;
		state.control_ability_4 = 0.0f;

		// Keyboard controls
		if (Input.GetKey(LeftKey)) { state.control_rotation = 1.0f; }
		// If both Left and Right are held, Right wins because it is checked last; Down wins over
		// Up in the same way.
		if (Input.GetKey(RightKey)) { state.control_rotation = -1.0f; }
		if (Input.GetKey(UpKey)) { state.control_power = 1.0f; }
		if (Input.GetKey(DownKey)) { state.control_power = -1.0f; }
		if (Input.GetKey(DragKey)) { state.control_beam = 1.0f; }
		if(Input.GetKey(FireKey)) { state.control_fire = 1.0f; }
		if (Input.GetKey(Ability1Key)) { state.control_ability_1 = 1.0f; }
		if (Input.GetKey(Ability2Key)) { state.control_ability_2 = 1.0f; }
		if (Input.GetKey(Ability3Key)) { state.control_ability_3 = 1.0f; }
		if (Input.GetKey(Ability4Key)) { state.control_ability_4 = 1.0f; }

		float stick_x = 0.0f;
		float stick_y = 0.0f;
		float stick_strength = 0.0f;//sqrt(stick_x**2 + stick_y**2)
		//Gamepad controls (Right stick)
		stick_x = Input.GetAxis( StickRightX );
		// The Y axis is negated before the heading is computed.
		stick_y = -Input.GetAxis( StickRightY );
		stick_strength = new Vector3( stick_x, stick_y, 0.0f ).magnitude; 

		
		// Atan2 gives -180 to 180 degrees, and negative values are moved into 0 to 360: -90
		// becomes 270.
		float desired_orientation = Mathf.Rad2Deg * Mathf.Atan2( stick_y, stick_x );
		if ( desired_orientation < 0 ) {
			desired_orientation = 360 + desired_orientation;
		}
		// The difference is wrapped to -180..180 so the ship turns the short way. A heading of 10
		// with orientation 350 gives -340, which wraps to 20, so the ship turns positive.
		float angle_distance = desired_orientation-state.orientation;
		if (angle_distance > 180) {
			angle_distance-=360;
		}
		if (angle_distance < -180) {
			angle_distance+=360;
		}
		

		
		// The stick is ignored at strength 0.5 or less. Within 2 degrees of the heading no turn is
		// set, so any keyboard rotation stays.
		if( stick_strength > 0.5f ) {
			if(angle_distance < -2.0f) {
				state.control_rotation = -1.0f;
			}
			if(angle_distance > 2.0f) {
				state.control_rotation = 1.0f;
			}
		}

		//Gamepad controls (Left Stick) Movement
		stick_x = Input.GetAxis( StickX );
		stick_y = -Input.GetAxis( StickY );
		stick_strength = new Vector3( stick_x, stick_y, 0.0f ).magnitude; 

		desired_orientation = Mathf.Rad2Deg * Mathf.Atan2( stick_y, stick_x );
		if ( desired_orientation < 0 ) {
			desired_orientation = 360 + desired_orientation;
		}
		angle_distance = desired_orientation-state.orientation;
		if (angle_distance > 180) {
			angle_distance-=360;
		}
		if (angle_distance < -180) {
			angle_distance+=360;
		}

		if( stick_strength > 0.5f ) {
			// Thrust equals stick strength only when the target heading is within 45 degrees of
			// the ship's facing. A stick pointed behind the ship turns it without pushing it.
			if( Mathf.Abs(angle_distance) < 45.0f) {
				state.control_power = stick_strength;
			}
			if(angle_distance < -2.0f) {
				state.control_rotation = -1.0f;
			}
			if(angle_distance > 2.0f) {
				state.control_rotation = 1.0f;
			}
		}
		// Gamepad for  ability 3 and shooting
		if (Input.GetAxis(RightTrigger) > 0.5f) { state.control_fire = 1.0f; }

		// gamepad button ability 0 or 1, 2, 3
		if (Input.GetKey(DragButton)) { state.control_ability_1 = 1.0f; }
		if (Input.GetKey(AbilityButton)) { state.control_ability_2 = 1.0f; }
		if (Input.GetKey(FireButton)) { state.control_ability_3 = 1.0f; }
		if (Input.GetKey(SpecialButton)) { state.control_ability_4 = 1.0f; }

		//Boosting
		if(Input.GetKey( DragButton ) ) {
			// DragButton also drives ability 1 above, so one press sets both boost and ability 1.
			state.control_boost = 1.0f;
		}
		if(Input.GetAxis(LeftTrigger) > 0.5f) {
			state.control_beam = 1.0f;
		}

		// This is a priority pass in which a higher ability clears the lower ones, so only the
		// highest pressed ability remains. With abilities 2 and 4 held, only 4 is left.
		if (state.control_ability_4 > 0.5f) {
			state.control_ability_3 = 0;
			state.control_ability_2 = 0;
			state.control_ability_1 = 0;
		}

		if (state.control_ability_3 > 0.5f) {
			state.control_ability_2 = 0;
			state.control_ability_1 = 0;
		}

		if (state.control_ability_2 > 0.5f) {
			state.control_ability_1 = 0;
		}
	}
}
