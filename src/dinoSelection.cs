using UnityEngine;
using UnityEngine.UI;

public class dinoSelection : MonoBehaviour {

	public GameObject[] groupLevls;
	/// <summary>
	/// Index of the visible group, 0 to 2, starting at 0.
	/// </summary>
	private int count;
	private int price;

	public GameObject buy;
	public GameObject play;

	// Use this for initialization
	void Start () {
		groupLevls [0].SetActive (true);
		GameObject.Find ("coin").GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("coins");
		priceFun (count);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void navBack()
	{
		// At group 0 nothing moves, but the price is still refreshed.
		if (count == 1) {
			count = 0;
			groupLevls [0].SetActive (true);
			groupLevls [1].SetActive (false);
			groupLevls [2].SetActive (false);
		}
		else if (count == 2) {
			count = 1;
			groupLevls [0].SetActive (false);
			groupLevls [1].SetActive (true);
			groupLevls [2].SetActive (false);
		}
		priceFun (count);
		dinosourUnlockFun (count);
	}
	public void navNext()
	{
		// At group 2 nothing moves, but the price is still refreshed.
		if (count == 0) {
			count = 1;
			groupLevls [0].SetActive (false);
			groupLevls [1].SetActive (true);
			groupLevls [2].SetActive (false);
		}
		else if (count == 1) {
			count = 2;
			groupLevls [0].SetActive (false);
			groupLevls [1].SetActive (false);
			groupLevls [2].SetActive (true);
		}
		priceFun (count);
		dinosourUnlockFun (count);
	}

	/// <summary>
	/// Group 0 is free, 1 costs 1200 and 2 costs 2000. Any other index keeps the previous price.
	/// </summary>
	void priceFun(int k)
	{
		if (k == 0) {
			price = 0;
				}
		if (k == 1) {
			price = 1200;
				}
		if (k == 2) {
			price = 2000;
				}
		GameObject.Find ("Price").GetComponent<Text> ().text = ""+price;
	}

	/// <summary>
	/// Takes the shown group's price off the saved coins and unlocks it; with too few coins nothing
	/// changes.
	/// </summary>
	public void buyButton()
	{
		int coins = PlayerPrefs.GetInt ("coins");
		if (coins >= price) {
			PlayerPrefs.SetInt ("coins", coins - price);
			PlayerPrefs.SetInt ("group" + count, 1);
			GameObject.Find ("coin").GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("coins");
			dinosourUnlockFun (count);
		}
	}

		/// <summary>
		/// Play shows for an unlocked group, Buy for a locked one; group 0 is always unlocked.
		/// </summary>
		void dinosourUnlockFun(int k)
		{
			bool unlocked = k == 0 || PlayerPrefs.GetInt ("group" + k) == 1;
			play.SetActive (unlocked);
			buy.SetActive (!unlocked);
		}
	public void BackBtn()
	{
		// Scene indices follow the build order.
		Application.LoadLevel (1);
	}
	public void PlayBtn()
	{
		Application.LoadLevel (2);
	}
	public void GameQuit()
	{
		Application.Quit ();
	}
}
