using UnityEngine;

public class hurdleStatus : MonoBehaviour {
	
	bool isonce=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// isonce keeps a repeated overlap from reporting the loss twice.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("Player") && isonce==false) 
		{
			isonce=true;
			GameManager.Instance.GameStatus="Loose";
			GameObject.Find ("GameManager").SendMessage ("OnLevelCheck");
		}
	}

}
