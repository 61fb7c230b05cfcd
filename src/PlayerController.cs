using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// The aim line prefab, with a LineController that takes the press point as the drag's anchor.
    /// </summary>
    public GameObject line;
    public bool playerOnGun;
    // True while the game runs: PauseButton and GunController set it false, PlayButton and
    // GunController back to true.
    public bool GamePause = true;
    public int allAttempts;
    public int numberOfTargets;
    void Update()
    {
        if (GamePause && Input.GetMouseButtonDown(0))
            Instantiate(line);
    }
    void Main()
    {
    }
}
