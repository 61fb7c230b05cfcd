/*
 * A level button that acts on press rather than release. For an unlocked level, it sets check and
 * opens the curtain. About one second later it asks the adhandler object to hide the banner and
 * loads the scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class LevelButton1 : MonoBehaviour
{
    public GameObject curtainOpen;
    public GameObject level;
    float timer = 1;
    public string nameLevel;
    public bool check;

    void Start()
    {
        PlayerPrefs.SetInt("1", 1);
    }
    void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
            level.GetComponent<AudioSource>().Play();

        if (PlayerPrefs.GetInt(nameLevel) == 1)
        {
            check = true;
            curtainOpen.SetActive(true);
            timer = 0.1f;
        }
        if (Input.GetKeyDown(KeyCode.D))
            PlayerPrefs.DeleteAll();
    }
    void Update()
    {
        if (check)
        {
            if (timer <= 0.1f)
                timer -= 0.1f * Time.deltaTime;
            if (timer <= 0)
            {
                GameObject.FindWithTag("adhandler").SendMessage("Hide_Banner");
                // check is cleared before the load, so the hide message and the load happen only
                // once.
                check = false;
                SceneManager.LoadScene(nameLevel);
            }
        }
    }
    /// <summary>
    /// SendMessage here targets this object's own components, not the adhandler object.
    /// </summary>
    void showAd()
    {
        SendMessage("Show_Interstatial_Ads");
    }
    void Main()
    {

    }

}
