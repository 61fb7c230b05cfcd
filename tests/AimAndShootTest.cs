/*
 * Checks one shot under three input mixes: pressing at the origin spawns the aim line, dragging
 * down-left stretches it, and releasing by mouse, touch or both must push the ball up-right,
 * opposite the drag, and remove the line. Parallel runs are off because tests set Input's static
 * fields and reset one shared scene.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AimAndShootTest : SceneTest
{
    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    [InlineData(true, true)] // a touch also reported as the mouse, as devices do by default
    public void DragAndReleaseShootsTheBallAwayFromTheDragAndRemovesTheLine(bool mouse, bool touch)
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
        // The release is set by hand rather than through Host.Release, so each case picks whether
        // mouse-up, a touch end, or both report it.
        Input.mouseHeld = false;
        Input.mouseUp = mouse;
        if (touch)
            Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
        Host.Step();

        // Pushed once: the drag's length (about 1.118) x 120 x the drag, over one physics step.
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Assert.True(Vector2.Distance(velocity, new Vector2(2.683f, 1.342f)) < 0.01f);
        // The sound is checked only when the mouse reported the release.
        Assert.True(!mouse || player.GetComponent<AudioSource>().isPlaying);
        Assert.Null(GameObject.Find("Line"));
    }
}
