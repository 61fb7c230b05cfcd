/*
 * Fits a thin box collider along the segment between two points and resets the ball when it
 * touches. Start sizes the box to the distance between the points, centres it between them and
 * rotates it to their slope; it also records the ball's start position. A hit blackens the ball,
 * freezes it, disables its collider and spawns particles. Update then moves the timer through its
 * stages: hide the ball, move it back to the start at zero scale, and regrow it until physics
 * resumes.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class LightningCollider : MonoBehaviour
{
    Vector3 playerPos;
    public Transform lightningPoint1, lightningPoint2;
    Vector3 lightningPoint1Pos, lightningPoint2Pos;
    /// <summary>
    /// The timer value encodes the stage: above 0 is counting down, 0 to -1 triggers the reset, -2
    /// is regrowing, and -10 is idle.
    /// </summary>
    float timer = -10;
    GameObject player;
    public GameObject particlePlayer;
    void Start()
    {
        playerPos = GameObject.Find("Player").transform.position;
        lightningPoint1Pos = lightningPoint1.position;
        lightningPoint2Pos = lightningPoint2.position;
        float dis = Vector3.Distance(lightningPoint1Pos, lightningPoint2Pos);
        ((BoxCollider2D)gameObject.GetComponent(typeof(BoxCollider2D))).size = new Vector3(dis, 0.05f, 1f);
        Vector3 middlePoint = (lightningPoint1Pos + lightningPoint2Pos) / 2;
        gameObject.transform.position = middlePoint;
        // When the points share an x, the ratio is infinite and Atan gives 90°, a vertical bar.
        float angle = Mathf.Abs(lightningPoint1Pos.y - lightningPoint2Pos.y) / Mathf.Abs(lightningPoint1Pos.x - lightningPoint2Pos.x);
        // The slope is made negative when the points fall from left to right, so Atan gives the
        // signed tilt, turned from radians to degrees. Points (0,0) and (2,2) give 45°.
        if ((lightningPoint1Pos.y < lightningPoint2Pos.y && lightningPoint1Pos.x > lightningPoint2Pos.x) || (lightningPoint2Pos.y < lightningPoint1Pos.y && lightningPoint2Pos.x > lightningPoint1Pos.x))
            angle *= -1;
        angle = Mathf.Rad2Deg * Mathf.Atan(angle);
        gameObject.transform.Rotate(0, 0, angle);
    }
    void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            if (PlayerPrefs.GetInt("SoundBoolean")==0)
                ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
            player = collider.gameObject;
            timer = 0.1f;
            ((SpriteRenderer)collider.gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.black;
            ((Rigidbody2D)collider.gameObject.GetComponent(typeof(Rigidbody2D))).isKinematic = true;
            ((Behaviour)collider.gameObject.GetComponent(typeof(CircleCollider2D))).enabled = false;
            Instantiate(particlePlayer, player.transform.position, Quaternion.identity);
        }
    }

    void Update()
    {

        if (timer < 0.05f && timer > 0)
            ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).enabled = false;
        if (timer > 0)
            timer -= 0.25f * Time.deltaTime;
        if (timer <= 0 && timer >= -1)
        {
            player.transform.localScale = Vector3.zero;
            ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color = Color.white;
            ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).enabled = true;
            ((Behaviour)player.GetComponent(typeof(CircleCollider2D))).enabled = true;
            player.transform.position = playerPos;
            // -2 lies outside the 0 to -1 band, so the reset runs only once.
            timer = -2;
        }
        if (timer == -2)
            if (player.transform.localScale.x < 0.31f)
            {
                // The ball grows by 0.05 per frame from zero up to about 0.35, where its physics
                // is turned back on.
                player.transform.localScale = player.transform.localScale + new Vector3(0.05f, 0.05f, 0.05f);
                if (player.transform.localScale.x >= 0.35f)
                {
                    ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).isKinematic = false;
                    timer = -10;
                }
            }
    }
    void Main()
    {

    }
}
