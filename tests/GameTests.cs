/*
 * Plays the first level, the and gate, through Play.Do as typed commands and checks objects found
 * by the names Level gives them. xUnit builds a new GameTests for each test, so the constructor
 * rebuilds scene 0 and runs its first frame before every test, over engine state that is static.
 * The numbers in the commands are world positions set by Level: switch outputs at (-7, 2) and (-7,
 * -2), gate pins at (-1, 1) and (-1, -1), gate output at (1, 0), lamp pin at (5, 0), platform pin
 * at (3, -5) and power output at (-6, -6).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test for each part of the game, played on scene 0 of play/ through its typed commands.
public class GameTests
{
    /// <summary>
    /// Load rebuilds scene 0, and one frame sends Start to its scripts.
    /// </summary>
    public GameTests()
    {
        Play.Load();
        Play.Do("wait 1");
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Color ColorOf(string name) => Get<SpriteRenderer>(name).color;
    static Vector3 At(string name) => Get<Transform>(name).position;

    [Fact]
    public void SwitchFlipsItsOutput()
    {
        Play.Do("click -8 2");
        Assert.Equal(1, Get<Otput>("A.out").Valu);
        Assert.Equal(Color.green, ColorOf("A"));
        Play.Do("click -8 2");
        Assert.Equal(0, Get<Otput>("A.out").Valu);
        Assert.Equal(Color.red, ColorOf("A"));
        // A value that is neither 0 nor 1 is left at 2 by a click.
        Get<Otput>("A.out").Valu = 2;
        Play.Do("click -8 2");
        Assert.Equal(2, Get<Otput>("A.out").Valu);
    }

    [Fact]
    public void WireSnapsToTheNearInputAndCarriesTheValue()
    {
        Play.Do("click -8 2");
        // The drag ends at (-1.2, 1.3), near the pin at (-1, 1), and the wire's last point snaps
        // onto that pin.
        Play.Do("drag -7 2 -1.2 1.3");
        Play.Do("wait 1");
        var wire = Get<LineRenderer>("A.out");
        Assert.Equal(new Vector3(-2, 2, 0), wire.GetPosition(1));
        Assert.Equal(new Vector3(-1, 1, 0), wire.GetPosition(3));
        Assert.Equal(1, Get<InputGate>("Gate.A").input);
        Assert.Equal(Color.green, ColorOf("Gate.A"));

        Play.Do("click -8 -2");
        // This end, (-3, -3), is near no pin, so the wire stops there and Gate.B stays 0.
        Play.Do("drag -7 -2 -3 -3");
        Assert.Equal(new Vector3(-3, -3, 0), Get<LineRenderer>("B.out").GetPosition(3));
        Assert.Equal(0, Get<InputGate>("Gate.B").input);

        // Dragging A's wire again to Gate.B moves its connection, so Gate.A falls back to 0 and
        // red.
        Play.Do("drag -7 2 -1 -1");
        Assert.Equal(1, Get<InputGate>("Gate.B").input);
        Assert.Equal(0, Get<InputGate>("Gate.A").input);
        Assert.Equal(Color.red, ColorOf("Gate.A"));
    }

    [Fact]
    public void GateAnswersOrAndNor()
    {
        Play.Do("drag -7 2 -1 1");
        Play.Do("drag -7 -2 -1 -1");
        // Row i sets A to i / 2 and B to i % 2, so row 2 is A 1, B 0, where or gives '1'.
        foreach (var (typ, table) in new[] { (Gate.GateTyp.or, "0111"), (Gate.GateTyp.and, "0001"), (Gate.GateTyp.nor, "1000") })
        {
            for (int i = 0; i < 4; i++)
            {
                Get<Gate>("Gate").typ = typ;
                Get<Otput>("A.out").Valu = i / 2;
                Get<Otput>("B.out").Valu = i % 2;
                Play.Do("wait 3");
                // The character minus '0' gives 0 or 1, and a Lerp at t 0 or 1 is exactly red or
                // green.
                var expected = table[i] - '0';
                Assert.Equal(expected, Get<Otput>("Gate.out").Valu);
                Assert.Equal(Color.Lerp(Color.red, Color.green, expected), ColorOf("Gate"));
            }
        }
    }

    [Fact]
    public void DraggedGateTakesItsPinsOnlyWhenInteractive()
    {
        // Each pin keeps its offset from the gate: Gate.A at (-1, 1) ends at (1, 4) once the gate
        // is at (2, 3).
        Play.Do("drag 0 0 2 3");
        Assert.Equal(new Vector3(2, 3, 0), At("Gate"));
        Assert.Equal(new Vector3(1, 4, 0), At("Gate.A"));
        Assert.Equal(new Vector3(3, 3, 0), At("Gate.out"));
        Get<Gate>("Gate").Interaktibol = false;
        Play.Do("drag 2 3 0 -2");
        Assert.Equal(new Vector3(2, 3, 0), At("Gate"));
    }

    [Fact]
    public void FixedWireDrivesItsTarget()
    {
        // The wire has 4 points, with point 1 at (-8, -5.5) and the last one on Power.out.
        var wire = Get<LineRenderer>("Power");
        Assert.Equal(1, Get<Otput>("Power.out").Valu);
        Assert.Equal(4, wire.positionCount);
        Assert.Equal(new Vector3(-8, -5.5f, 0), wire.GetPosition(1));
        Assert.Equal(At("Power.out"), wire.GetPosition(3));
        Get<ConetktLodik>("Power").ConekTo = null;
        Get<ConetktLodik>("Power").Valu = 0;
        Play.Do("wait 1");
        Assert.Equal(Color.red, ColorOf("Power"));
    }

    [Fact]
    public void LampLightsWhileItsInputIsOne()
    {
        var grey = ColorOf("Lamp");
        // Wired while A is 0, the lamp stays grey; clicking A to 1 makes it white, and clicking
        // again makes it grey.
        Play.Do("drag -7 2 5 0");
        Play.Do("wait 2");
        Assert.Equal(grey, ColorOf("Lamp"));
        Play.Do("click -8 2");
        Assert.Equal(Color.white, ColorOf("Lamp"));
        Play.Do("click -8 2");
        Assert.Equal(grey, ColorOf("Lamp"));
    }

    [Fact]
    public void PlatformMovesWithPowerAndBackWithout()
    {
        Play.Do("drag -6 -6 3 -5");
        // 600 frames of 1/60 s each make 10 seconds of play.
        Play.Do("wait 600");
        Assert.True(Vector3.Distance(At("Platform"), new Vector3(6, -5, 0)) < 0.05f);
        Assert.Equal(Color.green, ColorOf("Platform"));
        // Moving the power wire to the lamp's pin leaves the platform unpowered.
        Play.Do("drag -6 -6 5 0");
        Play.Do("wait 10");
        Assert.True(Vector3.Distance(At("Platform"), new Vector3(4, -5, 0)) < 1);
        Play.Do("wait 300");
        Assert.True(Vector3.Distance(At("Platform"), new Vector3(4, -5, 0)) < 0.05f);
        Assert.Equal(Color.red, ColorOf("Platform"));
    }

    [Fact]
    public void TruthTableScoresTheCircuit()
    {
        var gm = Get<GM>("GM");
        // A goes to Gate.A, B to Gate.B and the gate's output to the lamp, which makes the and
        // circuit of scene 0; space then starts the check.
        Play.Do("drag -7 2 -1 1");
        Play.Do("drag -7 -2 -1 -1");
        Play.Do("drag 1 0 5 0");
        Play.Do("space");
        Play.Do("wait 100");
        Assert.Equal(4, gm.score);
        Assert.Equal(Vector3.one, gm.ScoreViuliser.localScale);

        // With both switches on Gate.B, one of the four rows comes out wrong: 3 of 4 gives a bar
        // scale of 0.75.
        Play.Do("drag -7 2 -1 -1");
        Play.Do("space");
        Play.Do("wait 100");
        Assert.Equal(3, gm.score);
        Assert.Equal(Vector3.one * 0.75f, gm.ScoreViuliser.localScale);
    }

    [Fact]
    public void NextLevelLoadsOnlyAtTheRecord()
    {
        // A score of 3 is below RekierdScore 4, so next keeps scene 0; at 4, scene 1, the or
        // level, loads.
        Get<Tabel>("GM").score = 3;
        Play.Do("wait 1");
        Play.Do("next");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Get<Tabel>("GM").score = 4;
        Play.Do("wait 1");
        Play.Do("next");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(Gate.GateTyp.or, Get<Gate>("Gate").typ);

        // Scene 1 is the last in the build; the same Gate object afterwards shows that next did
        // not rebuild the scene.
        var gate = GameObject.Find("Gate");
        Get<Tabel>("GM").score = 4;
        Play.Do("wait 1");
        Play.Do("next");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Same(gate, GameObject.Find("Gate"));
    }
}
