using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	
	/// <summary>
	/// Reads Camera.main when the field is initialised.
	/// </summary>
	Camera cam = Camera.main;

	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
		}

	void PlayerCam () {
		Transform player = cam.transform; 
		}

}
