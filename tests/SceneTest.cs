using UnityEngine;

// Each test starts on an empty scene, as after a fresh install.
public abstract class SceneTest
{
    protected SceneTest() { Host.Reset(); }

    // The ball as a level holds it.
    protected static GameObject Ball()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<PlayerController>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        player.AddComponent<CircleCollider2D>();
        return player;
    }
}
