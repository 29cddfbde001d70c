/*
 * Moves a passenger toward the target-tagged object, or straight ahead when gyroscopicStatus is
 * set, and removes it on reaching a door.
 */
using UnityEngine;

public class walkPassengers : MonoBehaviour
{
	bool isStartmovement = false;
	float speed;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!GameManager.Instance.gyroscopicStatus) {
			// MoveTowards at 3 units per second stops on the target instead of passing it.
			float step = 3f * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, GameObject.FindGameObjectWithTag ("target").transform.position, step);
			transform.LookAt (GameObject.FindGameObjectWithTag ("target").transform);
		} else
						transform.Translate (new Vector3 (0, 0, 0.8f) * Time.deltaTime);
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("door")) {
			Destroy (gameObject);
				}

	}
}
