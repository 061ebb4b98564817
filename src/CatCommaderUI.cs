/*
 * Slides a dialogue panel between its placed height and a spot 260 units lower. The panel is
 * reachable through the static instance set in Awake. Show and Hide only set a flag, and Update
 * then steps the panel by MoveSpeed each frame toward the matching end. ChangeText replaces the
 * child Text's string.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatCommaderUI : MonoBehaviour {

	public static CatCommaderUI instance;
	public float MoveSpeed;

	Text PlaceHolder;

	public bool MoveUp;
	float MinY;
	float yVal;

	// Use this for initialization
	void Awake(){
		instance = this;
	}

	void Start () {
		PlaceHolder = GetComponentInChildren<Text>();
		yVal = transform.position.y;
		// The panel starts lowered: yVal keeps the shown height and MinY the hidden one.
		transform.position += new Vector3(0, -260, 0);
		MinY = transform.position.y;
		MoveUp = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (MoveUp) {
			if (transform.position.y < yVal)
				transform.position += new Vector3(0,MoveSpeed,0);
		} else if (transform.position.y >= MinY) {
			transform.position -= new Vector3(0,MoveSpeed,0);
		}
	}	

	public void Show(){
		MoveUp = true;
	}

	public void Hide(){
		MoveUp = false;

	}

	public void ChangeText(string text){
		PlaceHolder.GetComponent<Text>().text = text;
	}
}
