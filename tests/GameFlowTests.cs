/*
 * Drives the menu, level start, swapping and reloading through typed commands and checks the
 * outcome on GameManager.Gm and the active scene. Each test starts with Program.Start, either
 * directly or through Level. The helpers take 1-based player numbers and map them onto the 0-based
 * allplayers list.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GameFlowTests
{
    /// <summary>
    /// A playable player has a non-kinematic body, an enabled controller, its sphere shown and its
    /// cube hidden. A frozen player has the exact opposite on all four, so one flag checks all of
    /// them.
    /// </summary>
    static void AssertPlayable(int n, bool playable)
    {
        var player = GameManager.Gm.allplayers[n - 1];
        Assert.Equal(!playable, player.rb.isKinematic);
        Assert.Equal(playable, player.pc.enabled);
        Assert.Equal(playable, player.spheremesh.activeSelf);
        Assert.Equal(!playable, player.cubemesh.activeSelf);
    }

    static bool CameraOn(int n) => GameManager.Gm.allplayers[n - 1].cameracontrol.activeSelf;

    [Fact]
    public void MenuButtonsLoadTheLevelAndQuit()
    {
        Program.Start();
        Type("click Menu LoadScene 1", "run 1");
        Assert.Equal(1, Scene);
        Assert.NotNull(Find("GameManager"));
        // From the loaded level, "button Menu" goes back to the menu. Clicking CloseApplication
        // there must then clear Program.running.
        Type("button Menu", "run 1", "click Menu CloseApplication");
        Assert.False(Program.running);
    }

    [Fact]
    public void LevelStartFreezesAllButTheFirst()
    {
        Level();
        AssertPlayable(1, true);
        AssertPlayable(2, false);
        Assert.True(CameraOn(1));
        Assert.False(CameraOn(2));
    }

    [Fact]
    public void SwapFreezesThenMovesTheCameraThenHandsOver()
    {
        Level();
        // The hand-over is traced step by step. One run after Swap, player 1 is frozen and its
        // camera stays on through 24 more runs. The next run moves the camera to player 2. Player
        // 2 then stays frozen for 24 runs and becomes playable on the run after that.
        Type("button Swap", "run 1");
        AssertPlayable(1, false);
        Type("run 24");
        Assert.True(CameraOn(1));
        Type("run 1");
        Assert.False(CameraOn(1));
        Assert.True(CameraOn(2));
        Type("run 24");
        AssertPlayable(2, false);
        Type("run 1");
        AssertPlayable(2, true);
    }

    [Fact]
    public void SwapIsRefusedDuringASwapAndWhileLocked()
    {
        Level();
        // The second Swap comes 10 runs into the first one and is ignored. After 60 runs only one
        // hand-over has happened: player 1 is frozen and player 2 is playable.
        Type("button Swap", "run 10", "button Swap", "run 60");
        AssertPlayable(1, false);
        AssertPlayable(2, true);
        // With canSwap cleared, Swap does nothing and player 2 keeps control.
        GameManager.Gm.canSwap = false;
        Type("button Swap", "run 60");
        AssertPlayable(2, true);
    }

    [Fact]
    public void ReloadRebuildsTheSceneAndMenuGoesBack()
    {
        Level();
        var before = Find("Body1");
        Type("button Reload", "run 1");
        Assert.Equal(1, Scene);
        Assert.NotSame(before, Find("Body1"));
        Type("button Menu", "run 1");
        Assert.Equal(0, Scene);
        // Menu also returns to scene 0 from the level at build index 2.
        Type("click Menu LoadScene 2", "run 1", "button Menu", "run 1");
        Assert.Equal(0, Scene);
    }
}
