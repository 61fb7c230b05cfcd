/*
 * A start-screen button. Pressing shrinks it to 0.6 and plays the click when SoundBoolean is 0.
 * Releasing sets it to 0.75 and plays the StartScreenClosure animation on startScreen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class MenuButton2 : MonoBehaviour
{
    public Animation startScreen;
    void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
            ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
        gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }
    void OnMouseUp()
    {
        gameObject.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        startScreen.Play("StartScreenClosure");

    }
    void Main()
    {

    }
}
