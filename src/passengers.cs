/*
 * Watches a vehicle's trigger contacts for stops. A stop text shows while inside a pick or drop
 * zone, and each zone registers once when the speed slider is under 2, sending PickupDestination
 * to the manager; touching a gameover object loses the level once.
 */
using UnityEngine;
using UnityEngine.UI;

public class passengers : MonoBehaviour {

	bool isPick=false;
	bool isDrop=false;
	bool isExitPick=false;
	bool isExitDrop=false;
	bool gameover;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("gameover") && gameover==false) {
			gameover=true;
			GameManager.Instance.GameStatus="Loose";
			GameObject.Find ("GameManager").SendMessage ("OnLevelCheck");
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag ("pick")) {
			GameObject.Find("stop").GetComponent<Text>().enabled=true;
		}
		if (other.gameObject.CompareTag ("drop")) {
			GameObject.Find("stop").GetComponent<Text>().enabled=true;
		}
		
		// Pick is tested first, so a contact tagged pick never reaches the drop test; picking also
		// disables the pickgameover collider.
		if (other.gameObject.CompareTag ("pick") && isPick==false && GameObject.Find ("SliderForTrainSpeed").GetComponent<Slider> ().value < 2) {
			isPick=true;
			GameObject.Find ("GameManager").SendMessage ("PickupDestination");
			GameObject.Find("pickgameover").GetComponent<BoxCollider>().enabled=false;
		}
		else if (other.gameObject.CompareTag ("drop") && isDrop==false && GameObject.Find ("SliderForTrainSpeed").GetComponent<Slider> ().value < 2) {
			isDrop=true;
			GameObject.Find ("GameManager").SendMessage ("PickupDestination");
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Leaving either zone hides the text again.
		if (other.gameObject.CompareTag ("pick")) {
			GameObject.Find("stop").GetComponent<Text>().enabled=false;
		}
		else if (other.gameObject.CompareTag ("drop")) {
			GameObject.Find("stop").GetComponent<Text>().enabled=false;
		}
	}
}
