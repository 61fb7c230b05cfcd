/*
 * Closes the rate-us popup when this object is clicked and turns the colliders on the objects
 * tagged mb and rs back on; all three objects are found by tag once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class later : MonoBehaviour
{
	private GameObject rateus;

	private GameObject GMmenuButton;

	private GameObject GMrestartButton;

	public virtual void Start()
	{
		// FindWithTag only finds active objects, so these must be active when Start runs or the
		// clicks below hit null references.
		rateus = GameObject.FindWithTag("rateus");
		GMmenuButton = GameObject.FindWithTag("mb");
		GMrestartButton = GameObject.FindWithTag("rs");
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseDown()
	{
		rateus.SetActive(false);
		((Collider2D)GMmenuButton.GetComponent(typeof(Collider2D))).enabled = true;
		((Collider2D)GMrestartButton.GetComponent(typeof(Collider2D))).enabled = true;
	}

	public virtual void Main()
	{
	}
}
