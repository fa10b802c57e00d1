// The host: does what the Unity player would do for the game scripts. It registers the scenes,
// boots the first one, runs the frames and feeds the player's input from text commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    static string shownScene = "";

    // A uGUI button's onClick, as the scene wires it.
    public static void Wire(GameObject button, Action onClick) => clicks[button] = onClick;

    public static void Boot()
    {
        Engine.Reset();
        clicks.Clear();
        shownScene = "";
        Scenes.Register();
        Engine.LoadScene("Loading");
        ShowScene();
    }

    // Runs one command and the frames it takes; false once the game has ended.
    public static bool Execute(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        string path = string.Join(' ', w.Skip(1));
        switch (w[0])
        {
            case "wait":
                Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameTime));
                break;
            case "click":
                Click(path);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(w[1]));
                Frames(2);
                break;
            case "down":
                Input.Press(Point(w));
                Frames(1);
                break;
            case "move":
                Input.Drag(Point(w));
                Frames(1);
                break;
            case "up":
                Input.Release();
                Frames(1);
                break;
            case "load":
                AsyncOperation op = SceneManager.LoadSceneAsync(w[1]);
                while (op != null && !op.isDone && !Engine.QuitRequested) Frames(1);
                break;
            case "show":
                Show(path);
                break;
            case "tree":
                Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
                foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy)) Console.WriteLine(PathOf(go));
                break;
            case "prefs":
                if (File.Exists(PlayerPrefs.FilePath)) Console.WriteLine(File.ReadAllText(PlayerPrefs.FilePath).TrimEnd());
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                break;
        }
        return !Engine.QuitRequested;
    }

    static Vector2 Point(string[] w) => new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
            ShowScene();
        }
    }

    static void ShowScene()
    {
        string name = SceneManager.GetActiveScene().name;
        if (name == shownScene) return;
        shownScene = name;
        Console.WriteLine("scene: " + name);
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            Console.WriteLine("no active object: " + path);
            return;
        }
        try
        {
            if (clicks.TryGetValue(go, out Action onClick)) onClick();
            else go.SendMessage("OnClick");
        }
        catch (Exception e)
        {
            Console.WriteLine($"error: {e.GetType().Name}: {e.Message}");
        }
        Frames(1);
    }

    // An object by name or path, inactive ones included; active ones first.
    public static GameObject Find(string path) =>
        Engine.Objects.Where(go => Matches(go, path)).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();

    static bool Matches(GameObject go, string path) => PathOf(go) == path || PathOf(go).EndsWith("/" + path);

    static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

    static void Show(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Console.WriteLine("no object: " + path);
            return;
        }
        Transform t = go.transform;
        Console.WriteLine($"{PathOf(go)}: activeSelf={go.activeSelf} activeInHierarchy={go.activeInHierarchy} position={t.position} localPosition={t.localPosition}");
        if (t is RectTransform rt) Console.WriteLine($"  anchoredPosition={rt.anchoredPosition}");
        if (go.GetComponent<Text>() is Text text) Console.WriteLine($"  text={text.text}");
        if (go.GetComponent<Image>() is Image image) Console.WriteLine($"  fill={image.fillAmount:F2} color={image.color} sprite={image.sprite?.name ?? "none"}");
        if (go.GetComponent<Rigidbody>() is Rigidbody rb) Console.WriteLine($"  velocity={rb.velocity}");
    }
}
