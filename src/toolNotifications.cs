using UnityEngine;

/// <summary>
/// Holds no state; both Unity callbacks are empty.
/// </summary>
public class toolNotifications : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
