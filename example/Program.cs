// Does the host's part for one level, as Unity would: builds the ball, the start point and the aim
// line prefab from the game's own components, then steps frames while the mouse presses, drags and
// releases, and prints the ball's velocity after the shot.
using System;
using UnityEngine;

GameObject player = new GameObject("Player");
player.tag = "Player";
PlayerController controller = player.AddComponent<PlayerController>();
player.AddComponent<Rigidbody2D>();
player.AddComponent<SpriteRenderer>();
player.AddComponent<AudioSource>();
player.AddComponent<CircleCollider2D>();
new GameObject("StartPos");
controller.line = Host.Prefab("Line");
controller.line.AddComponent<LineController>();

Host.Press(2, 1);
Host.Step();
Host.Drag(1.5f, 0.5f);
Host.Drag(1, 0);
Host.Release();
Console.WriteLine("velocity after the shot: " + player.GetComponent<Rigidbody2D>().velocity);
