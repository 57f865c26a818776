/*
 * xUnit tests that drive the UnityEngine classes frame by frame, building troops and an elephant
 * through helpers and checking states, health and display text. The constructor empties the static
 * Scene and resets timeSinceLevelLoad, since both outlive a test and would carry objects and time
 * into the next.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    public ScriptTests()
    {
        GameObject.Scene.Clear();
        Time.timeSinceLevelLoad = 0;
    }

    static void Run(float seconds)
    {
        // Runs seconds times 64 steps of 1/64 s, rounding fractions up: Run(1.1f) makes 71 frames
        // and Run(4) makes 256. Because 1/64 is exact in binary, the time sums carry no rounding
        // error.
        for (int i = 0; i < seconds * 64; i++)
            GameObject.Frame(1f / 64);
    }

    static TroopController Troop(int team, float x, float z)
    {
        var troop = new GameObject().AddComponent<TroopController>();
        troop.info.team = team;
        troop.transform.position = new Vector3(x, 0, z);
        return troop;
    }

    static ElephantController Elephant()
    {
        var elephant = new GameObject();
        elephant.AddComponent<Collider>();
        elephant.AddComponent<WeaponSystem>();
        elephant.AddComponent<ElephantAIController>().TestMode = true;
        return elephant.AddComponent<ElephantController>();
    }

    [Fact]
    public void DeviceInfoShowsCurrentFigures()
    {
        var display = new GameObject();
        var text = display.AddComponent<GUIText>();
        display.AddComponent<DeviceInfo>();
        SystemInfo.graphicsShaderLevel = 45;
        SystemInfo.graphicsPixelFillrate = 4000;
        SystemInfo.graphicsMemorySize = 2048;
        GameObject.Frame(1f / 64);
        Assert.Equal($"ShaderLevel: 45\nFillRate: 4000\nV-Ram: 2048\nCPUs: {SystemInfo.processorCount}\n", text.text);
        SystemInfo.graphicsMemorySize = 4096;
        // The changed figure shows up after one more frame, so the text is not fixed at start.
        GameObject.Frame(1f / 64);
        Assert.Contains("V-Ram: 4096\n", text.text);
    }

    [Fact]
    public void FPSScriptCountsFramesOfJustOverOneSecond()
    {
        new GameObject().AddComponent<FPSScript>();
        Run(1.1f);
        // Frames 0 to 64 fall in the window; the 65th closes it and is added.
        Assert.Equal("FPS : 66", GUI.lastLabel);
    }

    [Fact]
    public void ElephantWalksToTheEnemyAndKillsIt()
    {
        var ele = Elephant();
        // The friend sits near the elephant's path; its full health at the end shows that no
        // attack reached it.
        var friend = Troop(0, 2, 10);
        var enemy = Troop(1, 0, 20);
        Run(4);
        Assert.Equal("Walk", ele.state);
        // Runs up to 300 more seconds, ending as soon as the enemy is destroyed and tests false.
        for (int i = 0; i < 300 && enemy; i++)
            Run(1);
        Assert.False(enemy);
        Run(4);
        Assert.Equal("Idle", ele.state);
        Assert.Equal(100, friend.info.health);
    }

    [Fact]
    public void AnimationCallsHurtEnemiesNearTheTarget()
    {
        var ele = Elephant();
        var ai = ele.GetComponent<ElephantAIController>();
        var target = Troop(1, 0, 20);
        var near = Troop(1, 3, 21);
        var far = Troop(1, 0, 26);
        var friend = Troop(0, 1, 20);
        GameObject.Frame(1f / 64);
        ai.ThrowGrenade();
        ai.OnEarthQuake();
        Assert.Equal(100, target.info.health);
        Run(4);
        ai.ThrowGrenade();
        ai.OnEarthQuake();
        // Two hits of blastDamage 30 leave 40. Near is about 3.2 units from the target, inside
        // blastRadius 5; far is 6 away; friend is on the elephant's team 0.
        Assert.Equal(new[] { 40f, 40f, 100f, 100f }, new[] { target.info.health, near.info.health, far.info.health, friend.info.health });
        ele.EnableCrouch(true);
        ai.StopCrouch();
        Assert.False(ele.crouch);
    }
}
