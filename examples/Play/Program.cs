// The example host: registers the four scenes as the build list, starts at index 0, and reads
// typed commands, one a line, printing the screen after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Engine.SetBuildList(Scenes.BuildList);
Engine.Load(0);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null:
                continue;
            case "tap":
                Tap(words[1], words[2], words.Length > 3 ? words[3] : null);
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1], true));
                Engine.Frame();
                break;
            case "collide":
            case "trigger":
                Engine.Contact(Named(words[1]), Named(words[2]), words[0] == "trigger");
                Engine.Frame();
                break;
            case "drag":
                Engine.Drag(Named(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
                break;
            case "prefs":
                var prefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
                Console.WriteLine(File.Exists(prefs) ? File.ReadAllText(prefs) : "");
                continue;
            default:
                Console.WriteLine("commands: tap OBJECT METHOD [ARG], wait SECONDS, key KEY, collide A B, trigger A B, drag OBJECT DX DY, prefs, quit");
                continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine(line + ": " + e.Message);
        continue;
    }
    if (Engine.Switched)
    {
        // A new scene is drawn once it has had its first frame.
        Engine.Frame();
    }
    Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
    foreach (var root in Engine.Objects.Where(o => o.transform.parent == null))
    {
        Print(root.transform, 1);
    }
}

// A button press. SetActive is the call that a button's inspector list makes on a panel, also on
// a hidden one; any other method goes by SendMessage to the active object of that name.
static void Tap(string name, string method, string arg)
{
    if (method == "SetActive")
    {
        Engine.Objects.First(o => o.name == name).SetActive(bool.Parse(arg));
    }
    else
    {
        Named(name).SendMessage(method, arg);
    }
    Engine.Frame();
}

static GameObject Named(string name)
{
    return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
}

static void Print(Transform t, int depth)
{
    if (!t.gameObject.activeSelf)
    {
        return;
    }
    var text = t.GetComponent<Text>();
    var slider = t.GetComponent<Slider>();
    Console.WriteLine(new string(' ', 2 * depth) + t.name + (text != null ? " \"" + text.text + "\"" : "")
        + (slider != null ? " " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) : ""));
    for (int i = 0; i < t.childCount; i++)
    {
        Print(t.GetChild(i), depth + 1);
    }
}
