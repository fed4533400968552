/*
 * Checks the jump and reset hints and the arrow-key wheel. Bodies are moved by Put into the places
 * the assertions expect to trigger a hint. The wheel test reads _MotionAmount from the wheel
 * renderer's material.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class HintAndWheelTests
{
    [Fact]
    public void JumpHintShowsOnEntryAndItsButtonHidesItForTheScene()
    {
        Level();
        Put("Body1", -4, 5);
        Type("run 1");
        Assert.True(Get<Image>("JumpHint").enabled);
        // After the hint's button is pressed, leaving the spot and coming back must not bring the
        // hint back in the same scene.
        Type("button Jump", "run 10");
        Assert.False(Get<Image>("JumpHint").enabled);
        Put("Body1", 0, 0);
        Type("run 1");
        Put("Body1", -4, 5);
        Type("run 1");
        Assert.False(Get<Image>("JumpHint").enabled);
    }

    [Fact]
    public void ResetHintIsDismissedForThisAndLaterRuns()
    {
        // Deleting the stored prefs file makes ResetTutorial start unset, so the hint can appear
        // on the first visit. Reload then stores it as 1, and the next level keeps the hint
        // hidden.
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Level();
        Put("Body1", -8, 5);
        Type("run 1");
        Assert.True(Get<Canvas>("ResetHint").enabled);
        Type("button Reload", "run 1");
        Assert.Equal(1, PlayerPrefs.GetInt("ResetTutorial"));
        Level();
        Type("run 1");
        Put("Body1", -8, 5);
        Type("run 1");
        Assert.False(Get<Canvas>("ResetHint").enabled);
    }

    [Fact]
    public void WheelSpinsWithTheArrowKeysAndItsMotionIsClamped()
    {
        Level();
        float Motion() => Get<Renderer>("Wheel").material.GetFloat(Shader.PropertyToID("_MotionAmount"));
        Type("key UpArrow 1", "run 50");
        Assert.Equal(0.2f, Motion(), 3);
        Type("run 50");
        // Holding UpArrow for 50 runs gives 0.2. Another 50 runs would push the value past 0.25,
        // but it stays capped at exactly 0.25.
        Assert.Equal(0.25f, Motion());
        Type("key UpArrow 0", "key DownArrow 1", "run 150");
        Assert.Equal(-0.2f, Motion(), 3);
    }
}
