// The engine's part for the example: builds StartScene and GameScene in code as the scenes would hold
// them, runs frames on the stand-ins in stubs/ and turns typed commands into button clicks and touches.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            RunStrUtils(args[0]);
            return;
        }
        RegisterScenes();
        SceneManager.LoadScene("StartScene");
        Engine.RunFrames(60);
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line.Trim());
                Console.WriteLine(Command(line));
            }
        }
    }

    /// <summary>A scene holding one GameObject with StrUtils, whose word file is the given file, for one frame.</summary>
    public static void RunStrUtils(string wordFile)
    {
        new GameObject("StrUtils").AddComponent<StrUtils>().texAsset = new TextAsset(File.ReadAllText(wordFile));
        Engine.RunFrames(1);
    }

    public static void RegisterScenes()
    {
        SceneManager.AddScene("StartScene", () =>
        {
            MainCamera();
            new GameObject("StartController").AddComponent<StartController>();
        });
        SceneManager.AddScene("GameScene", BuildGameScene);
    }

    static void MainCamera()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
    }

    static void BuildGameScene()
    {
        MainCamera();
        GameObject go = new GameObject("GameController");
        go.AddComponent<LineRenderer>();
        GameController gc = go.AddComponent<GameController>();
        gc.myCanvas = new GameObject("Canvas");
        gc.textGameLevel = UiText(gc.myCanvas, "TextGameLevel");
        gc.textFill = UiText(gc.myCanvas, "TextFill");
        gc.fillBgGO = Child(gc.myCanvas, "FillBg");
        gc.fillBgGO.SetActive(false);
        gc.txtNumHint = UiText(gc.myCanvas, "TxtNumHint");
        gc.txtComplete = UiText(gc.myCanvas, "TxtComplete");
        gc.canvasGuide = new GameObject("CanvasGuide");
        gc.canvasGuide.SetActive(false);
        gc.canvasGS = new GameObject("CanvasGS");
        gc.canvasGS.SetActive(false);
        gc.textCheer = UiText(gc.canvasGS, "TextCheer");
        gc.textLevelGS = UiText(gc.canvasGS, "TextLevelGS");
        gc.letterPrefab = Prefab("letter", true);
        gc.letterFocusPrefab = Prefab("letterFocus", false);
        gc.letterShowPrefab = Prefab("letterShow", false);
        gc.letterBgPrefab = Prefab("letterBg", true);
        gc.circleEmptyPrefab = Prefab("circleEmpty", false);
        gc.texAsset = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.txt")));
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static Text UiText(GameObject canvas, string name)
    {
        return Child(canvas, name).AddComponent<Text>();
    }

    /// <summary>A prefab: a blank square sprite, and a child for the letter where the scripts write one.</summary>
    static GameObject Prefab(string name, bool withText)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name, rect = new Rect(0, 0, 100, 100) };
        if (withText)
        {
            Child(go, "Text").AddComponent<TextMeshPro>();
        }
        return go;
    }

    /// <summary>A button's On Click (the public method of that name), or `drag WORD`; then one second of frames.</summary>
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "drag" && words.Length == 2)
        {
            Drag(words[1]);
        }
        else
        {
            var click = Object.FindObjectsOfType<MonoBehaviour>()
                .Select(b => (behaviour: b, method: b.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
                .FirstOrDefault(c => c.method != null);
            if (click.method == null)
            {
                return "Unknown command: " + line.Trim();
            }
            click.method.Invoke(click.behaviour, null);
        }
        Engine.RunFrames(60);
        return Screen();
    }

    /// <summary>Presses on the wheel letter of the first character, moves over one for each next character, releases.</summary>
    public static void Drag(string word)
    {
        var free = WheelLetters().ToList();
        foreach (char c in word)
        {
            GameObject letter = free.FirstOrDefault(l => l.name == c.ToString());
            if (letter != null)
            {
                free.Remove(letter);
                Engine.SetMouse(Camera.main.WorldToScreenPoint(letter.transform.position), true);
                Engine.RunFrames(2);
            }
        }
        Engine.SetMouse(Input.mousePosition, false);
        Engine.RunFrames(1);
    }

    // The scripts give a grid cell's letter the sorting order 1 and a wheel letter's LETTER_ZORDER + 1.
    static GameObject[] Letters(int sortingOrder)
    {
        return Object.FindObjectsOfType<TextMeshPro>().Where(t => t.sortingOrder == sortingOrder).Select(t => t.transform.parent.gameObject).ToArray();
    }

    public static GameObject[] WheelLetters()
    {
        return Letters(Common.LETTER_ZORDER + 1);
    }

    /// <summary>The grid from the top row down, each row's cells from the left; an empty cell is "".</summary>
    public static string[][] GridRows()
    {
        return Letters(1).GroupBy(c => c.transform.position.y).OrderByDescending(row => row.Key)
            .Select(row => row.OrderBy(c => c.transform.position.x).Select(c => c.GetComponentInChildren<TextMeshPro>().text).ToArray())
            .ToArray();
    }

    public static string Screen()
    {
        GameController gc = GameController.Inst;
        if (gc == null)
        {
            return "Start screen (PlayOnClick to play)";
        }
        StringBuilder screen = new StringBuilder();
        screen.AppendLine(gc.txtComplete.text + "   hints: " + gc.txtNumHint.text + "   fill: " + gc.textFill.text);
        var canvases = new[] { (gc.canvasGuide, "guide"), (gc.myCanvas, "game"), (gc.canvasGS, "success") };
        screen.AppendLine("shown: " + string.Join(", ", canvases.Where(c => c.Item1.activeSelf).Select(c => c.Item2)));
        if (gc.canvasGS.activeSelf)
        {
            screen.AppendLine("success: " + gc.textCheer.text + "! " + gc.textLevelGS.text);
        }
        foreach (string[] row in GridRows())
        {
            screen.AppendLine("row: " + string.Join(" ", row.Select(c => string.IsNullOrEmpty(c) ? "_" : c)));
        }
        screen.Append("wheel:");
        foreach (GameObject letter in WheelLetters())
        {
            Vector3 p = Camera.main.WorldToScreenPoint(letter.transform.position);
            screen.Append(" " + letter.name + "(" + Math.Round(p.x) + "," + Math.Round(p.y) + ")");
        }
        return screen.ToString();
    }
}
