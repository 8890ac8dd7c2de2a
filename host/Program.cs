using System;
using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;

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
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
                    Hold(w, 2, () => Input.Hold(key));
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
            if (go.activeInHierarchy && StandIn.Deliver(go, method, value, true))
            {
                StandIn.Frame();
                return true;
            }
        Console.WriteLine("click: no script of the scene has " + method);
        return false;
    }
}
