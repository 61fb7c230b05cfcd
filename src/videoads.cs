/*
 * Makes this object a video-ad button: it tags itself VDBTN, shrinks and greys while pressed, and
 * on release restores its look, sets time scale to 1 and asks the object tagged adhandler to show
 * a video.
 */
using System;
using UnityEngine;

[Serializable]
public class videoads : MonoBehaviour
{
	public virtual void Start()
	{
		gameObject.tag = "VDBTN";
	}

	public virtual void Update()
	{
	}

	public virtual void SetAdButton()
	{
		gameObject.tag = "VDBTN";
		GameObject.FindWithTag("adhandler").SendMessage("set_VideoAdButton");
	}

	public virtual void OnMouseDown()
	{
		// Pressed look is scale 0.35 with a grey tint; release returns it to scale 0.4 and white.
		gameObject.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = new Color(0.7f, 0.7f, 0.7f, 1);
	}

	public virtual void OnMouseUp()
	{
		// Game time runs at normal speed again before the video request is sent.
		Time.timeScale = 1;
		gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.white;
		Debug.Log("attemptsAdd");
		GameObject.FindWithTag("adhandler").SendMessage("show_Video");
	}

	public virtual void Main()
	{
	}
}
