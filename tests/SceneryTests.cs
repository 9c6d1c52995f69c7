/*
 * Checks small scenery scripts: an arrow turning toward its target, the FPS readout, the herd's
 * gizmo and a spinning swarm centre.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Scenes;

public class SceneryTests : HostTest
{
    [Fact]
    public void ArrowTurnsOnlyAroundTheVerticalAxisTowardsItsTarget()
    {
        ArrowController arrow = Add<ArrowController>("Arrow");
        arrow.Target = Make("Target").transform;
        arrow.Target.position = new Vector3(10, 5, 0);
        Host.Step(0.02f);
        // From the origin, a target at (10, 5, 0) gives a yaw of atan2(10, 0) = 90°; the height is
        // ignored, so no pitch appears.
        Assert.Equal(new Vector3(0, 90, 0), arrow.transform.rotation.eulerAngles);
    }

    [Fact]
    public void FpsDisplayShowsOnceASecondAndGoesWithItsObject()
    {
        ShowFps fps = Add<ShowFps>("Fps");
        Host.Step(0.9f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<GUIText>());
        Host.Step(0.2f);
        GUIText display = UnityEngine.Object.FindObjectOfType<GUIText>();
        Assert.Matches(@"^\d+\.\dms \d+\.\d\dFPS$", display.text);
        // At 0.02 seconds per frame the readout is 1/0.02 = 50 FPS.
        Assert.Contains("50.", display.text);

        fps.gameObject.SetActive(false);
        // The check relies on UnityEngine.Object's bool conversion, which is false once the object
        // is destroyed.
        Assert.False(display);
    }

    [Fact]
    public void HerdRoamingAreaIsDrawnAtTwiceItsHalfExtent()
    {
        HerdSimController herd = Add<HerdSimController>("Herd");
        herd._roamingArea = new Vector3(10, 0, 5);
        herd.transform.position = new Vector3(1, 2, 3);
        TextWriter console = Console.Out;
        StringWriter drawn = new StringWriter();
        Console.SetOut(drawn);
        try { herd.gameObject.SendMessage("OnDrawGizmos"); }
        finally { Console.SetOut(console); }
        // A half extent of (10, 0, 5) is drawn at size (20, 0, 10), centred on the herd and
        // coloured blue.
        Assert.Contains("center (1.0, 2.0, 3.0) size (20.0, 0.0, 10.0) color RGBA(0.000, 0.000, 1.000, 1.000)", drawn.ToString());
    }

    [Fact]
    public void SwarmCentreSpinsAtItsSpeed()
    {
        SwarmCenter swarm = Add<SwarmCenter>("Swarm");
        swarm.speed = 90;
        Host.Step(0.02f);
        float start = swarm.transform.rotation.eulerAngles.y;
        Host.Step(1f);
        // At 90 degrees per second, one second adds 90, wrapped at 360.
        Assert.Equal((start + 90) % 360, swarm.transform.rotation.eulerAngles.y, 0.01f);
    }
}
