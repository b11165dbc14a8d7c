using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	
	/// <summary>
	/// Reads Camera.main when the component starts.
	/// </summary>
	Camera cam;

	// Use this for initialization
	void Start () {
		cam = Camera.main;
		}
	
	// Update is called once per frame
	void Update () {
		}

	void PlayerCam () {
		Transform player = cam.transform; 
		}

}
