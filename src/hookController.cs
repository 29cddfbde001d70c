/*
 * Runs a grabbing tool's pick-and-drop cycle from trigger contact. Touching sand with the top
 * slider under 20 picks: the three tool sliders snap to a fixed pose, a sound plays, the screen
 * fades and the level's marker appears. A later contact with the top slider above 60 drops, at
 * bounds on level 1 and at the truck area on levels 3, 5, 6 and 8, where any other contact loses
 * instead. The flags once and destCheck gate each step, and nothing here clears them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class hookController : MonoBehaviour {
	/// <summary>
	/// Set by the first pick; every drop and loss branch requires it, so nothing counts before sand
	/// is picked.
	/// </summary>
	bool once = false;

	/// <summary>
	/// Set by whichever drop or loss branch fires first, which blocks all later ones for this
	/// instance.
	/// </summary>
	bool destCheck = false;

	GameObject controls;
	public GameObject truck;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs on every physics step while overlapping, so the flags, not the contact itself, keep
	/// each event from repeating.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag ("sand") && GameObject.Find ("SliderToolTop").GetComponent<Slider> ().value < 20 && once == false) {
			once = true;
			Debug.Log("collision");
			// Example: after a pick the top slider sits at -4, so a drop needs it moved back above
			// 60.
			GameObject.Find ("SliderToolBase").GetComponent<Slider> ().value = 7;
			GameObject.Find ("SliderToolTop").GetComponent<Slider> ().value = -4;
			GameObject.Find ("SliderToolMiddle").GetComponent<Slider> ().value = 25;
			GameObject.Find ("pickdropmp3").GetComponent<AudioSource> ().Play ();
			StartCoroutine (fade ());
			levelCheckWhenPick();
			// The manager gets destinationActivated here on the pick and again on the drop.
			GameObject.Find ("GameManager").SendMessage ("destinationActivated");
		}
		// On level 1 the drop target is tagged bounds. A drop counts only after a pick, and destCheck
		// lets it count only once.
		if (GameManager.Instance.CurrentLevel == 1) {
		if (other.gameObject.CompareTag ("bounds") && GameObject.Find ("SliderToolTop").GetComponent<Slider> ().value > 60 && destCheck == false && once == true) {
			destCheck = true;
			GameObject.Find ("pickdropmp3").GetComponent<AudioSource> ().Play ();
				GameObject.Find("level1Mat").GetComponent<MeshRenderer>().enabled =false;
			GameObject.Find ("GameManager").SendMessage ("destinationActivated");
		}
		}
		if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8) {
			// Both branches need destCheck false and test the truck tag in opposite ways, so at
			// most one fires for a contact.
			if (other.gameObject.CompareTag ("TruckLoadingArea") && GameObject.Find ("SliderToolTop").GetComponent<Slider> ().value > 60 && destCheck == false && once == true) {
				destCheck = true;
				GameManager.Instance.donewithDroping = true;
				GameObject.Find ("pickdropmp3").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("GameManager").SendMessage ("destinationActivated");
			}

			// After a pick, opening the tool above 60 against anything but the truck area loses
			// the level. destCheck ends this branch once the drop or the loss is counted.
			if (!other.gameObject.CompareTag ("TruckLoadingArea") && GameObject.Find ("SliderToolTop").GetComponent<Slider> ().value > 60 && once == true && destCheck == false) {
				destCheck = true;
				GameObject.Find("level1Mat").GetComponent<MeshRenderer>().enabled =false;
				GameManager.Instance.GameStatus = "Loose";
				GameObject.Find ("pickdropmp3").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("GameManager").SendMessage ("OnLevelStatus");
			}

		}

	}

	IEnumerator fade()
	{
		Fader.Instance.FadeIn (0.4f);
		// FadeOut starts 0.9 seconds after FadeIn, when the coroutine resumes in a later frame.
		yield return new WaitForSeconds (0.9f);
		Fader.Instance.FadeOut (0.8f);
	}

	void levelCheckWhenPick()
	{
				// Level 6 shows the marker but rescales no child.
				if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8) {
					GameObject.Find ("level1Mat").GetComponent<MeshRenderer> ().enabled = true;
						if (GameManager.Instance.CurrentLevel == 1) {
								GameObject.Find ("Level-1").transform.GetChild (0).transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
						}
						if (GameManager.Instance.CurrentLevel == 3) {
								GameObject.Find ("Level-3").transform.GetChild (0).transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
						}
						if (GameManager.Instance.CurrentLevel == 5) {
								GameObject.Find ("Level-5").transform.GetChild (0).transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
						}
						if (GameManager.Instance.CurrentLevel == 8) {
								GameObject.Find ("Level-8").transform.GetChild (0).transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
						}
				}
		}


	void levelCheckWhenDrop()
	{
			if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8) {
				GameObject.Find ("level1Mat").GetComponent<MeshRenderer> ().enabled = false;
			}
	}
}
