/*
 * Checks the level finish. A trigger from the ball on the circle must show the curtain on the 34th
 * frame, by which time the ball has shrunk and slowed. Then, once the cloud reaches scale 4, the
 * next frame must load level "3", mark it in PlayerPrefs and raise LevelOpen from 2 to 3.
 */
using UnityEngine;
using Xunit;

public class FinishCircleTest : SceneTest
{
    [Fact]
    public void ReachingTheCircleFadesTheBallLoadsTheNextLevelAndOpensIt()
    {
        GameObject player = Ball();
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(1, -1);
        GameObject curtain = new GameObject("curtain");
        curtain.SetActive(false);
        GameObject circle = new GameObject("circle");
        CircleFinish finish = circle.AddComponent<CircleFinish>();
        finish.nameNextLevel = "3";
        finish.curtainOpen = curtain;
        finish.cloud = new GameObject("cloud");
        PlayerPrefs.SetInt(GameConstant.LevelOpen, 2);

        circle.SendMessage("OnTriggerEnter2D", player.GetComponent<CircleCollider2D>());
        // With 33 frames of 0.02 s the curtain is still down, and the 34th frame raises it, which
        // pins that moment near 0.68 s.
        for (int i = 0; i < 33; i++)
            Host.Step();
        Assert.False(curtain.activeSelf);
        Host.Step();
        Assert.True(curtain.activeSelf);
        Assert.True(player.transform.localScale.x < 1);
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Assert.True(velocity.x < 1 && velocity.y > -1);

        finish.cloud.transform.localScale = new Vector3(4, 4, 4);
        Host.Step();
        // The load lands at the end of that Step, which is when Host sets loadedScene.
        Assert.Equal("3", Host.loadedScene);
        Assert.Equal(1, PlayerPrefs.GetInt("3"));
        Assert.Equal(3, PlayerPrefs.GetInt(GameConstant.LevelOpen));
    }
}
