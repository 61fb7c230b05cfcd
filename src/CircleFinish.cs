/*
 * Ends a level when the Player object enters this trigger. It marks the next level as unlocked,
 * then each frame fades, shrinks and slows the ball until the curtain opens and the next scene
 * loads. The trigger sets the finishing flag and the player reference that Update reads, so Update
 * does nothing before then. The unlock is stored twice in PlayerPrefs: once under a key named
 * after nameNextLevel, and once as the highest open level under GameConstant.LevelOpen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class CircleFinish : MonoBehaviour
{
    public GameObject circleCollider;
    public string nameNextLevel, nameLevel;
    public GameObject cloud;
    bool finishing = false;

    GameObject player;
    public GameObject curtainOpen;

    GameConstant level;
    /// <summary>
    /// The ball reaching the circle starts the finish and opens the next level in both level
    /// screens.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            player = collider.gameObject;
            finishing = true;
            PlayerPrefs.SetInt(nameNextLevel, 1);
            int next;
            // The counter only ever rises, and only when the name is a number. With the counter at
            // 3, a name of "5" raises it to 5, while "2" or a non-numeric name leaves it at 3.
            if (int.TryParse(nameNextLevel, out next) && next > PlayerPrefs.GetInt(GameConstant.LevelOpen, 1))
                PlayerPrefs.SetInt(GameConstant.LevelOpen, next);
        }
    }
    void Update()
    {

        // finishing is set when the ball enters the circle.
        if (finishing)
        {
            ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color = ((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color - new Color(0.03f, 0.03f, 0.03f, 0.03f);
            if (player.transform.localScale.x > 0)
                player.transform.localScale = player.transform.localScale - new Vector3(0.005f, 0.005f, 0.005f);
            // Each of these four checks eases one velocity component toward zero by 0.01 per
            // frame.
            if (((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity.x > 0)
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity = ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity - new Vector2(0.01f, 0);
            if (((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity.y > 0)
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity = ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity - new Vector2(0, 0.01f);
            if (((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity.x < 0)
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity = ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity + new Vector2(0.01f, 0);
            if (((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity.y < 0)
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity = ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).velocity + new Vector2(0, 0.01f);
            if (((SpriteRenderer)player.GetComponent(typeof(SpriteRenderer))).color.a <= 0)
                curtainOpen.SetActive(true);
            // The load waits until the cloud's x scale is exactly 4, and nothing in this class
            // changes that scale.
            if (cloud.transform.localScale.x == 4)
                SceneManager.LoadScene(nameNextLevel);
        }

    }
    void Main()
    {
    }
}
