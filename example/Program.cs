// The start: plays the engine's part. Opens a scene, then runs the commands read from standard
// input, one a line, each through the engine stand-in's player loop (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static void run(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        bool named = w[0] is "click" or "drag" or "call" or "trigger" or "set" or "show";
        var obj = named && w.Length > 1 ? Engine.find(w[1]) : null;
        if (named && obj == null)
        {
            Console.WriteLine("error: no object " + (w.Length > 1 ? w[1] : ""));
            return;
        }
        try
        {
            switch (w[0])
            {
                case "wait": Engine.run(number(w[1])); break;
                case "key":
                    Engine.keys.Add(Enum.Parse<KeyCode>(w[1]));
                    Engine.frame();
                    Engine.keys.Clear();
                    break;
                case "click":
                    press(obj);
                    release();
                    break;
                case "drag":
                    Vector3 from = obj.transform.position, to = new Vector3(number(w[2]), number(w[3]), from.z);
                    press(obj);
                    for (int i = 1; i <= 10; i++)
                    {
                        Engine.pointer = from + (to - from) * (i / 10f);
                        Engine.frame();
                    }
                    release();
                    break;
                case "hold":
                    Engine.pointer = new Vector3(number(w[1]), number(w[2]));
                    Engine.pressed = true;
                    Engine.frame();
                    Engine.pressed = false;
                    break;
                case "call":
                    var script = obj.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(w[2]) != null);
                    if (script == null) throw new ArgumentException("no method " + w[2] + " on " + w[1]);
                    var method = script.GetType().GetMethod(w[2]);
                    Engine.later(() => method.Invoke(script, w.Length > 3 ? new object[] { int.Parse(w[3]) } : null));
                    Engine.frame();
                    break;
                case "trigger":
                    var other = Engine.find(w[2]).GetComponent<Collider>();
                    Engine.later(() => Engine.send(obj, "OnTriggerEnter", other));
                    Engine.frame();
                    break;
                case "set":
                    if (!obj.GetComponents<Component>().OfType<MonoBehaviour>().Any(c => c.GetType().GetField(w[2]) != null && Engine.assign(c, w[2], w[3])))
                        throw new ArgumentException("no field " + w[2] + " on " + w[1]);
                    break;
                case "load":
                    if (int.TryParse(w[1], out int index)) Application.LoadLevel(index);
                    else Application.LoadLevel(w[1]);
                    Engine.frame();
                    break;
                case "show": show(obj); break;
                case "state":
                    Console.WriteLine("scene " + Engine.scene + " (index " + Application.loadedLevel + ")");
                    fields("GameManager", GameManager.Instance);
                    Console.WriteLine("PlayerPrefs: " + string.Join(", ", Engine.prefs.Select(p => p.Key + "=" + p.Value)));
                    Console.WriteLine("Cursor.visible: " + Cursor.visible);
                    break;
                default: Console.WriteLine("error: unknown command " + w[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException or FormatException or ArgumentException or NullReferenceException)
        {
            Console.WriteLine("error: " + line + ": " + e.Message);
        }
    }

    static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void press(GameObject obj)
    {
        Engine.pointer = obj.transform.position;
        Engine.target = obj;
        Engine.pressed = true;
        Engine.frame();
    }

    static void release()
    {
        Engine.pressed = false;
        Engine.target = null;
        Engine.frame();
    }

    static void show(GameObject obj)
    {
        var t = obj.transform;
        Console.WriteLine(obj.name + ": " + (obj.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.eulerAngles);
        foreach (var c in obj.GetComponents<Component>().Where(c => c != t))
        {
            var enabled = c.GetType().GetProperty("enabled")?.GetValue(c);
            var line = "  " + c.GetType().Name + (enabled is bool on ? on ? " enabled" : " disabled" : "");
            if (c is SpriteRenderer r) line += ", sprite " + (r.sprite?.name ?? "none");
            if (c is ScrollRect s) line += ", scroll " + format(s.horizontalNormalizedPosition) + " " + format(s.verticalNormalizedPosition);
            Console.WriteLine(line);
            if (c is MonoBehaviour) fields("   ", c);
        }
    }

    static void fields(string title, object target)
    {
        foreach (var f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            Console.WriteLine(title + " " + f.Name + " = " + format(f.GetValue(target)));
    }

    static string format(object value) => value switch
    {
        null => "null",
        float f => f.ToString("0.###", CultureInfo.InvariantCulture),
        UnityEngine.Object o => o.name,
        string s => s,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(format)) + "]",
        _ => value.ToString(),
    };
}

static class Program
{
    static void Main(string[] args)
    {
        Engine.open(args.Length > 0 ? args[0] : "0");
        string line;
        while ((line = Console.ReadLine()) != null) Commands.run(line);
    }
}
