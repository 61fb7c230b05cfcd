/*
 * Gives the colliding Player object a fixed velocity boost of (15, 15), playing this object's
 * animation and, when SoundBoolean is 0, its sound. A cooldown timer then blocks repeat boosts.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class BoosterController : MonoBehaviour
{
    private float timer = 1;
    void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.tag == "Player" && timer <= 0)
        {
            if (PlayerPrefs.GetInt("SoundBoolean")==0)
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
            ((Animation)GetComponent(typeof(Animation))).Play();
            ((Rigidbody2D)collider.gameObject.GetComponent(typeof(Rigidbody2D))).velocity = ((Rigidbody2D)collider.gameObject.GetComponent(typeof(Rigidbody2D))).velocity + new Vector2(15, 15);
            timer = 1;
        }
    }
    void Update()
    {
        // The cooldown drops by 0.1 per frame, not per second, so from 1 it expires after about
        // ten frames at any frame rate.
        timer -= 0.1f;
    }
    void Main()
    {
    }
}
