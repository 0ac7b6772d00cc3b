/*
 * Runs the host's Program.Build and Program.Step against the stub engine, then checks what the
 * menu, camera and bullet scripts did by reading object state, PlayerPrefs, Application flags and
 * the captured console. Console output goes to a per-test StringWriter, so the log holds only what
 * one test printed. The constructor resets the scene and the stored sound choice before each
 * build. Engine.time, pending destroys, Application.quit and Application.loadedLevel are static
 * and are not reset between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the scene as the host does; one class, so they run one at a time on the shared stand-in.
public class JobTests
{
    readonly StringWriter log = new();

    /// <summary>
    /// An empty SoundOn value is the not-yet-stored state, which the first test expects the first
    /// frame to turn into "True".
    /// </summary>
    public JobTests()
    {
        Console.SetOut(log);
        Engine.scene.Clear();
        PlayerPrefs.SetString("SoundOn", "");
        Program.Build();
    }

    string Run(params string[] lines)
    {
        foreach (var line in lines) Program.Step(line);
        return log.ToString();
    }

    [Fact]
    public void FirstLaunchPlaysMusicAndAStoredFalseKeepsItSilent()
    {
        // The empty step runs one frame, so the scripts' Awake and Start run before anything is
        // checked.
        Run("");
        Assert.True(Program.menu.audio1.isPlaying && Program.menu.audio2.isPlaying);
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));

        // The menu is rebuilt on a cleared scene so that Start runs again and reads the stored
        // "False".
        Engine.scene.Clear();
        PlayerPrefs.SetString("SoundOn", "False");
        Program.Build();
        Run("");
        Assert.False(Program.menu.audio1.isPlaying || Program.menu.audio2.isPlaying);
    }

    [Fact]
    public void SoundButtonTurnsMusicOffWithOneAdAndBackOnWithNone()
    {
        Run("", "click 600 470");
        Assert.False(Program.menu.audio1.isPlaying || Program.menu.audio2.isPlaying);
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        // Run returns the whole log since the constructor, so Assert.Single counts ad lines from
        // both clicks: one from turning sound off, none from turning it on.
        var output = Run("click 600 470");
        Assert.True(Program.menu.audio1.isPlaying && Program.menu.audio2.isPlaying);
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Single(output.Split('\n'), l => l.StartsWith("ad asked"));
    }

    [Fact]
    public void PlayShowsTheIndicatorAndLoadsLevelOne()
    {
        var output = Run("", "click 600 300");
        Assert.Contains("activity indicator started", output);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Menu2.isPlay);
    }

    [Fact]
    public void MoreAppsAndShareOpenTwoDifferentStorePages()
    {
        // Two different store URLs must appear among the logged lines, one from each click.
        var urls = Run("", "click 300 470", "click 800 470").Split('\n').Where(l => l.StartsWith("open URL https://")).ToList();
        Assert.Equal(2, urls.Distinct().Count());
    }

    [Fact]
    public void EscapeOpensTheQuitPanelNoClosesItQuitQuits()
    {
        Run("", "key Escape");
        // GUI.drawn holds only the last frame's draws, because Frame clears it first.
        Assert.Equal(3, GUI.drawn.Count);
        // The empty step after the click gives the menu one more frame, so the count reflects the
        // state the click left.
        Run("click 800 440", "");
        Assert.Equal(5, GUI.drawn.Count);
        Assert.False(Application.quit);
        Run("key Escape", "click 450 440");
        Assert.True(Application.quit);
    }

    [Fact]
    public void CameraTakesTheSpawnedApachesPoseAndStaysWithoutOne()
    {
        var camera = GameObject.Find("Main Camera").transform;
        camera.position = new Vector3(5, 5, 5);
        Run("");
        Assert.Equal(new Vector3(5, 5, 5), camera.position);
        Run("spawn 1 2 3");
        var heli = GameObject.Find("Apache(Clone)").transform;
        heli.rotation = new Quaternion(0, 1, 0, 0);
        Run("");
        // With a clone in the scene, the camera copies both its position and its rotation.
        Assert.Equal((heli.position, heli.rotation), (camera.position, camera.rotation));
    }

    [Fact]
    public void HitHidesTheTargetAndTheBulletAndTheExplosionGoesAfterThreeSeconds()
    {
        // The hit is handled before its frame, so the 3-second removal is due at the earlier time
        // plus 3. After that frame's 0.02 step and wait 2.9, 2.92 seconds have passed and the
        // clone stays. The extra 0.1 brings this to 3.02, past the due time.
        Run("", "hit Crate");
        Assert.False(GameObject.Find("Crate") || GameObject.Find("Bullet"));
        Assert.True(GameObject.Find("Explosion(Clone)"));
        Run("wait 2.9");
        Assert.True(GameObject.Find("Explosion(Clone)"));
        Run("wait 0.1");
        Assert.False(GameObject.Find("Explosion(Clone)"));
    }
}
