using UnityEngine;
using UnityEngine.UI;

public class menuads : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// String lookup: showad must keep this exact name.
		Invoke ("showad", 1);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void showad ()
	{
		
		AdHandler.GetInstance ().showInterstatial (true);
	}

}
