/*
 * A pressable sprite button: pressing plays its click sound if SoundBoolean is 0 and shrinks it,
 * and releasing opens an external web page and restores its resting size.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class MoreAPPSButton : MonoBehaviour
{
    void OnMouseDown()
    {
        // GetInt returns 0 when the key is absent, so sound is on by default.
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
            ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
        // Pressed size is 0.65; release restores 0.7446337.
        gameObject.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
    }
    void OnMouseUp()
    {
        // Opens the link on release, not on press.
        Application.OpenURL("https://publisher.example/more-apps");
        gameObject.transform.localScale = new Vector3(0.7446337f, 0.7446337f, 0.7446337f);

    }
    void Main()
    {

    }
}
