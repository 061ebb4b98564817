using UnityEngine;

/// <summary>
/// Marks the object whose collider sets the camera limits; the camera reads it through Get.
/// </summary>
public class TheCameraBound : MonoBehaviour {

	private static GameObject instance;

	/// <summary>
	/// The instance is set in Awake so that TheCamera.Init, called from TheGame.Start, can find it.
	/// </summary>
	void Awake() {
		instance = gameObject;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	static public GameObject Get() {
		return instance;
	}
}
