using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AimAndShootTest : SceneTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DragAndReleaseShootsTheBallAwayFromTheDragAndRemovesTheLine(bool touch)
    {
        GameObject player = Ball();
        new GameObject("StartPos");
        PlayerController controller = player.GetComponent<PlayerController>();
        controller.line = Host.Prefab("Line");
        controller.line.AddComponent<LineController>();

        Host.Press(0, 0);
        Host.Step();
        GameObject line = GameObject.Find("Line");
        Host.Drag(-1, -0.5f);
        Assert.True(line.transform.localScale.x > 1 && line.transform.localScale.x < 1.7f);
        if (touch)
        {
            Input.mouseHeld = false;
            Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
            Host.Step();
        }
        else
            Host.Release();

        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Assert.True(velocity.x > 0 && velocity.y > 0 && velocity.x == 2 * velocity.y);
        Assert.True(touch || player.GetComponent<AudioSource>().isPlaying);
        Assert.Null(GameObject.Find("Line"));
    }
}
