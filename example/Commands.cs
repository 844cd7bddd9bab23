// The console's commands, a player's taps: "<object> <Method>", "type <object> <text>",
// "stick <x> <y>", "wait <seconds>", "show" and "load <scene>".
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Seconds each Engine.Frame call advances, thirty frames a second, used by taps, loads and
    /// waits alike.
    /// </summary>
    public const float FrameLength = 1f / 30;

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces count as one and a blank line gives no
        // words and does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 1) return;
        switch (words[0])
        {
            case "show": Show(); break;
            case "wait": Wait(Number(words[1])); break;
            case "stick": Stick(Number(words[1]), Number(words[2])); break;
            case "load": SceneManager.LoadScene(words[1]); Engine.Frame(FrameLength); break;
            // Every word between "type" and the last names the object, and the last word is the
            // text, so typed text holds no spaces: "type Cupon Input ABC" puts ABC in "Cupon
            // Input".
            case "type": Type(string.Join(" ", words[1..^1]), words[^1]); break;
            // Any other line is a tap: the last word is the method, and the words before it,
            // rejoined with single spaces, name the object.
            default: Tap(string.Join(" ", words[..^1]), words[^1]); break;
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>An object by name or by a path from a root ("player/Arrow"), active or not.</summary>
    public static GameObject Find(string nameOrPath)
    {
        // Only the first slash splits: "player/Arrow/X" looks for a root named player and hands
        // "Arrow/X" to Transform.Find.
        var parts = nameOrPath.Split('/', 2);
        if (parts.Length == 1) return Engine.SceneObjects().FirstOrDefault(o => o.name == nameOrPath);
        return Engine.SceneObjects().Where(o => o.transform.parent == null && o.name == parts[0])
            .Select(o => o.transform.Find(parts[1])).FirstOrDefault(t => t != null)?.gameObject;
    }

    /// <summary>A tap on a button that calls the method on the object, then a frame.</summary>
    public static void Tap(string objectName, string method)
    {
        // Components are tried in order and the first whose type has a public parameterless method
        // of that name is used; an object that isn't found gives no components, so call stays
        // null.
        var (component, call) = (Find(objectName)?.GetComponents<Component>() ?? new Component[0])
            .Select(c => (c, c.GetType().GetMethod(method, System.Type.EmptyTypes))).FirstOrDefault(p => p.Item2 != null);
        if (call == null) Console.WriteLine("no " + objectName + " with " + method);
        else
            try
            {
                call.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        // The frame runs even when nothing was called, so each tap line costs one frame.
        Engine.Frame(FrameLength);
    }

    public static void Type(string objectName, string text) => Find(objectName).GetComponent<InputField>().text = text;

    public static void Stick(float x, float y)
    {
        foreach (var o in Engine.SceneObjects())
            if (o.GetComponent<EasyJoystick>() is EasyJoystick stick) stick.direction = new Vector2(x, y);
    }

    public static void Wait(float seconds)
    {
        // The frame count is rounded: wait 1 runs 30 frames, wait 0.1 runs 3, and wait 0.01 (0.3
        // frames) runs none.
        for (int i = 0; i < Math.Round(seconds / FrameLength); i++) Engine.Frame(FrameLength);
    }

    /// <summary>Prints every active object under "Canvas", indented, with its text or sprite, then the camera.</summary>
    public static void Show()
    {
        var canvas = Engine.SceneObjects().FirstOrDefault(o => o.name == "Canvas" && o.transform.parent == null);
        if (canvas != null) Print(canvas.transform, 0);
        var camera = Camera.main;
        if (camera) Console.WriteLine("camera " + camera.transform.position + " size " + camera.orthographicSize.ToString("0.0000", CultureInfo.InvariantCulture));
    }

    static void Print(UnityEngine.Transform t, int depth)
    {
        // Checked at each node, so an inactive object hides itself and its whole subtree.
        if (!t.gameObject.activeSelf) return;
        // An InputField's text wins over a Text's, which wins over an Image's sprite name; when
        // none gives text, only the name prints.
        var text = t.GetComponent<InputField>()?.text ?? t.GetComponent<Text>()?.text ?? t.GetComponent<Image>()?.sprite?.name;
        Console.WriteLine(new string(' ', depth * 2) + t.name + (string.IsNullOrEmpty(text) ? "" : ": " + text));
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
