// The start of White Run: plays Unity's part. It fills the engine stand-in's scene table with scene 0 (menu)
// and scene 1 (game), loads scene 0, then reads commands from standard input, one a line (see README),
// until the input ends or the game quits, and then ends the scene as Unity does on closing. `device` as an
// argument starts in the device's (touch) mode.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        Boot(!args.Contains("device"), Environment.TickCount);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
        Engine.End();
    }

    public static void Boot(bool editor, int seed)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.isEditor = editor;
        UnityEngine.Random.InitState(seed);
        Engine.Boot(Sceny.ScenaMenu, Sceny.ScenaGry);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "wait" when w.Length == 2 && float.TryParse(w[1], out float seconds):
                for (int i = (int)MathF.Round(seconds * 60); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
                break;
            case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
                Input.key = key;
                break;
            case "axis" when w.Length == 3 && float.TryParse(w[2], out float value):
                Input.axes[w[1]] = value;
                break;
            case "mouse" when w.Length == 3 && float.TryParse(w[1], out float x) && float.TryParse(w[2], out float y):
                Input.mousePosition = new Vector3(x, y, 0);
                break;
            case "down" or "up" when w.Length == 1:
                Input.mouse = w[0] == "down";
                break;
            case "touch" when w.Length == 1:
                Input.touchCount = 0;
                break;
            case "touch" when w.Length == 3 && float.TryParse(w[1], out float dx) && float.TryParse(w[2], out float dy):
                Input.touchCount = 1;
                Input.touch = new Touch { deltaPosition = new Vector2(dx, dy), deltaTime = 1 / 60f };
                break;
            case "call" when w.Length >= 2:
                Call(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null);
                break;
            case "show" when w.Length == 1:
                foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null).ToArray())
                    Show(g.transform, 0);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // What a UI button or pointer event does: the method on the live script of that type.
    static void Call(string target, string argument)
    {
        Engine.Start();
        string[] name = target.Split('.');
        MonoBehaviour script = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(b => b.GetType().Name == name[0]);
        MethodInfo method = script && name.Length == 2 ? script.GetType().GetMethod(name[1]) : null;
        if (method == null)
        {
            Console.WriteLine(script ? "no method " + target : "no live script " + name[0]);
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        object[] values = parameters.Length == 0 ? null : new[] { Argument(parameters[0].ParameterType, argument) };
        if (values != null && values[0] == null && argument != null)
            Console.WriteLine("no " + parameters[0].ParameterType.Name + " at " + argument);
        else
            method.Invoke(script, values);
    }

    // A number, or the path of an object whose component of the parameter's type is passed.
    static object Argument(Type type, string argument)
    {
        if (argument == null)
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        if (float.TryParse(argument, out float number))
            return Convert.ChangeType(number, type);
        GameObject g = GameObject.Find(argument);
        return type == typeof(GameObject) || !g ? g : g.GetComponent(type);
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf)
            return;
        Vector3 p = t.position;
        string line = string.Format("{0}{1} ({2:0.##}, {3:0.##}, {4:0.##})", new string(' ', depth * 2), t.name, p.x, p.y, p.z);
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        if (text)
            line += " \"" + text.text.Replace("\n", "\\n") + "\"" + Colour(text) + (text.enabled ? "" : " off");
        if (image)
            line += image.enabled ? Colour(image) : " off";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1);
    }

    // The colour as it is stored (some scripts store 255 in a channel), unless it is opaque white.
    static string Colour(Graphic g)
    {
        Color c = g.color;
        return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1
            ? "" : string.Format(" color {0:0.##} {1:0.##} {2:0.##} {3:0.##}", c.r, c.g, c.b, c.a);
    }
}
