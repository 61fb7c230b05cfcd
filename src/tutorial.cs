/*
 * Runs a tutorial hint: a hand is shown at start, hidden on any tap, and shown again after a tap
 * once the player stops moving. Each frame it also draws a line from the player to the circle when
 * the player's target count is 100, or to the enemy when it is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorial : MonoBehaviour
{
	public GameObject Player;

	public GameObject enemy;

	public GameObject circle;

	public GameObject hand;

	public PlayerController playerController;

	public LineRenderer lR;

	private bool tapped;

	private bool check2;

	public virtual void Start()
	{
		check2 = true;
		hand.SetActive(true);
		playerController = (PlayerController)Player.GetComponent(typeof(PlayerController));
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			hand.SetActive(false);
			tapped = true;
		}
		if (playerController.numberOfTargets == 100)
		{
			// The hint returns only when both velocity components are exactly zero, no tap began
			// this frame, and a tap was seen since it was last shown.
			if (((Rigidbody2D)Player.GetComponent(typeof(Rigidbody2D))).velocity.y == 0f && ((Rigidbody2D)Player.GetComponent(typeof(Rigidbody2D))).velocity.x == 0f && !Input.GetMouseButtonDown(0) && tapped && check2)
			{
				hand.SetActive(true);
				tapped = false;
			}
			lR.SetPosition(0, Player.transform.position);
			lR.SetPosition(1, circle.transform.position);
		}
		else if (playerController.numberOfTargets == 1)
		{
			lR.SetPosition(0, Player.transform.position);
			lR.SetPosition(1, enemy.transform.position);
		}
	}

	public virtual void Main()
	{
	}
}
