/*
 * Checks plates, switches, movers, platforms, lava, the katapult and the Bep by putting bodies at
 * fixed spots and running. Colour reads renderer.material, which in the stub gives each renderer
 * its own copy of the shared material. State pairs the mesh renderer with the box collider, so
 * Shown and Hidden compare both at once.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MechanismTests
{
    static Color Colour(string name) => Get<Renderer>(name).material.color;

    static readonly (bool, bool) Shown = (true, true), Hidden = (false, false);

    static (bool, bool) State(string name) => (Get<MeshRenderer>(name).enabled, Get<BoxCollider>(name).enabled);

    [Fact]
    public void PressurePlateOpensTheDoorUntilBothHaveLeft()
    {
        Level();
        Put("Body1", 0, 4);
        Type("run 1");
        Assert.Equal(Color.green, Colour("DoorPlate"));
        Assert.False(Get<BoxCollider>("Door").enabled);
        Assert.True(Get<Animator>("Door").GetBool("DoorOpen"));
        // Body2 stands on the plate before Body1 leaves, so the door stays open. It only turns
        // red, gets its collider back and closes once Body2 is gone as well.
        Put("Body2", 0.9f, 4);
        Type("run 1");
        Put("Body1", 0, 0);
        Type("run 1");
        Assert.True(Get<Animator>("Door").GetBool("DoorOpen"));
        Put("Body2", 0, -3);
        Type("run 1");
        Assert.Equal(Color.red, Colour("DoorPlate"));
        Assert.True(Get<BoxCollider>("Door").enabled);
        Assert.False(Get<Animator>("Door").GetBool("DoorOpen"));
    }

    [Fact]
    public void SwitchesCountForLevel5WhosePistonCarriesItsRider()
    {
        Level();
        Put("Body1", 12, 9);
        Put("Body2", 10, 4);
        Type("run 1");
        Assert.Equal(Color.green, Colour("PistonSwitch1"));
        // One pressed switch gives Level5 a count of 1. Body1 ends up as a child of Piston and is
        // lifted to about y 1.5 after 50 runs.
        Assert.Equal(1, Get<Level5>("Level5").Counter);
        Type("run 50");
        Assert.Same(Find("Piston").transform, Find("Player1").transform.parent);
        Assert.InRange(At("Body1").y, 1.4f, 1.6f);
        // Stepping off switch 1 and back onto it turns the switch red, yet the count stays 1 and
        // the piston keeps rising to about y 2.5.
        Put("Body2", 14, 4);
        Type("run 1");
        Put("Body2", 10, 4);
        Type("run 1");
        Assert.Equal(Color.red, Colour("PistonSwitch1"));
        Assert.Equal(1, Get<Level5>("Level5").Counter);
        Type("run 60");
        Assert.InRange(At("Body1").y, 2.4f, 2.6f);
        // Leaving again drops the count to 0 and unparents Player1. After 150 runs Body1 is back
        // on the ground at y 0.5.
        Put("Body2", 14, 4);
        Type("run 5");
        Assert.Equal(0, Get<Level5>("Level5").Counter);
        Assert.Null(Find("Player1").transform.parent);
        Type("run 150");
        Assert.InRange(At("Body1").y, 0.49f, 0.51f);
    }

    [Fact]
    public void MoverGoesBackAndForthWhileOnCarryingItsRider()
    {
        Level();
        Put("Body1", 16, 9);
        Put("Body2", 18, 4);
        Type("run 21");
        // After 21 runs the mover reaches z 11 with Body1 riding on it. By 60 runs later it has
        // turned back to z 10.8, and the rider is still with it.
        Assert.Equal(11, At("Mover").z, 1);
        Assert.Equal(11, At("Body1").z, 1);
        Type("run 60");
        Assert.Equal(10.8f, At("Mover").z, 1);
        Assert.Equal(10.8f, At("Body1").z, 1);
        // Taking Body2 off its spot and putting it back switches the mover off, so its position no
        // longer changes over 10 runs.
        Put("Body2", 0, -3);
        Type("run 1");
        Put("Body2", 18, 4);
        Type("run 1");
        var stopped = At("Mover");
        Type("run 10");
        Assert.Equal(stopped, At("Mover"));
    }

    [Fact]
    public void ActivatedPlatformIsShownWhileActiveOrTheOtherWayRound()
    {
        Level();
        Type("run 1");
        Assert.Equal(Hidden, State("Platform"));
        Put("Body1", 4, 4);
        Type("run 1");
        Assert.Equal(Shown, State("Platform"));
        Type("button Reload", "run 1");
        // With activatedOnStart set, the platform is shown while nobody stands on its trigger, and
        // the body at (4, 4) hides it instead.
        Get<ActivatedPlatform>("Platform").activatedOnStart = true;
        Type("run 1");
        Assert.Equal(Shown, State("Platform"));
        Put("Body1", 4, 4);
        Type("run 1");
        Assert.Equal(Hidden, State("Platform"));
    }

    [Fact]
    public void LavaRespawnsCharactersDestroysOtherCollidersAndIsSwitchedByItsPlate()
    {
        Level();
        Put("Body1", 8, 9);
        Type("run 1");
        // A character on the lava is put back at (0, 0.5, 0).
        Assert.Equal(new Vector3(0, 0.5f, 0), At("Body1"));
        var crate = new GameObject("Crate");
        crate.transform.position = new Vector3(8, 0.5f, 9);
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<BoxCollider>();
        Type("run 1");
        // The crate is not a character. The lava removes only its BoxCollider, and the crate
        // object itself stays in the scene.
        Assert.Null(crate.GetComponent<BoxCollider>());
        Assert.NotNull(Find("Crate"));
        Put("Body1", 8, 4);
        Type("run 1");
        Assert.Equal(Hidden, State("Lava"));
        // With the body at (8, 4) the lava is hidden. After activatedByDefault is cleared, the
        // lava stays hidden with the body away from that spot too.
        Get<Lava>("Lava").activatedByDefault = false;
        Put("Body1", 0, 0);
        Type("run 1");
        Assert.Equal(Hidden, State("Lava"));
    }

    [Fact]
    public void KatapultThrowsTheCharacterWhoKeepsNoControlUntilItLands()
    {
        Level();
        Put("Body1", 28, 5);
        Type("axis Horizontal 1", "run 10");
        Assert.True(Get<PlayerControl>("Body1").launched);
        // Horizontal input is held, yet while launched the x velocity stays 0 and the throw sets z
        // to 5. After 80 runs the body has landed, and the same input gives x velocity 5.
        Assert.Equal(new Vector3(0, 5, 5).z, Get<Rigidbody>("Body1").velocity.z);
        Assert.Equal(0, Get<Rigidbody>("Body1").velocity.x);
        Assert.InRange(At("Body1").y, 2.5f, 3.5f);
        Type("run 80");
        Assert.False(Get<PlayerControl>("Body1").launched);
        Assert.Equal(5, Get<Rigidbody>("Body1").velocity.x);
    }

    [Fact]
    public void KatapultThrowsThePlayableCharacterThatEnteredBesideAFrozenOne()
    {
        Level();
        // After the swap, Body1 is frozen and Body2 is playable. Both enter the katapult, and only
        // Body2 is thrown.
        Type("button Swap", "run 60");
        Put("Body1", 28, 5);
        Put("Body2", 28.5f, 5);
        Type("run 2");
        Assert.True(Get<PlayerControl>("Body2").launched);
        Assert.Equal(5, Get<Rigidbody>("Body2").velocity.z);
    }

    [Fact]
    public void BepHoldsOneCharacterLocksSwappingAndItsSwitchLiftsTheLock()
    {
        Level();
        Put("Body1", 20, 5);
        Type("run 1");
        // The Bep holds Body1 at y 0.55 and locks swapping. After 50 runs control has passed to
        // allplayers[1].
        Assert.Equal(0.55f, At("Body1").y, 3);
        Assert.False(GameManager.Gm.canSwap);
        Type("run 50");
        Assert.Same(GameManager.Gm.allplayers[1], GameManager.Gm.activePlayer);
        Put("Body2", 21.4f, 5);
        Type("run 1");
        // The held-back second body is put back at its start point (0, 0.5, -3) when it comes near
        // the Bep.
        Assert.Equal(new Vector3(0, 0.5f, -3), At("Body2"));
        // Standing on the switch at (22, 4) lifts the lock and sets the BepOff material. Stepping
        // off and back on locks again and sets Bep, so each fresh entry toggles the lock.
        Put("Body2", 22, 4);
        Type("run 1");
        Assert.True(GameManager.Gm.canSwap);
        Assert.Equal("BepOff", Get<Renderer>("Bep").material.name);
        Put("Body2", 0, -3);
        Type("run 1");
        Put("Body2", 22, 4);
        Type("run 1");
        Assert.False(GameManager.Gm.canSwap);
        Assert.Equal("Bep", Get<Renderer>("Bep").material.name);
        // Moving Body1 out of the Bep also lifts the lock.
        Put("Body1", 20, 0);
        Type("run 1");
        Assert.True(GameManager.Gm.canSwap);
    }
}
