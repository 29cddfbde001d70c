using UnityEngine;

public class rotateRing : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees per frame, so the speed depends on frame rate: 60 fps gives 120°/s.
		transform.Rotate(2.0f,0,0);
	}
}
