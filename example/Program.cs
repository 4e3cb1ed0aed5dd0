/*
 * Main registers the two scene builders, loads the menu (scene 0), then passes each standard-input
 * line to Run until input ends. Run drops a trailing '#' comment, splits the line on spaces and
 * hands the first word and the rest to Do. Any exception becomes a single printed line, so a bad
 * command does not stop the run. Many commands take a dotted path as their first argument: its
 * first part names a component type, and Inspector.Find resolves it to the active instance. The
 * rest of the path names fields, properties or a method on that instance.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: starts the menu, then turns each line of standard input into what a player, a button or
/// the editor does. Unknown commands and names are reported on one line and the run goes on.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Everything after the first '#' is dropped, so "wait 2 # settle" runs as "wait 2". A
        // blank or comment-only line has no words and does nothing.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            Do(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e)
        {
            // A method called through reflection (the click command) throws
            // TargetInvocationException. Its InnerException is printed instead, so the line shows
            // the game's own error message.
            Console.WriteLine(words[0] + ": " + (e is System.Reflection.TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    static GameObject Truck()
    {
        // The object of the active TruckManager that Inspector.Find returns; trucks that are not
        // active are not considered.
        return Inspector.Find("TruckManager").gameObject;
    }

    public static GameObject Named(string name)
    {
        // The name must match exactly. When two objects share a name, the first one in
        // UnityHost.Objects is used.
        return UnityHost.Objects.FirstOrDefault(go => go.name == name) ?? throw new ArgumentException("unknown object " + name);
    }

    static void Do(string command, string[] args)
    {
        // "TruckManager.misManager.0" becomes ["TruckManager", "misManager", "0"]. A command with
        // no arguments gets an empty path.
        string[] path = args.Length > 0 ? args[0].Split('.') : new string[0];
        switch (command)
        {
            case "load":
                SceneManager.LoadScene(int.Parse(args[0]));
                break;
            case "wait":
                // Seconds are turned into 0.1 s frames. Math.Round rounds half to even, so "wait
                // 1.25" gives 12 frames and "wait 0.04" gives none.
                for (int i = (int)Math.Round(float.Parse(args[0], CultureInfo.InvariantCulture) * 10); i > 0; i--) UnityHost.Frame(0.1f);
                break;
            case "key":
                UnityHost.Press(Enum.Parse<KeyCode>(args[0]));
                break;
            case "click":
                Component target = Inspector.Find(path[0]);
                // The method is chosen by its name and by how many arguments follow the path.
                // Overloads with the same count go to whichever one GetMethods lists first.
                var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == path[1] && m.GetParameters().Length == args.Length - 1)
                    ?? throw new ArgumentException("unknown method " + args[0]);
                // A GameObject parameter is looked up by object name, one word per argument. Every
                // other parameter goes through Inspector.Parse: an enum name, or a value converted
                // with the invariant culture.
                method.Invoke(target, method.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? Named(args[i + 1]) : Inspector.Parse(args[i + 1], p.ParameterType)).ToArray());
                break;
            case "enter":
            case "exit":
                // The object name is the rest of the line, so it can contain spaces, e.g. "enter
                // city0". The truck gets that object's Collider.
                Truck().SendMessage(command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Named(string.Join(" ", args)).GetComponent<Collider>());
                break;
            case "hit":
                // Only x carries the given speed: "hit 12.5" sends a relativeVelocity of (12.5, 0,
                // 0).
                Truck().SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(float.Parse(args[0], CultureInfo.InvariantCulture), 0, 0) });
                break;
            case "set":
                // The value is the rest of the line after the path, so text containing spaces can
                // be written.
                Inspector.SetPath(Inspector.Find(path[0]), path.Skip(1).ToArray(), string.Join(" ", args.Skip(1)));
                break;
            case "get":
                object value = Inspector.GetPath(Inspector.Find(path[0]), path.Skip(1).ToArray());
                // A Unity object prints as its name and null prints as "null". Other values use
                // the invariant culture, so decimals always have a dot.
                Console.WriteLine(args[0] + " = " + (value == null ? "null" : value is UnityEngine.Object o ? o.name : Convert.ToString(value, CultureInfo.InvariantCulture)));
                break;
            case "is":
                string name = string.Join(" ", args);
                Console.WriteLine(name + ": " + (Named(name).activeInHierarchy ? "active" : "inactive"));
                break;
            case "show":
                foreach (GameObject go in UnityHost.Objects.Where(go => go.activeInHierarchy))
                {
                    Text text = go.GetComponent<Text>();
                    if (text != null) Console.WriteLine(go.name + ": " + text.text);
                }
                break;
            case "gizmos":
                // ToArray takes a snapshot first, so a handler that adds or removes objects does
                // not disturb the loop.
                foreach (GameObject go in UnityHost.Objects.Where(go => go.activeInHierarchy).ToArray()) go.SendMessage("OnDrawGizmos");
                break;
            default:
                Console.WriteLine("unknown command " + command);
                break;
        }
    }
}
