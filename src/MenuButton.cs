/*
 * A button that returns to the Menu scene. Pressing shrinks and greys it and plays the click.
 * Releasing restores it, resumes time, opens the curtain and sets released, so Update loads Menu
 * once the cloud's x scale is exactly 4.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class MenuButton : MonoBehaviour
{
    public GameObject curtainOpen;
    public GameObject cloud;
    bool released;
    void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
            ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
        gameObject.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = new Color(0.7f, 0.7f, 0.7f, 1);
    }
    void OnMouseUp()
    {
        // timeScale is set back to 1 because PauseButton sets it to 0.
        Time.timeScale = 1;
        gameObject.transform.localScale = Vector3.one;
        ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.white;
        curtainOpen.SetActive(true);
        released = true;
    }
    void Update()
    {
        if (cloud.transform.localScale.x == 4 && released)
            SceneManager.LoadScene("Menu");
    }
    void Main()
    {

    }
}
