/*
 * Handles a rate button: pressing it turns on the colliders of the objects tagged mb and rs, and
 * releasing it opens this app's store page and hides the object tagged rateus.
 */
using System;
using UnityEngine;

[Serializable]
public class rateus : MonoBehaviour
{
	private GameObject gameover;

	private GameObject rateusWindow;

	private GameObject GMmenuButton;

	private GameObject GMrestartButton;

	public virtual void Start()
	{
		gameover = GameObject.FindWithTag("GameOver");
		rateusWindow = GameObject.FindWithTag("rateus");
		GMmenuButton = GameObject.FindWithTag("mb");
		GMrestartButton = GameObject.FindWithTag("rs");
	}

	public virtual void OnMouseDown()
	{
		((Collider2D)GMmenuButton.GetComponent(typeof(Collider2D))).enabled = true;
		((Collider2D)GMrestartButton.GetComponent(typeof(Collider2D))).enabled = true;
	}

	public virtual void OnMouseUp()
	{
		// The market URI built from the running app's identifier opens its store listing on
		// Android devices.
		Application.OpenURL("market://details?id=" + Application.identifier);
		rateusWindow.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
