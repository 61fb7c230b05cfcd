/*
 * Resumes a paused game when this sprite is clicked. Pressing shrinks and dims the button and
 * plays its sound when the SoundBoolean pref is 0. Releasing restores time scale and the button's
 * look, re-enables the player's PlayerController, adds one to allAttempts, hides the window and
 * sets GamePause. Start must run before the first release, because it fills player and gamepause.
 */
using UnityEngine;
[System.Serializable]
public class PlayButton : MonoBehaviour
{
    public GameObject window;
    public GameObject player;
    public PlayerController gamepause;

    public virtual void Start()
    {
        player = GameObject.FindWithTag("Player");
        // If no object is tagged Player, player is null and this call throws.
        gamepause = ((PlayerController)(player.GetComponent(typeof(PlayerController))));
    }

    public virtual void OnMouseDown()
    {
        gameObject.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        ((SpriteRenderer)(gameObject.GetComponent(typeof(SpriteRenderer)))).color = new Color(0.7f, 0.7f, 0.7f, 1);
        if (PlayerPrefs.GetInt("SoundBoolean") == 0) ((AudioSource)(gameObject.GetComponent(typeof(AudioSource)))).Play();
    }

    public virtual void OnMouseUp()
    {
        Time.timeScale = 1;
        gameObject.transform.localScale = Vector3.one;
        ((SpriteRenderer)(gameObject.GetComponent(typeof(SpriteRenderer)))).color = Color.white;
        ((PlayerController)(player.GetComponent(typeof(PlayerController)))).enabled = true;
        gamepause.allAttempts = gamepause.allAttempts + 1;
        window.SetActive(false);
        gamepause.GamePause = true;
    }

    public virtual void Main()
    {
    }
}
