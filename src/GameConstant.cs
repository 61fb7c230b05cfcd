/*
 * Holds static strings shared by other scripts. LevelOpen is the PlayerPrefs key that stores the
 * highest unlocked level.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
[System.Serializable]
public class GameConstant : MonoBehaviour
{
    [System.NonSerialized] public static string LevelOpen = "level";
    [System.NonSerialized] public static string APPLE_ID = "YOUR_APPLE_ID";
    void Main()
    {
    }
}
