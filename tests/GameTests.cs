/*
 * Plays the game through Host as a player would. Each test opens a scene, then sends typed
 * commands, each of which runs one frame of 0.02 s, or as many frames as a wait names. It then
 * checks the loaded scene list, positions found by object name and component fields. Get and
 * Position go through Host.Find, which sees only active objects, so they fail on a hidden or
 * destroyed one, while a direct Host.Find check just returns null.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.SceneManagement.SceneManager;

// The engine stand-in keeps static state: one class, each test opening its scene afresh at time scale 1.
public class GameTests
{
    /// <summary>
    /// Setting the time scale first undoes a pause left by an earlier test; the stop command zeroes
    /// the walking axis and runs one frame, so every Start has run before the given commands.
    /// </summary>
    private static void Open(string scene, params string[] commands)
    {
        Time.timeScale = 1;
        Host.Open(scene);
        Play("stop");
        Play(commands);
    }

    private static void Play(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    private static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    private static Vector3 Position(string name) => Host.Find(name).transform.position;

    [Fact]
    public void MainMenuStartsAndQuits()
    {
        Open("MainMenu", "click Start");
        Assert.Equal(new[] { "CutScene1" }, scenes);
        // Host.Play reopens the menu; Quit raises Application.quitting, and the loop checks that
        // flag before reading again, so the second click never runs.
        Host.Play(new StringReader("click Quit\nclick Start"));
        Assert.Equal(new[] { "MainMenu" }, scenes);
    }

    [Fact]
    public void IntroDialogTypesGoesOnAndEnds()
    {
        Open("CutScene1", "wait 3");
        var text = Get<Text>("Dialog");
        Assert.Equal("Li", text.text);
        Assert.Null(Host.Find("Continue"));
        Play("wait 30", "click Continue");
        Assert.Equal("L", text.text);
        Assert.Null(Host.Find("Continue"));
        Play("wait 30", "click Continue");
        Assert.Equal(new[] { "Level1" }, scenes);
        // Escape skips the dialog; the check comes right after the loading frame, before Level1's
        // behaviours start, so Progress is not listed yet.
        Open("CutScene1", "escape");
        Assert.Equal(new[] { "Level1" }, scenes);
    }

    [Fact]
    public void LevelLoadsProgressAsTheInstance()
    {
        Open("Level1", "wait 1");
        Assert.Equal(new[] { "Level1", "Progress" }, scenes);
        Assert.Same(Get<Progress>("Progress"), Progress.instance);
    }

    [Fact]
    public void PlayerWalksAndFlips()
    {
        Open("Level1", "right");
        var start = Position("player").x;
        // Fifty frames of 0.02 s make one second at axis 1, so the player is expected 10 units
        // further right, to three decimals.
        Host.Run("wait 50");
        Assert.Equal(start + 10, Position("player").x, 3);
        var sprite = Get<SpriteRenderer>("player");
        Assert.False(sprite.flipX);
        Play("left", "stop");
        Assert.True(sprite.flipX);
        Host.Run("right");
        Assert.False(sprite.flipX);
    }

    [Fact]
    public void PlayerJumpsOnlyFromTheGround()
    {
        Open("Level1", "jump", "wait 10");
        var body = Get<Rigidbody2D>("player");
        var rising = body.velocity.y;
        // Eleven frames after the first jump the player is in the air, so this jump must not lift
        // it: the frame only lowers the velocity, by 9.81 × 0.02 ≈ 0.196.
        Host.Run("jump");
        Assert.True(body.velocity.y < rising);
        Play("wait 250", "jump");
        Assert.True(body.velocity.y > 0);
        // After landing, touching Box sends a collision with a non-Ground object, and the jump
        // then no longer lifts the player until Ground is touched again.
        Play("wait 250", "touch Box", "jump");
        Assert.Equal(0, body.velocity.y);
        Play("touch Ground", "jump");
        Assert.True(body.velocity.y > 0);
    }

    [Fact]
    public void CameraKeepsSixUnitsOnTheFacingSide()
    {
        Open("Level1", "right");
        Assert.Equal(new Vector3(Position("player").x + 6, 0, -10), Position("Main Camera"));
        Host.Run("left");
        Assert.Equal(new Vector3(Position("player").x - 6, 0, -10), Position("Main Camera"));
    }

    [Fact]
    public void ClickedBoxIsCarried()
    {
        // Box has no button entry, so the click sends it OnMouseDown; from then on its position
        // must match the player's, also while walking.
        Open("Level1", "click Box");
        Assert.Equal(Position("player"), Position("Box"));
        Play("right", "wait 10");
        Assert.Equal(Position("player"), Position("Box"));
    }

    [Fact]
    public void GrassPlaysWhenThePlayerComes()
    {
        Open("Level1", "touch Grass");
        Assert.Equal("PlayerCome!", Get<Animator>("Grass").lastTrigger);
    }

    [Fact]
    public void LevelTriggersAndTrapTag()
    {
        Open("Level1");
        var player = Get<Player>("player");
        // Run splits at the first space only, so the name stays "Box passed Collider", which is a
        // trigger.
        Host.Run("touch Box passed Collider");
        Assert.True(player.box.activeSelf && player.level1Dialog.activeSelf);
        Assert.Equal(new[] { "Level1CutScene" }, scenes);
        Open("Level1", "touch Spikes");
        Assert.Equal(new[] { "Level1CutScene" }, scenes);
        Open("Level1", "touch NextLevel");
        Assert.True(Host.Find("NextLevel panel") != null && Time.timeScale == 0);
        // At time scale 0 each frame's step is 0, yet Update still runs; Camera.main being null
        // means no object tagged MainCamera is left.
        Host.Run("touch EndGame");
        Assert.True(Camera.main == null);
    }

    [Fact]
    public void Level1CutsceneEndsInYesOrNo()
    {
        Open("Level1CutScene");
        Assert.Null(Host.Find("Continue"));
        Play("wait 30", "click Continue", "wait 30");
        Assert.Equal("Line two.", Get<Text>("Dialog").text);
        Assert.Null(Host.Find("Yes"));
        Assert.Equal(new[] { "Level1CutScene", "Progress" }, scenes);
        Play("click Continue", "click Yes", "wait 2");
        Assert.Equal(new[] { "Level1AfterCutsceneYes", "Progress" }, scenes);
        Assert.Equal(new Vector2(30, -44), Get<RectTransform>("Progress").anchoredPosition);
        Open("Level1CutScene", "wait 30", "click Continue", "wait 30", "click Continue");
        Play("click No", "wait 2");
        Assert.Equal(-20, Progress.instance.score);
        Assert.Equal(new[] { "Level1AfterCutsceneNo", "Progress" }, scenes);
        Assert.Equal(new Vector2(-50, -44), Get<RectTransform>("Progress").anchoredPosition);
    }

    [Fact]
    public void ClickedTrapDropsItsBoxAndTheStrangerRuns()
    {
        Open("Level1", "click Box");
        Assert.Null(Get<Animator>("Stranger").lastTrigger);
        Host.Run("click Trap");
        Assert.NotNull(Host.Find("Trap box"));
        Assert.Null(Host.Find("Box"));
        Assert.Equal("Run", Get<Animator>("Stranger").lastTrigger);
    }
}
