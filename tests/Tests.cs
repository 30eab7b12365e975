using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the engine stand-in keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    public Tests() => Engine.Reset();

    [Fact]
    public void PlayerWalksRunsAndJumps()
    {
        // Reset does not clear MovePlayer's static moveDirection, so the test zeroes it here.
        MovePlayer.moveDirection = Vector3.zero;
        var player = new GameObject("player");
        var animator = player.AddComponent<Animator>();
        player.AddComponent<MovePlayer>().animMovimentation = animator;
        Engine.Frame(1);
        Assert.False(animator.GetBool("IsWalk"));
        Engine.axes["Vertical"] = 1;
        Engine.Frame(1);
        // One second at Vertical 1 is expected to move the player 6 along z. With Run held, the
        // next second adds 12, which gives 18.
        Assert.Equal(6, player.transform.position.z, 3);
        Assert.True(animator.GetBool("IsWalk"));
        Engine.held.Add("Run");
        Engine.Frame(1);
        Assert.Equal(18, player.transform.position.z, 3);
        Engine.held.Add("Jump");
        Engine.Frame(0.1f);
        // Holding Jump for a 0.1 s frame is expected to lift the player to y 0.6.
        Assert.Equal(0.6f, player.transform.position.y, 3);
    }

    [Fact]
    public void HeadBobsWhileMovingAndReturnsToMidpoint()
    {
        var camera = new GameObject("camera");
        camera.AddComponent<HeadBobber>();
        Engine.axes["Horizontal"] = 1;
        Engine.axes["Vertical"] = 1;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // The camera starts at y 0, yet after two 0.1 s frames of movement the test expects 2 +
        // 0.2 × sin(0.18), and exactly 2 once the axes are cleared.
        Assert.Equal(2 + 0.2f * MathF.Sin(0.18f), camera.transform.localPosition.y, 4);
        Engine.axes.Clear();
        Engine.Frame(0.1f);
        Assert.Equal(2, camera.transform.localPosition.y);
    }

    [Fact]
    public void LaserTargetMovesToTheHitAndStaysWithNoHit()
    {
        var camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 2, 0);
        camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        var laser = camera.AddComponent<LaserBeam>();
        laser.LaserOrigin = camera.transform;
        laser.LaserTarget = new GameObject("target").transform;
        Engine.Frame(0.1f);
        // Pitched 45° down from y 2, forward is (0, −0.71, 0.71). The floor ray travels 2 / 0.71 ≈
        // 2.83 and hits at (0, 0, 2).
        Assert.True(laser.LaserTarget.position == new Vector3(0, 0, 2));
        camera.transform.rotation = Quaternion.Euler(-45, 0, 0);
        Engine.Frame(0.1f);
        // Pitched 45° up, the ray has positive y and misses, so the target keeps its last
        // position.
        Assert.True(laser.LaserTarget.position == new Vector3(0, 0, 2));
    }

    [Fact]
    public void EscapeQuitsOnAndroidOnly()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        new GameObject("camera").AddComponent<QuitOnEscape>();
        // Input.GetKey(KeyCode.Escape) reads the word "Escape" from the held set. The platform is
        // LinuxPlayer after Reset, so the test expects no quit until the platform turns Android.
        Engine.held.Add("Escape");
        Engine.Frame(0.1f);
        Assert.False(quit);
        Application.platform = RuntimePlatform.Android;
        Engine.Frame(0.1f);
        Assert.True(quit);
    }

    [Fact]
    public void ScreenIsKeptAwake()
    {
        new GameObject("camera").AddComponent<KeepScreenAwake>();
        Engine.Frame(0.1f);
        // The value -1 is SleepTimeout.NeverSleep; Reset sets the value back to -2.
        Assert.Equal(-1, Screen.sleepTimeout);
    }

    [Fact]
    public void CountdownResetsExplodesAndStaysAtZero()
    {
        var text = new GameObject("regressivo").AddComponent<GUIText>();
        var countdown = new GameObject("countdown").AddComponent<Regressivo>();
        countdown.quantTempo = 10;
        countdown.explosao = new GameObject("boom");
        Engine.Frame(3.5f);
        Engine.Frame(3.5f);
        Assert.Equal("time: 7", text.text);
        // In the stub, holding "Zerar" for one frame counts as a click on the GUILayout button
        // with that caption. One second after the click the text is expected to read "time: 9".
        Engine.held.Add("Zerar");
        Engine.Frame(1);
        Engine.held.Clear();
        Engine.Frame(1);
        Assert.Equal("time: 9", text.text);
        // Nine more seconds are expected to reach "time: 0". Half a second later exactly one
        // "boom(Clone)" should exist, the name Instantiate gives a copy of "boom", and the text
        // stays at 0 after that.
        Engine.Frame(9);
        Assert.Equal("time: 0", text.text);
        Engine.Frame(0.5f);
        Assert.Single(Engine.objects, o => o.name == "boom(Clone)");
        Engine.Frame(1);
        Assert.Equal("time: 0", text.text);
    }

    [Fact]
    public void ClockShowsTimeLeftInBlack()
    {
        var clock = new GameObject("clock");
        var text = clock.AddComponent<GUIText>();
        clock.AddComponent<Relogio>();
        Engine.Frame(0.6f);
        Assert.Equal("0:04", text.text);
        Assert.Equal(Color.black, text.material.color);
        // The static start time is set 125.4 s past the current time. A zero-length frame keeps
        // Time.time still, so the clock shows 2 min 5.4 s as "2:05".
        Relogio.startTime = Time.time + 125.4f;
        Engine.Frame(0);
        Assert.Equal("2:05", text.text);
    }

    [Fact]
    public void ClockStaysAtZeroAndLogsOnceTimeIsUp()
    {
        var clock = new GameObject("clock");
        clock.AddComponent<GUIText>();
        clock.AddComponent<Relogio>();
        var log = new StringWriter();
        // The stub's Debug.Log writes to Console, so redirecting Console.Out captures the message.
        // Clearing the buffer afterwards lets the test check that the next frame logs nothing.
        Console.SetOut(log);
        Engine.Frame(7);
        Assert.Equal("0:00", clock.guiText.text);
        Assert.Contains("Time Is Up!!!", log.ToString());
        log.GetStringBuilder().Clear();
        Engine.Frame(1);
        Assert.Empty(log.ToString());
    }
}
