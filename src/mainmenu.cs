/*
 * Button handlers for a menu screen that each play the attached sound, then open a store page or
 * load the Menu scene; ads are requested half a second after Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour {
		
	
	private AudioSource audio;


	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();

		// Invoke finds showad by its name string, so renaming that method silently stops the
		// delayed ad call.
		Invoke ("showad", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void RateUS ()
	{
		audio.Play ();
		Application.OpenURL ("market://details?id="+Application.identifier);
	}

	public void MoreGames ()
	{
		audio.Play ();
		Application.OpenURL ("http://play.google.com/store/apps/developer?id=TelvoLixStudio");
	}

	public void menu()
	{
		audio.Play ();
		SceneManager.LoadScene ("Menu");
	}

	public void showad()
	{
		AdHandler.GetInstance ().showInterstatial (true);
		AdHandler.GetInstance ().showAdmobBanner ();
	}
}
