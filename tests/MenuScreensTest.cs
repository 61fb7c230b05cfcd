/*
 * Drives each menu-screen component through simulated frames and input messages, and checks what
 * it leaves behind. The checks cover the ad requests it queues, the sounds it plays, the URLs it
 * opens, the scenes it loads and the saved progress it changes. Host.Step advances time so that
 * Start and timed actions run. SendMessage stands in for taps and button callbacks. The timing
 * checks bracket each delayed action between two steps, so that it must fire inside that window.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuScreensTest : SceneTest
{
    [Fact]
    public void MainScreenAsksForAdsAndOpensItsLinks()
    {
        Application.identifier = "com.example.ball";
        PlayerPrefs.SetInt("SoundBoolean", 1);
        GameObject main = new GameObject("main");
        AudioSource click = main.AddComponent<AudioSource>();
        main.AddComponent<mainmenu>();
        // At 0.4 s no ad handler exists yet, and by 0.6 s both requests have been queued, so the
        // main menu's ad request fires between those two points.
        Host.Step(0.4f);
        Assert.Null(GameObject.FindWithTag("adhandler"));
        Host.Step(0.2f);
        Assert.Equal(new[] { "showInterstatial True", "showAdmobBanner" }, AdHandler.GetInstance().asked);

        // The click is expected to play here even though SoundBoolean is 1.
        main.SendMessage("RateUS");
        Assert.Equal("market://details?id=com.example.ball", Application.openedURL);
        Assert.True(click.isPlaying);
        main.SendMessage("MoreGames");
        Assert.Contains("/developer?id=", Application.openedURL);
        // Loading the menu scene takes effect only after one more step, so the scene is checked
        // after Host.Step.
        main.SendMessage("menu");
        Host.Step();
        Assert.Equal("Menu", Host.loadedScene);
    }

    [Fact]
    public void MenuAsksForAnInterstitialAfterOneSecond()
    {
        new GameObject("menu").AddComponent<menuads>();
        // The 0.9 s and 1.1 s steps bracket the interstitial request at about one second.
        Host.Step(0.9f);
        Assert.Null(GameObject.FindWithTag("adhandler"));
        Host.Step(0.2f);
        Assert.Equal(new[] { "showInterstatial True" }, AdHandler.GetInstance().asked);
    }

    static int ShownPanel(GameController controller)
    {
        // Fails unless exactly one page is active, so the returned index always names the single
        // visible page.
        Assert.Single(controller.Panel, p => p.activeSelf);
        return System.Array.FindIndex(controller.Panel, p => p.activeSelf);
    }

    [Fact]
    public void LevelSelectOpensTheSavedLevelsAndPagesWithinBounds()
    {
        AdHandler ads = AdHandler.GetInstance();
        GameObject select = new GameObject("select");
        select.AddComponent<AudioSource>();
        GameController controller = select.AddComponent<GameController>();
        controller.Buttons = Enumerable.Range(0, 3).Select(i => new GameObject("b" + i).AddComponent<Button>()).ToArray();
        controller.Panel = new[] { new GameObject("page0"), new GameObject("page1") };
        // The first step runs Start with no saved progress, so only the first of the three buttons
        // is enabled.
        Host.Step();
        Assert.Equal(new[] { "Show_Interstatial_Ads_admob" }, ads.asked);
        Assert.Equal(new[] { true, false, false }, controller.Buttons.Select(b => b.interactable));
        Assert.Equal(0, ShownPanel(controller));
        // A LevelOpen value of 2 enables the first two buttons. Start is called again because the
        // buttons are only refreshed from saved progress there.
        PlayerPrefs.SetInt(GameConstant.LevelOpen, 2);
        controller.Start();
        Assert.Equal(new[] { true, true, false }, controller.Buttons.Select(b => b.interactable));

        // Paging left from page 0 keeps page 0 shown but still plays the click sound.
        controller.left();
        Assert.Equal(0, ShownPanel(controller));
        Assert.True(select.GetComponent<AudioSource>().isPlaying);
        controller.right();
        Assert.Equal(1, ShownPanel(controller));
        // Paging right from the last page (index 1) keeps it shown, so paging is clamped to the
        // panel array.
        controller.right();
        Assert.Equal(1, ShownPanel(controller));
        controller.left();
        Assert.Equal(0, ShownPanel(controller));
        controller.Back();
        Host.Step();
        Assert.Equal("main", Host.loadedScene);
    }

    [Fact]
    public void OpenLevelButtonsShowTheCurtainAndLoadTheLevel()
    {
        AdHandler ads = AdHandler.GetInstance();
        GameObject curtain = new GameObject("curtain");
        curtain.SetActive(false);
        GameObject button = new GameObject("level 1");
        button.AddComponent<SpriteRenderer>();
        AudioSource click = button.AddComponent<AudioSource>();
        LevelButton level = button.AddComponent<LevelButton>();
        level.curtainOpen = curtain;
        level.nameLevel = "1";
        Host.Step();
        // With LevelButton the press only plays the click. The curtain appears on release, and the
        // level loads about one second later.
        button.SendMessage("OnMouseDown");
        Assert.True(click.isPlaying);
        button.SendMessage("OnMouseUp");
        Assert.True(curtain.activeSelf);
        Host.Step(0.9f);
        Assert.Null(Host.loadedScene);
        Host.Step(0.2f);
        Assert.Equal("1", Host.loadedScene);

        // The handler is fetched again after the first load, and its asked list is expected to
        // stay empty until the second level loads.
        ads = AdHandler.GetInstance();
        curtain = new GameObject("curtain");
        curtain.SetActive(false);
        button = new GameObject("level 2");
        LevelButton1 level1 = button.AddComponent<LevelButton1>();
        level1.level = button;
        click = button.AddComponent<AudioSource>();
        level1.curtainOpen = curtain;
        level1.nameLevel = "2";
        // Level "2" is marked as unlocked under its own name. With LevelButton1 the curtain shows
        // on the press itself, not on release.
        PlayerPrefs.SetInt("2", 1);
        Host.Step();
        button.SendMessage("OnMouseDown");
        Assert.True(click.isPlaying);
        Assert.True(curtain.activeSelf);
        Host.Step(0.9f);
        Assert.Empty(ads.asked);
        Host.Step(0.2f);
        Assert.Equal("2", Host.loadedScene);
        Assert.Equal(new[] { "Hide_Banner" }, ads.asked);
    }

    [Fact]
    public void LockedLevelDoesNothingAndDWipesProgress()
    {
        GameObject curtain = new GameObject("curtain");
        curtain.SetActive(false);
        GameObject button = new GameObject("level 2");
        button.AddComponent<AudioSource>();
        LevelButton level = button.AddComponent<LevelButton>();
        level.curtainOpen = curtain;
        level.nameLevel = "2";
        Host.Step();
        // No LevelOpen value is saved here, so level 2 stays locked: even after two seconds the
        // curtain is still hidden and no scene has loaded.
        button.SendMessage("OnMouseUp");
        Host.Step(2);
        Assert.False(curtain.activeSelf);
        Assert.Null(Host.loadedScene);

        PlayerPrefs.SetInt(GameConstant.LevelOpen, 2);
        // Pressing D clears progress. Afterwards LevelOpen reads as 1 and key "1" as 0, whether
        // the keys were removed or rewritten.
        Input.keyDown = KeyCode.D;
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstant.LevelOpen, 1));
        Assert.Equal(0, PlayerPrefs.GetInt("1"));
    }

    [Fact]
    public void StartScreenButtonsShrinkSoundAndAct()
    {
        Animation startScreen = new GameObject("start screen").AddComponent<Animation>();
        GameObject play = new GameObject("play");
        AudioSource click = play.AddComponent<AudioSource>();
        play.AddComponent<PlayButtonMenu>().startScreen = startScreen;
        play.SendMessage("OnMouseDown");
        // The pressed and released scales differ for each button and are compared exactly.
        Assert.Equal(0.6f, play.transform.localScale.x);
        Assert.True(click.isPlaying);
        play.SendMessage("OnMouseUp");
        Assert.Equal(0.7450351f, play.transform.localScale.x);
        Assert.Equal("StartScreenOpen", startScreen.playedClip);

        GameObject close = new GameObject("close");
        click = close.AddComponent<AudioSource>();
        close.AddComponent<MenuButton2>().startScreen = startScreen;
        close.SendMessage("OnMouseDown");
        Assert.True(click.isPlaying);
        close.SendMessage("OnMouseUp");
        Assert.Equal(0.75f, close.transform.localScale.x);
        Assert.Equal("StartScreenClosure", startScreen.playedClip);

        GameObject more = new GameObject("more");
        click = more.AddComponent<AudioSource>();
        more.AddComponent<MoreAPPSButton>();
        more.SendMessage("OnMouseDown");
        Assert.Equal(0.65f, more.transform.localScale.x);
        Assert.True(click.isPlaying);
        // The link opens only on release, not on press.
        Assert.Null(Application.openedURL);
        more.SendMessage("OnMouseUp");
        Assert.Equal(0.7446337f, more.transform.localScale.x);
        Assert.NotNull(Application.openedURL);
    }

    [Fact]
    public void PressPlaysNothingWithSoundOff()
    {
        // With SoundBoolean set to 1, pressing PlayButtonMenu must leave its audio source silent.
        PlayerPrefs.SetInt("SoundBoolean", 1);
        GameObject play = new GameObject("play");
        AudioSource click = play.AddComponent<AudioSource>();
        play.AddComponent<PlayButtonMenu>();
        play.SendMessage("OnMouseDown");
        Assert.False(click.isPlaying);
    }
}
