using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build, made in code as their scene files would make them: 0 the menu, 1 the
/// level, 2 the credits.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer numbers; the masks below shift them, so the player mask is 1 &lt;&lt; 9 = 512.
    /// </summary>
    const int GroundLayer = 8;
    const int PlayerLayer = 9;
    const int WallLayer = 10;

    /// <summary>
    /// Any other index builds an empty scene.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            new GameObject("Menu").AddComponent<UIButtonMenu>();
        }
        else if (index == 1)
        {
            Level();
        }
        else if (index == 2)
        {
            new GameObject("Credits").AddComponent<Credits>();
        }
    }

    /// <summary>
    /// One flat ground; the characters start at z 0 and -3, and each piece stands in its own lane
    /// along x, its plate or switch at z 4 and what that drives further on.
    /// </summary>
    static void Level()
    {
        // Centre y -0.5 with height 1 puts the top at y 0; the ground spans x and z from -24 to
        // 40.
        Piece("Ground", new Vector3(8, -0.5f, 8), new Vector3(64, 1, 64), false).layer = GroundLayer;
        Piece("Wall", new Vector3(-5, 1.5f, 0), new Vector3(2, 3, 2), false).layer = WallLayer;
        // Spawn y 0.5 rests a unit body on the ground top.
        var spawn1 = Make("Spawn1", new Vector3(0, 0.5f, 0));
        var spawn2 = Make("Spawn2", new Vector3(0, 0.5f, -3));
        // Player 1 goes first: the tests expect player n at allplayers[n - 1].
        new GameObject("GameManager").AddComponent<GameManager>().allplayers = new[] { Player(1, spawn1), Player(2, spawn2) };

        foreach (var (n, x) in new[] { (1, -12f), (2, -16f) })
        {
            var goal = Piece("Goal" + n, new Vector3(x, 0.5f, 5), Vector3.one, true).AddComponent<Goal>();
            goal.area = goal.GetComponent<BoxCollider>();
            goal.area.size = new Vector3(3, 3, 3);
            goal.playerlayer = 1 << PlayerLayer;
            goal.notActivatedM = new Material("GoalOff");
            goal.activatedM = new Material("GoalOn");
            goal.goalRenderer = goal.GetComponent<MeshRenderer>();
            goal.goalRenderer.sharedMaterial = goal.notActivatedM;
        }

        var door = Piece("Door", new Vector3(0, 1.5f, 9), new Vector3(4, 3, 0.5f), false);
        door.AddComponent<Animator>();
        door.AddComponent<Door>();
        Plate("DoorPlate", 0, door);

        var platform = Piece("Platform", new Vector3(4, 0.25f, 9), new Vector3(2, 0.5f, 2), false);
        platform.AddComponent<ActivatedPlatform>();
        Plate("PlatformPlate", 4, platform);

        var lava = Piece("Lava", new Vector3(8, 0.05f, 9), new Vector3(2, 0.1f, 2), true).AddComponent<Lava>();
        lava.spawnPoint1 = spawn1.transform;
        lava.spawnPoint2 = spawn2.transform;
        Plate("LavaPlate", 8, lava.gameObject);

        // The piston's top is flush with the ground; its attach area reaches above it.
        var piston = Piece("Piston", new Vector3(12, -0.25f, 9), new Vector3(2, 0.5f, 2), false).AddComponent<Piston>();
        // On the ground layer, a character standing on the piston counts as grounded through
        // moveSettings.ground.
        piston.gameObject.layer = GroundLayer;
        piston.Bolt = Mesh(Make("Bolt", new Vector3(12, -0.5f, 9)), "Bolt").transform;
        piston.Bolt.localScale = new Vector3(0.2f, 0.5f, 0.2f);
        piston.playerLayer = 1 << PlayerLayer;
        piston.attachArea = piston.gameObject.AddComponent<BoxCollider>();
        piston.attachArea.isTrigger = true;
        piston.attachArea.center = new Vector3(0, 2, 0);
        piston.attachArea.size = new Vector3(3, 3, 3);
        var level5 = new GameObject("Level5").AddComponent<Level5>();
        // The switches only change Level5's counter; Level5 decides when these events fire.
        level5.ActivatePiston = Event(piston.Activate);
        level5.DisablePiston = Event(piston.Deactivate);
        Switch("PistonSwitch1", 10, level5.AddToCounter, level5.SubFromCounter);
        Switch("PistonSwitch2", 14, level5.AddToCounter, level5.SubFromCounter);

        var mover = Piece("Mover", new Vector3(16, -0.25f, 9), new Vector3(2, 0.5f, 2), false).AddComponent<MoveablePlatform>();
        mover.gameObject.layer = GroundLayer;
        // The mover travels between z 9 and z 14 in its lane.
        mover.pos1 = new Vector3(16, -0.25f, 9);
        mover.pos2 = new Vector3(16, -0.25f, 14);
        Switch("MoverSwitch", 18, mover.Activate, mover.Deactivate);

        var bep = Piece("Bep", new Vector3(20, 0.05f, 5), new Vector3(2, 0.1f, 2), true).AddComponent<BEP>();
        // Material1 is the one Piece made, named "Bep"; the other is "BepOff".
        bep.Material1 = bep.GetComponent<MeshRenderer>().sharedMaterial;
        bep.Material2 = new Material("BepOff");
        Switch("BepSwitch", 22, bep.Activate, bep.Deactivate);

        var katapult = Piece("Katapult", new Vector3(28, 0.5f, 5), new Vector3(2, 1, 2), true).AddComponent<Katapult>();
        katapult.launchPoint = Make("LaunchPoint", new Vector3(28, 2, 7));
        katapult.yVelocity = 5;
        katapult.zVelocity = 5;

        var jumpHint = new GameObject("JumpHint");
        jumpHint.AddComponent<Image>();
        jumpHint.AddComponent<ShowUITutorial>().button = "Jump";
        // Both hints use the same trigger script; the tests check the jump hint's Image and the
        // reset hint's Canvas.
        Piece("JumpHintTrigger", new Vector3(-4, 0.5f, 5), new Vector3(2, 1, 2), true).AddComponent<JumpTutorialTrigger>().canvas = jumpHint;
        var resetHint = new GameObject("ResetHint");
        resetHint.AddComponent<Canvas>();
        resetHint.AddComponent<ResetLevelTutorial>().button = "Reload";
        Piece("ResetHintTrigger", new Vector3(-8, 0.5f, 5), new Vector3(2, 1, 2), true).AddComponent<JumpTutorialTrigger>().canvas = resetHint;

        var wheel = Piece("Wheel", new Vector3(-20, 0.5f, 5), Vector3.one, false);
        wheel.AddComponent<Rigidbody>();
        var wheelController = wheel.AddComponent<ExampleWheelController>();
        wheelController.acceleration = 20;
        wheelController.motionVectorRenderer = wheel.GetComponent<MeshRenderer>();
    }

    static PlayerManager Player(int n, GameObject spawn)
    {
        var player = Make("Player" + n, Vector3.zero).AddComponent<PlayerManager>();
        // Player sits at the origin, so the body's local position equals the spawn's world
        // position.
        var body = Make("Body" + n, spawn.transform.position, player.gameObject);
        body.tag = "Player" + n;
        body.layer = PlayerLayer;
        player.rb = body.AddComponent<Rigidbody>();
        player.cubecol = body.AddComponent<BoxCollider>();
        player.spherecol = body.AddComponent<SphereCollider>();
        player.cubemesh = Mesh(Make("Cube" + n, Vector3.zero, body), "Cube");
        player.spheremesh = Mesh(Make("Sphere" + n, Vector3.zero, body), "Sphere");

        // The camera starts a little behind its standard place, as placed in the editor, so the
        // distance it keeps has room for rounding.
        player.cameracontrol = Make("Camera" + n, spawn.transform.position, player.gameObject);
        var standard = Make("Standard" + n, new Vector3(0, 2, -6), player.cameracontrol);
        var rig = player.cameracontrol.AddComponent<CameraControl>();
        rig.speed = 5;
        rig.playerRef = body;
        rig.mainCam = Make("Cam" + n, new Vector3(0, 0, -0.1f), standard);
        rig.standardTrans = standard.transform;
        // Every layer but the player's: ~512 clears bit 9 only.
        rig.excludePlayerLayer = ~(1 << PlayerLayer);
        rig.avoidLayers = 1 << WallLayer;

        player.pc = body.AddComponent<PlayerControl>();
        // The body's centre is 0.5 above the ground top, so 0.6 leaves 0.1 of reach for the ground
        // check.
        player.pc.moveSettings = new PlayerControl.MoveSettings { ground = 1 << GroundLayer, runVelocity = 5, jumpVelocity = 5, distanceToGround = 0.6f };
        player.pc.inputSettings = new PlayerControl.InputSettings();
        player.pc.cam = rig.transform;
        player.pc.spawnPoint = spawn.transform;
        return player;
    }

    static GameObject Make(string name, Vector3 localPosition, GameObject parent = null)
    {
        var g = new GameObject(name);
        // The parent is set before localPosition because the parent setter keeps the world place;
        // in the other order the offset would end up as a world position.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = localPosition;
        return g;
    }

    static GameObject Mesh(GameObject g, string material)
    {
        g.AddComponent<MeshRenderer>().sharedMaterial = new Material(material);
        return g;
    }

    /// <summary>
    /// A box with a collider and a renderer whose material bears its name.
    /// </summary>
    static GameObject Piece(string name, Vector3 position, Vector3 scale, bool trigger)
    {
        var g = Mesh(Make(name, position), name);
        g.transform.localScale = scale;
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        return g;
    }

    static void Plate(string name, float x, GameObject connected)
    {
        // Plates lie at z 4 in their lane's x, 2 by 2, with the top at y 0.1.
        Piece(name, new Vector3(x, 0.05f, 4), new Vector3(2, 0.1f, 2), true).AddComponent<Druckplatte>().connected = connected;
    }

    static void Switch(string name, float x, UnityAction on, UnityAction off)
    {
        // Switches are smaller than plates, 1.5 on a side.
        var s = Piece(name, new Vector3(x, 0.05f, 4), new Vector3(1.5f, 0.1f, 1.5f), true).AddComponent<Schalter>();
        s.SchalterEventActive = Event(on);
        s.SchalterEventDisable = Event(off);
    }

    static UnityEvent Event(UnityAction action)
    {
        var e = new UnityEvent();
        e.AddListener(action);
        return e;
    }
}
