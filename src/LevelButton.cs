/*
 * A level-select button. On release, if the level named nameLevel is unlocked in PlayerPrefs, it
 * whitens itself, opens the curtain and starts a countdown, after which that scene loads.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class LevelButton : MonoBehaviour
{
    public GameObject curtainOpen;
    float timer = 1;
    public string nameLevel;

    void Start()
    {
        // Key "1" is written on every Start, so the first level is always unlocked.
        PlayerPrefs.SetInt("1", 1);
    }
    void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
            gameObject.GetComponent<AudioSource>().Play();
    }

    void OnMouseUp()
    {
        if (PlayerPrefs.GetInt(nameLevel) == 1)
        {
            ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.white;
            curtainOpen.SetActive(true);
            timer = 0.1f;
        }
    }
    void Update()
    {
        // The timer starts at 1, so nothing counts down until a release sets it to 0.1. It then
        // loses 0.1 per second, and the scene loads about one second later.
        if (timer <= 0.1f)
            timer -= 0.1f * Time.deltaTime;
        if (timer <= 0)
            SceneManager.LoadScene(nameLevel);
        if (Input.GetKeyDown(KeyCode.D))
            PlayerPrefs.DeleteAll();
    }
    void Main()
    {

    }

}
