/*
 * Pauses the game. Pressing disables the ball's PlayerController and plays the click. Releasing
 * stops time with timeScale 0, clears the controller's GamePause flag and shows the pause window.
 */
using UnityEngine;

[System.Serializable]
public class PauseButton : MonoBehaviour
{
    public GameObject window;
    public GameObject GameoverPrefab;
    public GameObject player;
    public PlayerController gamepause;

    public void Awake()
    {
        
    }
    public void Start()
    {
        gamepause = (PlayerController)player.GetComponent(typeof(PlayerController));
        Debug.Log("HelloPause");
    }

    public void OnMouseDown()
    {
        ((Behaviour)player.GetComponent(typeof(PlayerController))).enabled = false;
        if (PlayerPrefs.GetInt("SoundBoolean")==0)
            ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();

    }

    public void OnMouseUp()
    {
        Time.timeScale = 0;
        // GunController also sets GamePause to false while it holds the ball.
        gamepause.GamePause = false;
        window.SetActive(true);
    }

    void Main()
    {
    }
}
