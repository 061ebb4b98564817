using UnityEngine;

public class QuinnsLevel : MonoBehaviour {

	public string[] Dialogue;
	public float[] DialogueTime;
	/// <summary>
	/// The three arrays are walked in time order; each time list must be ascending or later entries
	/// wait on earlier ones.
	/// </summary>
	public float[] HideTime; // The index needs to match up to the dialoge
	CatCommaderUI CatCUI; 	

	float Timer;
	int dialogID;
	int hideID;

	// Use this for initialization
	void Start () {
		CatCUI = CatCommaderUI.instance;
		// Needs at least one dialogue entry, and CatCommaderUI.Awake must run before this.
		CatCUI.ChangeText(Dialogue[0]);
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime;

		if (dialogID < Dialogue.Length && Timer > DialogueTime[dialogID]) {
			CatCUI.Show();
			CatCUI.ChangeText(Dialogue[dialogID]);
			dialogID++;
		}
		if (hideID < HideTime.Length && Timer > HideTime[hideID]) {
			CatCUI.Hide ();
			hideID++;
		}
	}
}
