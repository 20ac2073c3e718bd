// A stand-in for the Unity player and the game's scenes: it builds each scene's objects in code, runs
// the frames and turns typed lines into the player's keys, clicks and touches.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    private static readonly Dictionary<GameObject, (MonoBehaviour target, string method)> buttons = new();

    public static void Main() => Play(Console.In);

    public static void Play(TextReader input)
    {
        var quit = false;
        // Unity's Application.Quit closes the player; here the quitting event only ends the
        // command loop, after the line that quit has run.
        Application.quitting += () => quit = true;
        Console.WriteLine(Open("MainMenu"));
        for (var line = input.ReadLine(); line != null && !quit; line = input.ReadLine())
            Console.WriteLine(Run(line));
    }

    // Starts the game afresh at a scene.
    public static string Open(string scene)
    {
        GameObject.all.ToList().ForEach(GameObject.Destroy);
        SceneManager.builder = Build;
        SceneManager.LoadScene(scene);
        SceneManager.Apply();
        return Screen();
    }

    public static GameObject Find(string name) => GameObject.all.FirstOrDefault(o => o.name == name && o.activeSelf);

    public static string Run(string command)
    {
        var words = command.Trim().Split(' ', 2);
        var name = words.Length > 1 ? words[1] : "";
        var target = Find(name);
        var player = Find("player");
        var frames = 1;
        switch (words[0])
        {
            case "left":
            case "right":
            case "stop":
                Input.horizontal = words[0] == "left" ? -1 : words[0] == "right" ? 1 : 0;
                break;
            case "jump":
            case "escape":
                Input.keysDown.Add(words[0] == "jump" ? KeyCode.Space : KeyCode.Escape);
                break;
            case "wait" when int.TryParse(name, out frames):
                break;
            case "click" when target != null:
                // Unity sends OnMouseDown only to an object with a collider under the mouse, while
                // here any active object found by name receives it when it has no button entry.
                if (buttons.TryGetValue(target, out var button))
                    button.target.Call(button.method);
                else
                    target.SendMessage("OnMouseDown");
                break;
            case "touch" when target != null && player != null:
                var collider = target.GetComponent<Collider2D>();
                // A trigger touch notifies both sides, but a solid touch sends OnCollisionEnter2D
                // to the player only, with the touched object as the other side, whereas Unity
                // sends it to both objects.
                if (collider != null && collider.isTrigger)
                {
                    target.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
                    player.SendMessage("OnTriggerEnter2D", collider);
                }
                else
                    player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = target });
                break;
            case "click":
            case "touch":
                return "nothing active to " + command;
            default:
                return "unknown command: " + command;
        }
        for (var i = 0; i < frames; i++)
            Engine.Frame();
        return Screen();
    }

    private static string Screen()
    {
        var screen = string.Join(" + ", SceneManager.scenes) + (Progress.instance != null ? " | score " + Progress.instance.score : "") + " | time " + Time.timeScale;
        foreach (var o in GameObject.all.Where(o => o.activeSelf))
        {
            screen += " | " + o.name + (o.name is "player" or "Main Camera" or "Box" ? " " + o.transform.position : "");
            screen += o.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "";
            screen += o.GetComponent<SpriteRenderer>()?.flipX == true ? " flipped" : "";
            screen += (" " + o.GetComponent<Animator>()?.lastTrigger + o.GetComponent<RectTransform>()?.anchoredPosition).TrimEnd();
        }
        return screen;
    }

    private static void Build(string scene)
    {
        if (scene == "MainMenu")
        {
            var menu = new GameObject("Menu").AddComponent<MainMenuManager>();
            Button("Start", menu, "StartGame").SetActive(true);
            Button("Quit", menu, "QuitGame").SetActive(true);
        }
        else if (scene == "CutScene1")
        {
            var dialog = new GameObject("Dialog").AddComponent<Dialog>();
            dialog.text = dialog.gameObject.AddComponent<Text>();
            dialog.dialogs = new[] { "Line one.", "Line two." };
            dialog.continueButton = Button("Continue", dialog, "NextDialog");
        }
        else if (scene == "Level1CutScene")
        {
            var dialog = new GameObject("Dialog").AddComponent<DialogLevel1>();
            dialog.text = dialog.gameObject.AddComponent<Text>();
            dialog.dialogs = new[] { "Line one.", "Line two." };
            dialog.continueButton = Button("Continue", dialog, "NextDialog");
            dialog.yesButton = Button("Yes", dialog, "YesChoise");
            dialog.noButton = Button("No", dialog, "NoChoise");
        }
        else if (scene == "Progress")
        {
            var progress = new GameObject("Progress").AddComponent<Progress>();
            progress.hugeusProgress = progress.gameObject.AddComponent<Image>();
            progress.hugeusPosition = progress.gameObject.AddComponent<RectTransform>();
        }
        else
        {
            Level1();
            if (scene == "Level1AfterCutsceneYes")
                new GameObject("Yes scene").AddComponent<Yesscene>();
            if (scene == "Level1AfterCutsceneNo")
                new GameObject("No scene").AddComponent<Noscene>();
        }
    }

    private static void Level1()
    {
        new GameObject("Ground") { tag = "Ground" }.AddComponent<Collider2D>();
        var player = new GameObject("player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        var hero = player.AddComponent<Player>();
        hero.box = Inactive("Player box");
        hero.level1Dialog = Inactive("Level1 dialog");
        hero.nextLevelPanel = Inactive("NextLevel panel");
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().player = player.transform;
        var box = new GameObject("Box");
        box.transform.position = new Vector3(3, 0, 0);
        box.AddComponent<Collider2D>();
        box.AddComponent<Box>().player = player;
        foreach (var trigger in new[] { "Box passed Collider", "NextLevel", "EndGame", "Grass" })
            new GameObject(trigger).AddComponent<Collider2D>().isTrigger = true;
        var grass = Find("Grass");
        grass.AddComponent<Animator>();
        grass.AddComponent<Grass>().player = player;
        new GameObject("Spikes") { tag = "Trap" }.AddComponent<Collider2D>();
        var trap = new GameObject("Trap").AddComponent<Trap>();
        trap.gameObject.AddComponent<Collider2D>();
        trap.box = Inactive("Trap box");
        trap.playerBox = box;
        var stranger = new GameObject("Stranger");
        stranger.AddComponent<Animator>();
        stranger.AddComponent<Stranger>().trap = trap.gameObject;
    }

    private static GameObject Button(string name, MonoBehaviour target, string method)
    {
        var button = Inactive(name);
        buttons[button] = (target, method);
        return button;
    }

    private static GameObject Inactive(string name)
    {
        var inactive = new GameObject(name);
        inactive.SetActive(false);
        return inactive;
    }
}
