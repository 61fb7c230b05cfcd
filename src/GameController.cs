/*
 * Drives a paged level-select screen. Start asks the object tagged adhandler to show an ad, makes
 * only the buttons of unlocked levels interactable, and shows the first panel. The right and left
 * methods step the page index and show only that page's panel. Both play the click sound even when
 * the step is refused at either end.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class GameController : MonoBehaviour
{
    public Button[] Buttons;
    public GameObject [] Panel;
    int page;
    int levelOpen;
    GameConstant level;

    public void Start()
    {
        print(GameObject.FindWithTag("adhandler"));
        GameObject.FindWithTag("adhandler").SendMessage("Show_Interstatial_Ads_admob");
        level = new GameConstant();
        // With the default of 1, only Buttons[0] is interactable; a stored 4 enables indices 0 to
        // 3.
        levelOpen = PlayerPrefs.GetInt(GameConstant.LevelOpen,1);
        for(int i = 0; i < Buttons.Length; i++)
            if(i< levelOpen)
                Buttons[i].interactable = true;
            else
                Buttons[i].interactable = false;
        // Only the first page starts visible; page begins at 0 to match it.
        for (int i = 0; i < Panel.Length; i++)
            if (i == 0)
                Panel[i].SetActive(true);
            else
                Panel[i].SetActive(false);
    }
    public void right()
    {
        // Keeps page within 0 to Panel.Length - 1, and exactly one panel stays active after each
        // step.
        if (page >=0 && page < Panel.Length - 1)
        {
            page++;
            for (int i = 0; i < Panel.Length; i++)
                if (i == page)
                    Panel[i].SetActive(true);
                else
                    Panel[i].SetActive(false);
        }
        PlayAudio();
    }
    public void left()
    {
        // Because right never pushes page past Panel.Length - 1, only page > 0 decides here. At
        // page 0, left only plays the sound.
        if (page > 0 && page < Panel.Length)
        {
            page--;
            for (int i = 0; i < Panel.Length; i++)
                if (i == page)
                    Panel[i].SetActive(true);
                else
                    Panel[i].SetActive(false);
        }
        PlayAudio();
    }
    public void PlayAudio()
    {
        gameObject.GetComponent<AudioSource>().Play();

    }
    public void Back()
    {
        SceneManager.LoadScene("main");
    }
    public void showAd()
    {

    }
    void Main()
    {

    }
}
