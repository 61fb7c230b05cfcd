// Stand-in for the ad service's AdHandler, which can't be had here. It shows no ad and pays no
// reward: each call prints and keeps what was asked, so a caller can see it.
using System.Collections.Generic;
using UnityEngine;

public class AdHandler : MonoBehaviour
{
    public readonly List<string> asked = new List<string>();

    public static AdHandler GetInstance()
    {
        GameObject go = GameObject.FindWithTag("adhandler");
        if (go == null)
        {
            go = new GameObject("AdHandler");
            go.tag = "adhandler";
            go.AddComponent<AdHandler>();
        }
        return go.GetComponent<AdHandler>();
    }

    void Ask(string what) { Debug.Log("ad asked: " + what); asked.Add(what); }

    public void showInterstatial(bool show) { Ask("showInterstatial " + show); }
    public void showAdmobBanner() { Ask("showAdmobBanner"); }
    void Show_Interstatial_Ads_admob() { Ask("Show_Interstatial_Ads_admob"); }
    void Hide_Banner() { Ask("Hide_Banner"); }
    void set_VideoAdButton() { Ask("set_VideoAdButton"); }
    void show_Video() { Ask("show_Video"); }
}
