/*
 * Swallows the ball into a funnel and then reloads the current scene. Update disables the ball's
 * PlayerController and enables col once the ball is within 0.85 units. While the ball stays in the
 * trigger, it is pinned to the centre, made kinematic, shrunk and darkened until its red channel
 * reaches zero. That point sets swallowed, opens the curtain and starts the timer. The scene
 * reloads either when the timer falls to 0.1, or, while the ball is still in the trigger, when the
 * cloud's x scale reaches 3.9.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class FunnelController : MonoBehaviour
{
    public GameObject player, col;
    public GameObject curtainOpen;
    public GameObject cloud;
    bool swallowing = true;
    bool soundPending = true;
    /// <summary>
    /// This is public, so a value set in the Inspector replaces the default of 2. Because the
    /// reload fires at 0.1, the default gives a wait of about 1.9 seconds.
    /// </summary>
    public float timer = 2;
    bool swallowed;
    void Update()
    {

        if (Vector2.Distance(player.transform.position, gameObject.transform.position) < 0.85f)
        {
            col.SetActive(true);
            ((Behaviour)player.GetComponent(typeof(PlayerController))).enabled = false;
        }
        // Counts down only once the ball is swallowed, so the reload waits for the curtain however
        // late it arrives.
        if (swallowed == true)
            timer -= Time.deltaTime;
        if (swallowed == true)
            if (timer <= 0.1f)
            {
                Debug.Log("restart");
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }

    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            if (swallowing)
            {
                // soundPending makes the sound play only once per scene load.
                if (PlayerPrefs.GetInt("SoundBoolean")==0 && soundPending)
                {
                    ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
                    soundPending = false;
                }
                player.transform.position = gameObject.transform.position;
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).isKinematic = true;
                // Scale drops by 0.01 and red by 0.07 on each physics step the ball stays inside.
                // From a red of 1, it takes 15 steps for red to reach zero or below.
                player.transform.localScale = player.transform.localScale - new Vector3(0.01f, 0.01f, 0.01f);
                ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color = ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color - new Color(0.07f, 0.07f, 0.07f, 0);
            }
            // Red at or below zero ends the suck-in once: swallowing goes false, which stops
            // further shrinking and arms the timed reload.
            if (((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color.r <= 0 && swallowing)
            {
                player.transform.position = gameObject.transform.position;
                swallowing = false;
                curtainOpen.SetActive(true);
                swallowed = true;
            }
            if (cloud.transform.localScale.x >= 3.9f && swallowing == false)
            {
                Debug.Log("restart");
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }

    }
    void Main()
    {
    }
}
