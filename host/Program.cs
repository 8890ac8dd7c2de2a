using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine player's part: registers the scenes, loads Scene0 and runs frames while it reads
/// one input command a line from standard input (see README.md).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Start();
        Run(Console.In);
    }

    public static void Start()
    {
        Scenes.Register();
        StandIn.LoadSceneNow("Scene0");
    }

    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            switch (w[0])
            {
                case "key":
                    // "key S+LeftShift" holds both keys for the same frames.
                    KeyCode[] keys = Array.ConvertAll(w[1].Split('+'), k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true));
                    Hold(w, 2, () => Array.ForEach(keys, Input.Hold));
                    break;
                case "button":
                    Hold(w, 2, () => Input.HoldButton(w[1]));
                    break;
                case "axis":
                    float value = float.Parse(w[2], CultureInfo.InvariantCulture);
                    Hold(w, 3, () => Input.HoldAxis(w[1], value));
                    break;
                case "wait":
                    StandIn.Frames(int.Parse(w[1]));
                    break;
                case "click":
                    Click(w[1], w.Length > 2 ? string.Join(" ", w, 2, w.Length - 2) : null);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    static void Hold(string[] w, int framesAt, Action hold)
    {
        int frames = w.Length > framesAt ? int.Parse(w[framesAt]) : 1;
        for (int i = 0; i < frames; i++)
        {
            hold();
            StandIn.Frame();
        }
    }

    /// <summary>What a UI button's OnClick does: the named method of the active scene's scripts, then the rest of the frame.</summary>
    public static bool Click(string method, string arg)
    {
        object value = null;
        if (arg != null)
        {
            int i;
            float f;
            if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) value = i;
            else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) value = f;
            else value = arg;
        }
        foreach (GameObject go in StandIn.SceneObjects)
            if (go.activeInHierarchy && StandIn.Deliver(go, method, value ?? SceneToggle(go, method), true))
            {
                StandIn.Frame();
                return true;
            }
        Console.WriteLine("click: no script of the scene has " + method);
        return false;
    }

    /// <summary>What a Toggle's OnValueChanged hands a method that takes a Toggle: the script's toggle that the method names ("ChangeVSYNC": vsyncToggle), flipped first.</summary>
    static Toggle SceneToggle(GameObject go, string method)
    {
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1);
            if (m == null || m.GetParameters()[0].ParameterType != typeof(Toggle)) continue;
            foreach (FieldInfo f in mb.GetType().GetFields())
                if (f.FieldType == typeof(Toggle) && method.IndexOf(f.Name.Replace("Toggle", ""), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Toggle toggle = (Toggle)f.GetValue(mb);
                    toggle.isOn = !toggle.isOn;
                    return toggle;
                }
        }
        return null;
    }
}
