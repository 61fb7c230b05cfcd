/*
 * Holds the ball in a rotating gun and fires it on a mouse press. Entering the trigger disables
 * the ball's PlayerController, stops the ball and sets flags on the shared PlayerController. Each
 * frame, Update applies rotation_ to the gun. While the ball is held, Update keeps it at the gun's
 * position and angle and sweeps rotation_ between fromRotation and toRotation by speedRotation per
 * frame. Leaving the trigger plays the particles, restores control and the flags, and resets the
 * sweep so the next entry starts moving downward.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

[System.Serializable]
public class GunController : MonoBehaviour
{
    public float fromRotation;
    public float toRotation;
    public float speedRotation;
    public ParticleSystem gunParticle;
    public PlayerController PlayerInTheGun;

    bool playerOnGun;
    bool exitPlayer;
    float rotation_;
    bool sweepingDown = true;
    float angle;
    GameObject player;
    void Start()
    {
        // Start needs an object tagged Player that carries a PlayerController. The GamePause and
        // playerOnGun flags below are written on that component.
        PlayerInTheGun = (PlayerController)GameObject.FindWithTag("Player").GetComponent(typeof(PlayerController));

        rotation_ = fromRotation;
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            player = collider.gameObject;
            playerOnGun = true;
            PlayerInTheGun.playerOnGun = true;
            PlayerInTheGun.GamePause = false;
            ((Behaviour)player.GetComponent(typeof(PlayerController))).enabled = false;
            ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity = Vector2.zero;
            ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).angularVelocity = 0;
        }
    }
    void Update()
    {
        angle = Quaternion.Angle(gameObject.transform.rotation, Quaternion.identity);
        // The rotation is applied before the sweep below updates rotation_, so the gun shows the
        // previous frame's angle.
        gameObject.transform.rotation = Quaternion.AngleAxis(rotation_, Vector3.forward);
        if (playerOnGun)
        {
            if (Input.GetMouseButton(0))
            {
                if (PlayerPrefs.GetInt("SoundBoolean")==0)
                    ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).AddRelativeForce(new Vector3(0, 150, 0));
                exitPlayer = true;
            }
        }
        if (playerOnGun)
        {
            if (exitPlayer == false)
            {
                player.transform.position = gameObject.transform.position;
                player.transform.rotation = gameObject.transform.rotation;
                // The sign of fromRotation + toRotation picks which limit the downward sweep stops
                // at; for a sum of exactly zero, the lower of the two limits.
                if ((fromRotation + toRotation) > 0 || (fromRotation + toRotation) == 0 && fromRotation < toRotation)
                {
                    if (sweepingDown)
                    {
                        // Example: fromRotation -45, toRotation 45, speed 1. On the first frame
                        // rotation_ steps to -46, flips direction, and returns to -45 within the
                        // same frame. Later frames climb to 45 and then descend again.
                        rotation_ -= speedRotation;
                        if (rotation_ <= fromRotation)
                            sweepingDown = false;
                    }
                    if (sweepingDown == false)
                    {
                        rotation_ += speedRotation;
                        if (rotation_ >= toRotation)
                            sweepingDown = true;
                    }
                }
                if ((fromRotation + toRotation) < 0 || (fromRotation + toRotation) == 0 && fromRotation > toRotation)
                {
                    if (sweepingDown)
                    {
                        rotation_ -= speedRotation;
                        if (rotation_ <= toRotation)
                            sweepingDown = false;
                    }
                    if (sweepingDown == false)
                    {
                        rotation_ += speedRotation;
                        if (rotation_ >= fromRotation)
                            sweepingDown = true;
                    }
                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            gunParticle.Play();
            ((Behaviour)player.GetComponent(typeof(PlayerController))).enabled = true;
            playerOnGun = false;
            PlayerInTheGun.playerOnGun = false;
            PlayerInTheGun.GamePause = true;
            exitPlayer = false;
            sweepingDown = true;
        }
    }
    void Main()
    {
    }
}
