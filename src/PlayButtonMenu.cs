/*
 * Menu play button: pressing shrinks it and plays a click when SoundBoolean is 0; releasing
 * restores its scale and plays the StartScreenOpen clip on startScreen.
 */
using UnityEngine;
[System.Serializable]
public class PlayButtonMenu : MonoBehaviour
{
    public Animation startScreen;

    public virtual void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("SoundBoolean") == 0) gameObject.GetComponent<AudioSource>().Play();
        gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }

    public virtual void OnMouseUp()
    {
        gameObject.transform.localScale = new Vector3(0.7450351f, 0.7450351f, 0.7450351f);
        startScreen.Play("StartScreenOpen");
    }

    public virtual void Main()
    {
    }
}
