using UnityEngine;

public class playerCOl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("destination")) {
						GameObject.Find ("star").GetComponent<ParticleSystem> ().Play ();
						// Destroying the goal stops it from triggering again. The status is Win
						// before levelChecking is sent.
						Destroy (other.gameObject);
						GameManager.Instance.GameStatus = "Win";
						GameObject.Find ("GameManager").SendMessage ("levelChecking");
				}
	}
}
