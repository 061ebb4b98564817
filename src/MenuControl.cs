/*
 * Turns keyboard, d-pad, gamepad button and analog stick input into menu press flags for one
 * player. Update clears every flag and then sets them from key-down events, so each flag is true
 * only on the frame of a press. A stick push counts as one press and stays latched until both axes
 * return inside 0.5. Objects for players beyond TheGame.nb_players disable themselves in Start.
 */
using UnityEngine;

// This component should be on all menu objects

public class MenuControl : MonoBehaviour {

	public int player_id;
	public KeyCode UpKey;
	public KeyCode LeftKey;
	public KeyCode RightKey;
	public KeyCode DownKey;
	public KeyCode AcceptKey;
	public KeyCode CancelKey;
	public KeyCode UpDPad;
	public KeyCode LeftDPad;
	public KeyCode RightDPad;
	public KeyCode DownDPad;
	public KeyCode AcceptButton;
	public KeyCode CancelButton;
	public string StickX;
	public string StickY;

	/// <summary>
	/// Set only by Update, which clears it at the start of every frame.
	/// </summary>
	[HideInInspector]
	public bool press_accept;
	[HideInInspector]
	public bool press_cancel;
	[HideInInspector]
	public bool press_left;
	[HideInInspector]
	public bool press_right;
	[HideInInspector]
	public bool press_up;
	[HideInInspector]
	public bool press_down;

	/// <summary>
	/// Latched when the stick passes 0.5 on any axis, so holding the stick does not repeat presses.
	/// </summary>
	private bool stick_switch;

	// Use this for initialization
	void Start () 
	{
		// player_id is zero-based, so with 2 players only ids 0 and 1 stay active.
		if (player_id >= TheGame.nb_players) {
			gameObject.SetActive(false);
			return;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		press_left = false;
		press_right = false;
		press_up = false;
		press_down = false;
		press_accept = false;
		press_cancel = false;
		// Keyboard controls
		if (Input.GetKeyDown(LeftKey)) { press_left = true; }
		if (Input.GetKeyDown(RightKey)) { press_right = true; }
		if (Input.GetKeyDown(UpKey)) { press_up = true; }
		if (Input.GetKeyDown(DownKey)) { press_down = true; }
		if (Input.GetKeyDown(AcceptKey)) { press_accept = true; }
		if (Input.GetKeyDown(CancelKey)) { press_cancel = true; }

		// Analog stick
		if (!stick_switch) 
		{
			if (Input.GetAxis(StickX) <= -0.5f) { press_left = true; stick_switch = true; }
			if (Input.GetAxis(StickX) >= 0.5f) { press_right = true; stick_switch = true;}
			// A negative StickY counts as up.
			if (Input.GetAxis(StickY) <= -0.5f) { press_up = true; stick_switch = true; }
			if (Input.GetAxis(StickY) >= 0.5f) { press_down = true; stick_switch = true; }
		}
		// Reset it back to false
		if (Mathf.Abs(Input.GetAxis(StickX)) < 0.5f && Mathf.Abs(Input.GetAxis(StickY)) < 0.5f)
		{
			// This runs after the latch checks, so letting the stick return to centre re-arms it
			// on that same frame.
			stick_switch = false;
		}
		// Gamepad controls directional button
		if (Input.GetKeyDown(LeftDPad)) { press_left = true; }
		if (Input.GetKeyDown(RightDPad)) { press_right = true; }
		if (Input.GetKeyDown(UpDPad)) { press_up = true; }
		if (Input.GetKeyDown(DownDPad)) { press_down = true; }
		// Gamepad controls accept/cancel button
		if (Input.GetKeyDown(AcceptButton)) { press_accept = true; }
		if (Input.GetKeyDown(CancelButton)) { press_cancel = true; }
	}
}
