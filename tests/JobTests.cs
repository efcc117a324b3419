/*
 * Plays the game through Program.Play with the same commands a player types, then checks the
 * objects, scenes and printed output that result. Static state in the stubs outlives each test
 * instance. The constructor therefore resets time scale, axes and the quit flag, and routes the
 * console into a buffer for checks such as "click!". Each test starts over with Program.Start,
 * whose Single load of the menu destroys the objects earlier tests left, except those marked by
 * DontDestroyOnLoad.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/jobs.md, each played through the host as a player would.
public class JobTests
{
    readonly StringWriter output = new();

    public JobTests()
    {
        Time.timeScale = 1;
        Input.axes.Clear();
        Application.quitting = false;
        Console.SetOut(output);
    }

    static void Play(params string[] lines) => Array.ForEach(lines, Program.Play);
    static string Scene => SceneManager.loadedScenes[0];
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static float X(string name) => GameObject.Find(name).transform.position.x;

    /// <summary>
    /// The menu click loads CutScene1 within its own frame, and Escape then skips ahead to Level1,
    /// which IntroCutscene checks ends in that scene.
    /// </summary>
    static void ToLevel1()
    {
        Program.Start();
        Play("click Start", "key Escape");
    }

    [Fact]
    public void MainMenu()
    {
        Program.Start();
        Play("click Quit");
        Assert.True(Application.quitting);
        Play("click Start");
        Assert.Equal("CutScene1", Scene);
    }

    [Fact]
    public void IntroCutscene()
    {
        Program.Start();
        Play("click Start", "wait 2");
        var text = Find<Text>("Text");
        var dialogs = Find<Dialog>("Dialog").dialogs;
        // After the Start click and two more frames, the first line shows one letter. These checks
        // pin how the text grows with frames and Continue clicks.
        Assert.Equal(dialogs[0][..1], text.text);
        Play("click Continue");
        Assert.Equal(dialogs[0][..2], text.text);
        Play("wait 40", "click Continue");
        Assert.Equal(dialogs[1][..1], text.text);
        Assert.Null(GameObject.Find("Continue"));
        Play("wait 40", "click Continue");
        Assert.Equal("Level1", Scene);
        ToLevel1();
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void Walking()
    {
        ToLevel1();
        Play("axis 1", "wait 50");
        // "axis 1" and "wait 50" run 51 frames of 0.02 s, and the player ends at x 10 to three
        // decimal places.
        Assert.Equal(10, X("player"), 3);
        Assert.Equal(new Vector3(X("player") + 6, 1, -10), GameObject.Find("Main Camera").transform.position);
        Play("axis -1");
        Assert.True(Find<SpriteRenderer>("player").flipX);
        Assert.Equal(X("player") - 6, X("Main Camera"));
    }

    [Fact]
    public void Jumping()
    {
        ToLevel1();
        var body = Find<Rigidbody2D>("player");
        Play("key Space", "key Space");
        // The stubs have no gravity, so velocity only adds up, 20 per jump. An unchanged 20 shows
        // a refused jump, and 40 shows an accepted one.
        Assert.Equal(20, body.velocity.y, 3);
        Play("touch Ground", "touch Stranger", "key Space");
        Assert.Equal(20, body.velocity.y, 3);
        Play("touch Ground", "key Space");
        Assert.Equal(40, body.velocity.y, 3);
    }

    [Fact]
    public void CarryingTheBox()
    {
        ToLevel1();
        Play("axis 1", "wait 10", "click Box", "wait 10");
        Assert.Equal(X("player"), X("Box"), 3);
    }

    [Fact]
    public void SettingTheTrap()
    {
        ToLevel1();
        var stranger = Find<Animator>("Stranger");
        Play("wait 1");
        Assert.Null(stranger.lastTrigger);
        Play("click Trap");
        Assert.NotNull(GameObject.Find("TrapBox"));
        Assert.Null(GameObject.Find("Box"));
        Assert.Contains("click!", output.ToString());
        Assert.Equal("Run", stranger.lastTrigger);
    }

    [Fact]
    public void Grass()
    {
        ToLevel1();
        Play("touch Grass");
        Assert.Equal("PlayerCome!", Find<Animator>("Grass").lastTrigger);
    }

    [Fact]
    public void LevelTriggers()
    {
        ToLevel1();
        var player = Find<Player>("player");
        Play("touch Box passed Collider");
        Assert.True(player.box.activeSelf && player.level1Dialog.activeSelf);
        Assert.Equal("Level1CutScene", Scene);
        ToLevel1();
        Play("touch EndGame");
        // Camera.main is null only when no object still in GameObject.all has a Camera component.
        Assert.Null(Camera.main);
        Play("touch NextLevel", "axis 1", "wait 5");
        Assert.NotNull(GameObject.Find("NextLevelPanel"));
        Assert.Equal(0, X("player"));
        Play("touch Trap");
        Assert.Contains("youlose", output.ToString());
        Assert.Equal("Level1CutScene", Scene);
    }

    static (Vector2, int) Choose(string choice)
    {
        ToLevel1();
        Play("touch Trap", "wait 40", "click Continue");
        // By the first Continue, Progress has been loaded on top of the cutscene without unloading
        // it.
        Assert.Equal(new[] { "Level1CutScene", "Progress" }, SceneManager.loadedScenes);
        Assert.Null(GameObject.Find("Yes"));
        Play("wait 40", "click Continue");
        Play("click " + choice, "wait 2");
        Assert.Equal("Level1AfterCutscene" + choice, Scene);
        Assert.Same(Find<Progress>("Progress"), Progress.instance);
        // Returns the progress bar's anchored position and the score after the choice.
        return (Progress.instance.hugeusProgress.GetComponent<RectTransform>().anchoredPosition, Progress.instance.score);
    }

    [Fact]
    public void Level1CutsceneAndChoice()
    {
        // Yes and No leave the bar at different x positions, 30 against -50, and only No costs 20
        // points.
        Assert.Equal((new Vector2(30, -44), 0), Choose("Yes"));
        Assert.Equal((new Vector2(-50, -44), -20), Choose("No"));
    }
}
