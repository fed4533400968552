/*
 * Checks goals, running, jumping, air control and the orbiting camera by setting input axes and
 * counting runs. Body1 starts playable and Body2 frozen, so at first only Body1 answers to input.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MovingTests
{
    [Fact]
    public void GoalsCountTheCharactersInsideAndBothLoadTheNextScene()
    {
        Level();
        Put("Body1", -12, 5);
        Type("run 5");
        Assert.Equal(1, GameManager.Gm.GoalCount);
        Assert.Equal("GoalOn", Get<Goal>("Goal1").goalRenderer.material.name);
        Put("Body1", -12, 0);
        Type("run 1");
        Assert.Equal(0, GameManager.Gm.GoalCount);
        Assert.Equal("GoalOff", Get<Goal>("Goal1").goalRenderer.material.name);
        // Decrementing GoalCount from 0 must leave it at 0, so the count cannot drop below zero.
        // With both bodies in their goals, scene 2 loads.
        GameManager.Gm.GoalCount--;
        Assert.Equal(0, GameManager.Gm.GoalCount);
        Put("Body1", -12, 5);
        Put("Body2", -16, 5);
        Type("run 1");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void BodyRunsAlongItsCameraYawAndTheFrozenOneStays()
    {
        Level();
        Type("axis Vertical 1", "run 26", "axis Vertical 0", "run 1");
        Assert.InRange(At("Body1").z, 2.3f, 2.7f);
        Assert.Equal(new Vector3(0, 0.5f, -3), At("Body2"));
        // Holding RHorizontal for 60 runs turns the camera's yaw a quarter turn. The same 11 runs
        // of Vertical then move Body1 about 1 unit along x instead of z.
        Type("axis RHorizontal 1", "run 60", "axis RHorizontal 0", "run 10");
        var before = At("Body1");
        Type("axis Vertical 1", "run 11", "axis Vertical 0", "run 1");
        Assert.InRange(At("Body1").x - before.x, 0.9f, 1.1f);
        Assert.InRange(At("Body1").z - before.z, -0.1f, 0.1f);
    }

    [Fact]
    public void JumpOnlyFromTheGroundAndBackDown()
    {
        Level();
        float highest = 0;
        Type("axis Jump 1");
        for (int i = 0; i < 50; i++)
        {
            Type("run 1");
            highest = System.Math.Max(highest, At("Body1").y);
        }
        Assert.InRange(highest, 1.5f, 1.8f);
        Type("axis Jump 0", "run 60");
        Assert.InRange(At("Body1").y, 0.49f, 0.51f);
    }

    [Fact]
    public void AirControlIsWeakAndAnEmptyAxisNameKeepsTheLastInput()
    {
        Level();
        Type("axis Jump 1", "run 8", "axis Jump 0", "axis Vertical 1", "run 2");
        // After 8 runs in the air, Vertical only builds a z velocity of 0.3 to 0.4.
        Assert.InRange(Get<Rigidbody>("Body1").velocity.z, 0.3f, 0.4f);
        Type("run 60");
        // With an empty forward axis name the last input (Vertical 1) stays in force, so z
        // velocity reaches 5 even after Vertical is set to 0.
        Get<PlayerControl>("Body1").inputSettings.FORWARD_AXIS = "";
        Type("axis Vertical 0", "run 10");
        Assert.Equal(5, Get<Rigidbody>("Body1").velocity.z, 2);
    }

    [Fact]
    public void CameraFollowsOrbitsWithinItsPitchAndComesInFrontOfTheWall()
    {
        Level();
        Type("axis Vertical 1", "run 10", "axis Vertical 0", "run 1");
        Assert.Equal(At("Body1"), At("Camera1"));
        Type("axis RHorizontal 1", "run 60", "axis RHorizontal 0", "run 5");
        // Turning the camera brings Cam1 in to x -4 to -3.8. Turning it back returns Cam1 to its
        // zero local position.
        Assert.InRange(At("Cam1").x, -4f, -3.8f);
        Type("axis RHorizontal -1", "run 60", "axis RHorizontal 0", "run 5");
        Assert.Equal(Vector3.zero, Find("Cam1").transform.localPosition);
        Type("axis RVertical -1", "run 100");
        // Pitch stops at 30 to 35 degrees looking down. Looking up stops at 300 to 305, which is
        // -60 to -55 degrees wrapped into 0 to 360 by eulerAngles.
        Assert.InRange(Find("Camera1").transform.rotation.eulerAngles.x, 30f, 35.01f);
        Type("axis RVertical 1", "run 200");
        Assert.InRange(Find("Camera1").transform.rotation.eulerAngles.x, 299.99f, 305f);
    }
}
