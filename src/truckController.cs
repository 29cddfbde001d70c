using UnityEngine;

public class truckController : MonoBehaviour {

	bool once = false;

		int Goals;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		void OnTriggerEnter(Collider other)
		{
		// once stops repeat reports. This sends OnLevelStatus, while hurdleStatus sends
		// OnLevelCheck.
		if (other.gameObject.CompareTag ("Player") && once == false) 
		{
			once=true;
			GameManager.Instance.GameStatus="Loose";
			GameObject.Find ("GameManager").SendMessage ("OnLevelStatus");
		}
		}
}
