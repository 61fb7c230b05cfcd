/*
 * Drives each level object's script through the stub host. SendMessage delivers mouse, collision
 * and trigger callbacks by name, and Host.Step runs Start, Update and due invokes. The asserts
 * then read back shared state: the ball's PlayerController flags, Time.timeScale, Host's loaded
 * scene and the AdHandler's record of asks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectsTest : SceneTest
{
    [Fact]
    public void PauseCutsInputAndResumeBringsItBack()
    {
        GameObject player = Ball();
        PlayerController controller = player.GetComponent<PlayerController>();
        GameObject window = new GameObject("window");
        window.SetActive(false);
        GameObject pause = new GameObject("pause");
        AudioSource click = pause.AddComponent<AudioSource>();
        PauseButton pauseButton = pause.AddComponent<PauseButton>();
        pauseButton.player = player;
        pauseButton.window = window;
        GameObject play = new GameObject("play");
        play.AddComponent<SpriteRenderer>();
        play.AddComponent<AudioSource>();
        play.AddComponent<PlayButton>().window = window;
        Host.Step();

        // The press alone disables the ball's input and plays the click. The pause itself comes
        // only on release: timeScale 0, GamePause false and the window shown.
        pause.SendMessage("OnMouseDown");
        Assert.False(controller.enabled);
        Assert.True(click.isPlaying);
        pause.SendMessage("OnMouseUp");
        Assert.Equal(0, Time.timeScale);
        Assert.False(controller.GamePause);
        Assert.True(window.activeSelf);

        play.SendMessage("OnMouseDown");
        play.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.True(controller.enabled);
        // The resume is expected to count as one attempt, so allAttempts reads 1 after it.
        Assert.Equal(1, controller.allAttempts);
        Assert.False(window.activeSelf);
        Assert.True(controller.GamePause);
    }

    [Fact]
    public void MenuButtonRestoresTimeAndLoadsTheMenuWhenTheCloudIsFull()
    {
        // timeScale starts at 0, which is how the pause button leaves it, so the release has to
        // bring it back to 1.
        Time.timeScale = 0;
        GameObject button = new GameObject("menu");
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<AudioSource>();
        MenuButton menu = button.AddComponent<MenuButton>();
        menu.curtainOpen = new GameObject("curtain");
        menu.curtainOpen.SetActive(false);
        menu.cloud = new GameObject("cloud");
        button.SendMessage("OnMouseDown");
        button.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.True(menu.curtainOpen.activeSelf);
        // While the cloud is still at scale 1, a frame loads nothing. Once its scale is 4, the
        // next frame loads "Menu".
        Host.Step();
        Assert.Null(Host.loadedScene);
        menu.cloud.transform.localScale = new Vector3(4, 4, 4);
        Host.Step();
        Assert.Equal("Menu", Host.loadedScene);
    }

    [Fact]
    public void BoosterAddsSpeedOnlyAfterItsCoolDown()
    {
        GameObject player = Ball();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(1, 0);
        GameObject booster = new GameObject("booster");
        AudioSource sound = booster.AddComponent<AudioSource>();
        Animation animation = booster.AddComponent<Animation>();
        booster.AddComponent<BoosterController>();
        Host.Step();
        // A hit straight after the first frame adds nothing, because the cool-down is still
        // running. Ten more frames (0.2 s at the default step) are enough, and the next hit lifts
        // (1, 0) to (16, 15), adding 15 on each axis.
        booster.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Assert.Equal(1, body.velocity.x);

        for (int i = 0; i < 10; i++)
            Host.Step();
        booster.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Assert.Equal(16, body.velocity.x);
        Assert.Equal(15, body.velocity.y);
        Assert.True(animation.isPlaying && sound.isPlaying);
        // A hit straight after a boost changes nothing, so each boost starts the cool-down again.
        booster.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Assert.Equal(16, body.velocity.x);
    }

    [Theory]
    [InlineData(10, 30)]
    [InlineData(-10, -30)]
    public void GunHoldsTheBallSweepsAndFiresItAlongItself(float from, float to)
    {
        GameObject player = Ball();
        PlayerController input = player.GetComponent<PlayerController>();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(2, 2);
        body.angularVelocity = 3;
        GameObject gun = new GameObject("gun");
        gun.transform.position = new Vector3(3, 1, 0);
        AudioSource sound = gun.AddComponent<AudioSource>();
        GunController controller = gun.AddComponent<GunController>();
        controller.fromRotation = from;
        controller.toRotation = to;
        controller.speedRotation = 5;
        controller.gunParticle = new GameObject("particles").AddComponent<ParticleSystem>();
        Host.Step();
        // Entering the gun takes the ball out of the player's hands: input is disabled, GamePause
        // goes false, playerOnGun is set, and the velocity (2, 2) and spin 3 drop to zero.
        gun.SendMessage("OnTriggerEnter2D", player.GetComponent<CircleCollider2D>());
        Assert.False(input.enabled || input.GamePause);
        Assert.True(input.playerOnGun);
        Assert.Equal(0, body.velocity.x + body.velocity.y + body.angularVelocity);

        // Over 16 frames at speedRotation 5, the angle must stay within 10 to 30 degrees (give or
        // take 0.1) and reach past 24.9. After the widest frame it must fall below 15.1, which
        // shows the sweep turning back.
        List<float> angles = new List<float>();
        for (int i = 0; i < 16; i++)
        {
            Host.Step();
            angles.Add(Quaternion.Angle(gun.transform.rotation, Quaternion.identity));
        }
        Assert.Equal(3, player.transform.position.x);
        Assert.All(angles, a => Assert.InRange(a, 9.9f, 30.1f));
        int farthest = angles.IndexOf(angles.Max());
        Assert.True(angles[farthest] > 24.9f);
        Assert.Contains(angles.GetRange(farthest, 16 - farthest), a => a < 15.1f);

        // Setting mouseHeld without Press makes GetMouseButton true but GetMouseButtonDown false,
        // so only the hold acts. The shot must follow the gun's up axis, rotation times (0, 3, 0),
        // to within 0.3.
        Input.mouseHeld = true;
        Host.Step();
        Vector3 along = gun.transform.rotation * new Vector3(0, 3, 0);
        Assert.True(Vector2.Distance(body.velocity, along) < 0.3f);
        Assert.True(sound.isPlaying);
        gun.SendMessage("OnTriggerExit2D", player.GetComponent<CircleCollider2D>());
        Assert.True(controller.gunParticle.isPlaying);
        Assert.True(input.enabled && input.GamePause);
        Assert.False(input.playerOnGun);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FunnelSwallowsTheBallAndReloadsTheLevel(bool byTimer)
    {
        // Scene "4" sits at build index 1 and is the active scene, so reloading the current level
        // must load "4".
        Host.buildScenes.AddRange(new[] { "Menu", "4" });
        Host.activeScene = "4";
        GameObject player = Ball();
        player.transform.position = new Vector3(2.5f, 2.5f, 0);
        GameObject funnel = new GameObject("funnel");
        funnel.transform.position = new Vector3(2, 2, 0);
        AudioSource sound = funnel.AddComponent<AudioSource>();
        FunnelController controller = funnel.AddComponent<FunnelController>();
        controller.player = player;
        controller.col = new GameObject("col");
        controller.col.SetActive(false);
        controller.curtainOpen = new GameObject("curtain");
        controller.curtainOpen.SetActive(false);
        controller.cloud = new GameObject("cloud");
        // The first frame alone must show col and disable the ball's input, before any trigger
        // arrives.
        Host.Step();
        Assert.True(controller.col.activeSelf);
        Assert.False(player.GetComponent<PlayerController>().enabled);

        // Fourteen stay callbacks pull the ball from (2.5, 2.5) to the funnel's x of 2, make it
        // kinematic, shrink it below 0.9 and start the sound, while the curtain stays down. The
        // fifteenth drops the sprite's red to 0 or less and raises the curtain.
        for (int i = 0; i < 14; i++)
            funnel.SendMessage("OnTriggerStay2D", player.GetComponent<CircleCollider2D>());
        Assert.Equal(2, player.transform.position.x);
        Assert.True(player.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(player.transform.localScale.x < 0.9f);
        Assert.True(sound.isPlaying);
        Assert.False(controller.curtainOpen.activeSelf);
        funnel.SendMessage("OnTriggerStay2D", player.GetComponent<CircleCollider2D>());
        Assert.True(player.GetComponent<SpriteRenderer>().color.r <= 0);
        Assert.True(controller.curtainOpen.activeSelf);

        // On the timer path, nothing is loaded after one second of frame time and the level is
        // after two, so the reload falls in between. On the other path, a cloud scale of 3.9 plus
        // one more stay is enough for the next frame to reload.
        if (byTimer)
        {
            Host.Step(1);
            Assert.Null(Host.loadedScene);
            Host.Step(1);
        }
        else
        {
            controller.cloud.transform.localScale = new Vector3(3.9f, 3.9f, 3.9f);
            funnel.SendMessage("OnTriggerStay2D", player.GetComponent<CircleCollider2D>());
            Host.Step();
        }
        Assert.Equal("4", Host.loadedScene);
    }

    [Theory]
    [InlineData(0, 45)]
    [InlineData(2, -45)]
    public void LightningLiesBetweenItsPointsAndKillsAndRespawnsTheBall(float firstY, float tilt)
    {
        GameObject player = Ball();
        player.transform.position = new Vector3(-3, 1, 0);
        player.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
        GameObject lightning = new GameObject("lightning");
        lightning.AddComponent<BoxCollider2D>();
        lightning.AddComponent<AudioSource>();
        LightningCollider bolt = lightning.AddComponent<LightningCollider>();
        bolt.lightningPoint1 = new GameObject("point1").transform;
        bolt.lightningPoint1.position = new Vector3(0, firstY, 0);
        bolt.lightningPoint2 = new GameObject("point2").transform;
        bolt.lightningPoint2.position = new Vector3(2, 2 - firstY, 0);
        bolt.particlePlayer = Host.Prefab("sparks");
        LightningLine line = new GameObject("line").AddComponent<LightningLine>();
        line.lightningPoint1 = bolt.lightningPoint1;
        line.lightningPoint2 = bolt.lightningPoint2;
        LineRenderer drawn = line.gameObject.AddComponent<LineRenderer>();
        Host.Step();
        // With firstY 0 the points are (0, 0) and (2, 2), and with firstY 2 they are (0, 2) and
        // (2, 0). Either way the bolt is √8 ≈ 2.828427 long, centred on (1, 1) and tilted by 45 or
        // -45 degrees. The first frame must copy these into the collider's width, position and
        // rotation.
        Assert.Equal(2.828427f, lightning.GetComponent<BoxCollider2D>().size.x, 4);
        Assert.Equal(1, lightning.transform.position.x);
        Assert.Equal(1, lightning.transform.position.y);
        Assert.True(Quaternion.Angle(lightning.transform.rotation, Quaternion.Euler(0, 0, tilt)) < 0.01f);
        // The drawn line runs between the two points, with its first end pushed to z -1.
        Assert.Equal(new Vector3(0, firstY, -1), drawn.GetPosition(0));
        Assert.Equal(new Vector3(2, 2 - firstY, 0), drawn.GetPosition(1));

        // A hit at (1, 1) kills the ball at once: red channel 0, kinematic, and collider off. A
        // copy of the sparks prefab also appears, and Find sees it because Host.Prefab took the
        // original out of the scene while the copy keeps its name.
        player.transform.position = new Vector3(1, 1, 0);
        lightning.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Assert.Equal(0, player.GetComponent<SpriteRenderer>().color.r);
        Assert.True(body.isKinematic);
        Assert.False(player.GetComponent<CircleCollider2D>().enabled);
        Assert.NotNull(GameObject.Find("sparks"));
        // Twelve frames later the sprite is hidden. Within twenty more it shows again, with the
        // ball back at x -3 (its place before the hit), scaled below 0.1, and its collider on but
        // still kinematic. Seven frames after that it is no longer kinematic.
        for (int i = 0; i < 12; i++)
            Host.Step();
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);
        for (int i = 0; i < 20 && !player.GetComponent<SpriteRenderer>().enabled; i++)
            Host.Step();
        Assert.Equal(-3, player.transform.position.x);
        Assert.True(player.transform.localScale.x < 0.1f);
        Assert.True(player.GetComponent<CircleCollider2D>().enabled && body.isKinematic);
        for (int i = 0; i < 7; i++)
            Host.Step();
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void TutorialHandAndGuideLineFollowTheBall()
    {
        GameObject player = Ball();
        PlayerController controller = player.GetComponent<PlayerController>();
        // The prefab is needed because Host.Press makes PlayerController.Update instantiate line.
        controller.line = Host.Prefab("Line");
        // With 100 targets the guide line ends at the circle (3, 4), and with 1 target it ends at
        // the enemy (-2, 5).
        controller.numberOfTargets = 100;
        GameObject guide = new GameObject("tutorial");
        tutorial tutor = guide.AddComponent<tutorial>();
        tutor.Player = player;
        tutor.hand = new GameObject("hand");
        tutor.hand.SetActive(false);
        tutor.circle = new GameObject("circle");
        tutor.circle.transform.position = new Vector3(3, 4, 0);
        tutor.enemy = new GameObject("enemy");
        tutor.enemy.transform.position = new Vector3(-2, 5, 0);
        tutor.lR = guide.AddComponent<LineRenderer>();
        Host.Step();
        // The hand shows while the ball rests. It hides on a press and while the ball moves, and
        // shows again once the velocity is zero.
        Assert.True(tutor.hand.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), tutor.lR.GetPosition(1));

        Host.Press(0, 0);
        Assert.False(tutor.hand.activeSelf);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 1);
        Host.Step();
        Assert.False(tutor.hand.activeSelf);
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Host.Step();
        Assert.True(tutor.hand.activeSelf);

        controller.numberOfTargets = 1;
        Host.Step();
        Assert.Equal(new Vector3(-2, 5, 0), tutor.lR.GetPosition(1));
    }

    [Fact]
    public void RateUsPopupOpensTheMarketOrGoesAwayLater()
    {
        // The identifier becomes the id in the market URL that the rate button opens.
        Application.identifier = "com.example.ball";
        GameObject popup = new GameObject("popup");
        popup.tag = "rateus";
        Collider2D[] buttons = new Collider2D[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject button = new GameObject("button" + i);
            button.tag = i == 0 ? "mb" : "rs";
            buttons[i] = button.AddComponent<BoxCollider2D>();
            buttons[i].enabled = false;
        }
        GameObject rate = new GameObject("rate");
        rate.AddComponent<rateus>();
        GameObject later = new GameObject("later");
        later.AddComponent<later>();
        Host.Step();

        // Pressing rate re-enables both tagged buttons' colliders, and releasing it opens the
        // market page and hides the rateus popup. later does both of these on the press alone.
        rate.SendMessage("OnMouseDown");
        Assert.True(buttons[0].enabled && buttons[1].enabled);
        rate.SendMessage("OnMouseUp");
        Assert.Equal("market://details?id=com.example.ball", Application.openedURL);
        Assert.False(popup.activeSelf);

        popup.SetActive(true);
        buttons[0].enabled = buttons[1].enabled = false;
        later.SendMessage("OnMouseDown");
        Assert.False(popup.activeSelf);
        Assert.True(buttons[0].enabled && buttons[1].enabled);
    }

    [Fact]
    public void VideoAdButtonAsksTheAdServiceForAVideo()
    {
        // Getting the instance first leaves an active object tagged adhandler in the scene, and
        // ads.asked records each request in order.
        AdHandler ads = AdHandler.GetInstance();
        GameObject button = new GameObject("video");
        SpriteRenderer sprite = button.AddComponent<SpriteRenderer>();
        button.AddComponent<videoads>();
        Host.Step();
        // The first frame retags the button VDBTN, and a SetAdButton message reaches the ad
        // service as set_VideoAdButton.
        Assert.Equal("VDBTN", button.tag);
        button.SendMessage("SetAdButton");
        Assert.Equal(new[] { "set_VideoAdButton" }, ads.asked);

        // Pressing scales the button to 0.35 and dims its red to 0.7. Releasing sets them to 0.4
        // and 1, brings timeScale from 0 back to 1 and asks for the video.
        Time.timeScale = 0;
        button.SendMessage("OnMouseDown");
        Assert.Equal(0.35f, button.transform.localScale.x);
        Assert.Equal(0.7f, sprite.color.r);
        button.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.4f, button.transform.localScale.x);
        Assert.Equal(1, sprite.color.r);
        Assert.Equal(new[] { "set_VideoAdButton", "show_Video" }, ads.asked);
    }
}
