/*
 * Draws a straight line between two positions with a LineRenderer, shown only while active and
 * while the endpoints differ.
 */
using UnityEngine;

public class Beam : MonoBehaviour { 

	public bool active;
	public Vector3 startPos, endPos;
	public float width;

	LineRenderer lineRender;

	// Use this for initialization
	void Start () {
		lineRender = gameObject.GetComponent<LineRenderer>();
		lineRender.SetWidth(width, width);
	}
	
	// Update is called once per frame
	void Update () {
		if (active && startPos != endPos) {
			// Both endpoints are placed at z = -1 whatever their own z values.
			Vector3 from = new Vector3(startPos.x, startPos.y, -1);
			Vector3 to = new Vector3(endPos.x, endPos.y, -1);
			lineRender.SetPosition (0, from);
			lineRender.SetPosition(1, to);
			// Width is reapplied every frame, so changes to width after Start still take effect.
			lineRender.SetWidth(width, width);			
			lineRender.enabled = true;
		} else {
			lineRender.enabled = false;
		}
	}
}
